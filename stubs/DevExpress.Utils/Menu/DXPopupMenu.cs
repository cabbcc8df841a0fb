// Stand-in for the DevExpress popup menu (DevExpress.Utils.Menu.DXPopupMenu), a third-party library no
// registry serves. The dictation client (033) names the namespace in two using lines and calls no
// member of it; the menu is a Windows Forms ContextMenuStrip.
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
	public class DXPopupMenu : ContextMenuStrip
	{
	}
}
