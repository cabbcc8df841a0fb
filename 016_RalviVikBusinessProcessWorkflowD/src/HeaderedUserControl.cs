/*
 * Adds a bindable string Title dependency property, null by default, to a plain UserControl so
 * derived controls or their templates can bind header text to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class HeaderedUserControl : UserControl
    {      
        public static readonly DependencyProperty TitleProperty =
           DependencyProperty.Register("Title",
                                       typeof(string), typeof(HeaderedUserControl),
                                       new UIPropertyMetadata(null));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }
}
