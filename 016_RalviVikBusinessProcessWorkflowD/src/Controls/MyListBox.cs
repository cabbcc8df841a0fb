/*
 * A single-selection list box whose item containers raise SelectEvent with the clicked item's
 * content, and which records whether the mouse pointer is over it. Stretch alignment and single
 * selection are set in the constructor and set again after each template is applied.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class MyListBox : ListBox
    {
        public delegate void SelectHandler(Object e);
        public event SelectHandler SelectEvent;
        /// <summary>
        /// True between OnMouseEnter and OnMouseLeave, so callers can tell whether a focus change
        /// came from a click on this list.
        /// </summary>
        public bool isMouseOver
        {
            get;
            set;
        }
        public MyListBox()
            : base()
        {
            VerticalAlignment = VerticalAlignment.Stretch;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            SelectionMode = SelectionMode.Single;
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Stretch;
            isMouseOver = false;
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            isMouseOver = true;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            isMouseOver = false;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Repeats the constructor's settings once the template has been applied.
            VerticalAlignment = VerticalAlignment.Stretch;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            SelectionMode = SelectionMode.Single;
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Stretch;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // The base container is discarded; every item gets a fresh white, stretched
            // ListBoxItem wired to both mouse handlers.
            base.GetContainerForItemOverride();
            ListBoxItem lbi;
            lbi = new ListBoxItem { Background = new SolidColorBrush(Colors.White), HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch, HorizontalContentAlignment = HorizontalAlignment.Stretch, VerticalContentAlignment = VerticalAlignment.Stretch };
            if (lbi != null)
            {
                lbi.MouseLeftButtonDown += lbi_MouseLeftButtonDown;
                lbi.MouseLeftButtonUp += lbi_MouseLeftButtonUp;
            }
            return lbi;
        }

        private void lbi_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A single click raises SelectEvent twice, once on button down and once on button up,
            // each time with the item the container holds.
            OnSelectEvent(((ListBoxItem)sender).Content);
        }

        private void lbi_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnSelectEvent(((ListBoxItem)sender).Content);
        }

        protected virtual void OnSelectEvent(Object sender)
        {
            if (SelectEvent != null)
            {
                SelectEvent(sender);
            }
        }
    }
}
