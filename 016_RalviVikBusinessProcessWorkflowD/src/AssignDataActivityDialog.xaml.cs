/*
 * A dialog for editing an assign-data activity's name and its list of assignments, bound to a
 * ModelItem data context. When the data context changes, an empty display name is replaced with a
 * generated one. On load, the name box gets its validators and the assignment list gets one blank
 * trailing row. OK drops that trailing row, converts the remaining rows back to Assignment
 * objects, stores them on the model item's AssignData property and closes, so Loaded must have run
 * before OK is pressed. Validation errors raised in the dialog are counted to keep OK disabled
 * until every error is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Activities.Presentation.Model;
using RalviVik.BPW.Infrastructure;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.Help;
using RalviVik.WorkflowManager.Help;
using RalviVik.Wpf.Controls;


namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for AssignDataActivityDialog.xaml
    /// </summary>
    public partial class AssignDataActivityDialog : DWDesignerDialog
    {
        #region Constructor

        /// <summary>
        /// Number of validation errors currently reported through OnValidationError; OK is enabled
        /// again only when this drops back to zero.
        /// </summary>
        int errorsCount = 0;

        public AssignDataActivityDialog(WorkflowVM wfvm)
            : base(wfvm)
        {
            InitializeComponent();
            Title = RalviVik.Activities.Globals.AssignDataName;
            // A read-only workflow starts with OK disabled, so no changes can be committed from
            // the dialog.
            btnOK.IsEnabled = !wfvm.IsReadOnly;

            Loaded += AssignDataActivityDialog_Loaded;
            DataContextChanged += AssignDataActivityDialog_DataContextChanged;
        }

        #endregion

        #region Methods

        private void AssignDataActivityDialog_Loaded(object sender, RoutedEventArgs e)
        {
            BindingExpression be = tbAssignDataName.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                System.Windows.Data.Binding b = be.ParentBinding;
                // The rules are added to the binding already set up in markup, so they run on
                // every later edit of the name; the uniqueness check receives the existing task
                // names and the name shown at load time.
                b.ValidationRules.Add(new ValidNameValidator());
                b.ValidationRules.Add(new UniqueItemInCollectionValidator(ViewModel.ActivityTaskNames, tbAssignDataName.Text));
            }

            // Adds the blank row that btnOK_Click removes before converting, so the two steps must
            // stay paired.
            ctrlAassignments.Assignments.Add(new AssignmentData());
        }

        private void AssignDataActivityDialog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                ModelItem mi = e.NewValue as ModelItem;
                // An existing name is kept; only a null or empty one is replaced with the next
                // free name, built from the current task names and a localized prefix followed by
                // an underscore.
                string displayName = mi.Properties["DisplayName"].ComputedValue as string;
                if (string.IsNullOrEmpty(displayName))
                {
                    mi.Properties["DisplayName"].SetValue(Hellper.GetNextActivityName(new List<string>(ViewModel.ActivityTaskNames), WfDesignerLanguages.DWBPW_ActivityName_AssignData + "_"));
                }
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            AssignmentToAssignmentDataConverter assignmentToAssignmentDataConverter = new AssignmentToAssignmentDataConverter();

            //remove last empty AssignmentData item.
            ctrlAassignments.Assignments.RemoveAt(ctrlAassignments.Assignments.Count - 1);

			List<BPW.Infrastructure.Assignment> assignments =
						(List<BPW.Infrastructure.Assignment>) assignmentToAssignmentDataConverter.ConvertBack(ctrlAassignments.Assignments,
																						   typeof (BPW.Infrastructure.Assignment),
																						   null, null);
			// DialogResult is set before Close so the caller sees true once the dialog has closed.
			DialogResult = true;
            ModelItem data = DataContext as ModelItem;
            data.Properties["AssignData"].SetValue(assignments);
            Close();

            // After closing, the user is warned once when the workflow has no system activity
            // token and any assignment writes to a DocumentDataHandler destination; the first such
            // assignment ends the loop.
            if (ViewModel.Model.SystemActivityToken == null)
            {
                foreach (BPW.Infrastructure.Assignment assignment in assignments)
                {
                    if (assignment.Destination.GetType() == typeof(DocumentDataHandler))
                    {
                        MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_NoUserCredentialsForAutomaticActivities);
                        return;
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                // Any new error disables OK at once, whatever the count was before.
                btnOK.IsEnabled = false;
                errorsCount++;
            }
            else
            {
                errorsCount--;

                if (errorsCount == 0)
                {
                    btnOK.IsEnabled = true;
                }
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RalviVik.Help.DWHelp.Open(Topics.WFDesigner_Assign_data_activity);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }

        protected void tbTaskName_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(tbAssignDataName);
            tbAssignDataName.SelectAll();
        }

        protected void tbTaskName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(tbAssignDataName.Text))
            {
                tbAssignDataName.Text = "";
            }
        }

        #endregion

    }
}
