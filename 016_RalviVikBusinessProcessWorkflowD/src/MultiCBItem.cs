/*
 * Holds a name and a selection flag for one selectable item.
 */
namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class MultiCBItem
    {
        public bool Select { get; set; }
        public string Name { get; set; }
    }
}
