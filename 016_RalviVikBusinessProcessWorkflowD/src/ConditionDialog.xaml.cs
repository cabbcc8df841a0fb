using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RalviVik.Activities;
using RalviVik.BusinessProcessWorkflow.Designer.Forms.ConditionDialog;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The if/else step's dialog: its name, condition and the names and colours of its two exits,
    /// edited on a ConditionDialogVM and written to the step on OK.
    /// </summary>
    public partial class ConditionDialog : DWDesignerDialog
    {
        private int errorsCount;

        public ConditionDialog(WorkflowVM wfvm)
            : base(wfvm)
        {
            InitializeComponent();
            Title = Globals.IfElseName;
            btnSave.IsEnabled = !wfvm.IsReadOnly;
        }

        private void DWDesignerDialog_Loaded(object sender, RoutedEventArgs e)
        {
            var activity = (ConditionTaskActivity)(DataContext as ModelItem).GetCurrentValue();
            RootGrid.DataContext = new ConditionDialogVM(activity, ViewModel);

            var be = txtName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                Binding b = be.ParentBinding;
                b.ValidationRules.Add(new ValidNameValidator());
                b.ValidationRules.Add(new UniqueItemInCollectionValidator(ViewModel.ActivityTaskNames, txtName.Text));
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Save copies the view model's values onto the step; nothing is written to the step
            // before this point.
            var vm = (ConditionDialogVM)RootGrid.DataContext;
            var modelItem = DataContext as ModelItem;
            var activity = (ConditionTaskActivity)modelItem.GetCurrentValue();
            // The exit names and colours are set on the activity object itself. DisplayName and
            // Condition go through ModelItem properties, so the designer sees those two changes.
            activity.ThenExit.OutputName = vm.ThenName;
            activity.ThenExit.Color = vm.ThenColor;
            activity.ElseExit.OutputName = vm.ElseName;
            activity.ElseExit.Color = vm.ElseColor;
            modelItem.Properties["DisplayName"].SetValue(vm.DisplayName);
            modelItem.Properties["Condition"].SetValue(vm.Expression);
            // Marks the workflow as modified, so it counts as changed after any OK.
            ViewModel.IsChanged = true;
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// errorsCount tracks the validation errors raised under this dialog: +1 when one is added,
        /// -1 when one is removed. Save is enabled only at zero errors and when the workflow is not
        /// read-only.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            errorsCount += e.Action == ValidationErrorEventAction.Added ? 1 : -1;
            btnSave.IsEnabled = errorsCount == 0 && !ViewModel.IsReadOnly;
        }
    }
}
