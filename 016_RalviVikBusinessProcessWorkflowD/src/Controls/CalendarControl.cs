/*
 * A Calendar that records whether the pointer is over it: after the base handlers run, isMouseOver
 * becomes true on mouse enter and false on mouse leave.
 */
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class CalendarControl : Calendar
    {
        public bool isMouseOver { get; set; }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            isMouseOver = true;
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            isMouseOver = false;
        }
    }
}
