/*
 * Code-behind that sets the save button from the view model's IsReadOnly flag once, at
 * construction and only if a data context already exists. On load it focuses the assign-to name
 * box and selects its text.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer.Forms.AssignToActivity
{
    public partial class AssignToContent : UserControl
    {
     
        public AssignToContent()
        {
            InitializeComponent();
            
            if (DataContext != null) {
                btnSave.IsEnabled = ((AssignToContentViewModel)DataContext).IsReadOnly;
            }
        }

        private void tbTaskName_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(tbAssignToName);
            tbAssignToName.SelectAll();
        }
    }
}
