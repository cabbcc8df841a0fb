using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RalviVik.Activities;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The e-mail step's dialog: its name and the e-mail settings (EmailControl).
    /// </summary>
    public partial class EmailActivityDialog : DWDesignerDialog
    {
        private int errorsCount;

        public EmailActivityDialog(WorkflowVM wfvm)
            : base(wfvm)
        {
            InitializeComponent();
            Title = Globals.EmailName;
            btnSave.IsEnabled = !wfvm.IsReadOnly;
        }

        private void DWDesignerDialog_Loaded(object sender, RoutedEventArgs e)
        {
            var activity = (EmailActivity)(DataContext as ModelItem).GetCurrentValue();
            // A step with no name, or only the bare default name, is renamed to the next free
            // name. That name starts with EmailName plus Underscore and is chosen against the
            // names already in use.
            if (string.IsNullOrEmpty(activity.DisplayName) || activity.DisplayName == Globals.EmailName)
            {
                (DataContext as ModelItem).Properties["DisplayName"].SetValue(RalviVik.BPW.Infrastructure.Common.Hellper.GetNextActivityName(new System.Collections.Generic.List<string>(ViewModel.ActivityTaskNames), Globals.EmailName + Globals.Underscore));
            }
            // The control edits activity.EmailSettings in place.
            ctrlEmailSettings.LoadData(activity.EmailSettings);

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
            // The settings were already changed in place, so Save only has to mark the workflow as
            // modified.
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
        /// Counts live validation errors as in ConditionDialog. Save stays disabled while any error
        /// remains or the workflow is read-only.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            errorsCount += e.Action == ValidationErrorEventAction.Added ? 1 : -1;
            btnSave.IsEnabled = errorsCount == 0 && !ViewModel.IsReadOnly;
        }
    }
}
