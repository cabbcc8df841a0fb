/*
 * Code-behind for a user control whose content comes from its markup and is built when the control
 * is constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public partial class TabItemToolbar : UserControl
    {
        public TabItemToolbar()
        {
            // Creates the markup's elements; named elements are null until this runs.
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
