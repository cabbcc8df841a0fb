// Stand-in for UpgradeHelpers.VB6.Gui.ListBoxHelper (VB6 migration helpers): the designer component a
// migrated form creates in its container; nothing on the form reads from it.
using System.ComponentModel;

namespace UpgradeHelpers.VB6.Gui
{
    public class ListBoxHelper : Component
    {
        public ListBoxHelper(IContainer container)
        {
            container?.Add(this);
        }
    }
}
