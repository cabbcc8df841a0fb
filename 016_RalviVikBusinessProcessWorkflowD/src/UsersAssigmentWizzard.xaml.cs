/*
 * Backs the designer dialog for an assign-to activity. The constructor refreshes system user data
 * and disables Save when the workflow is read-only. When a ModelItem arrives as the data context,
 * its assignment properties are passed to Global.UpdateSelectedUsers, and a generated display name
 * is filled in if none is set. On load, name validators are attached to the name box binding.
 * OnValidationError counts errors and keeps Save disabled until all are removed, and Save or
 * Cancel closes the dialog with DialogResult true or false.
 */
using System;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RalviVik.Activities;
using RalviVik.BPW.Designer.Dialogs;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Help;
using RalviVik.WorkflowManager.Help;
using System.Collections.Generic;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for UsersAssigmentWizzard.xaml
    /// </summary>
    public partial class UsersAssigmentWizzard : DWDesignerDialog
    {
        /// <summary>
        /// Number of validation errors currently reported by the dialog's bindings; Save is
        /// re-enabled only when it falls back to zero.
        /// </summary>
        private int errorsCount = 0;

        public UsersAssigmentWizzard(WorkflowVM wfvm)
            : base(wfvm)
        {
            Global.UpdateSystemUsersData();

            InitializeComponent();

            this.Title = Activities.Globals.AssignToName;
            btnSave.IsEnabled = !wfvm.IsReadOnly;
            // The handler is attached after InitializeComponent, so only data context changes made
            // from here on reach it.
            this.DataContextChanged += UsersAssigmentWizzard_DataContextChanged;
        }
        private void UsersAssigmentWizzard_DataContextChanged(object sender,
                                    DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                var mi = e.NewValue as ModelItem;

                var assignToEntriesType = mi.Properties["AssignToEntriesType"];
                var assignToEntries = mi.Properties["AssignToEntries"];
                var selectionTypeID = mi.Properties["SelectionTypeID"];

                Global.UpdateSelectedUsers(mi, assignToEntriesType, assignToEntries,selectionTypeID);

                var name = mi.Properties["DisplayName"].ComputedValue as string;
                // A null or empty name gets one generated from the existing task names and the
                // AssignToName prefix plus an underscore, so the activity is named as soon as it
                // is opened.
                if (String.IsNullOrEmpty(name))
                {
                    mi.Properties["DisplayName"].
                        SetValue(
                            Hellper.GetNextActivityName(new List<string>(this.ViewModel.ActivityTaskNames), Activities.Globals.AssignToName + "_")
                        );
                }
            }
        }

        protected void tbTaskName_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this.tbAssignToName);
            tbAssignToName.SelectAll();
        }

        protected void tbTaskName_LostFocus(object sender, RoutedEventArgs e)
        {
            //clear textbox contents if it contains only spaces, so validation of uniqueness of name is thru
            if (string.IsNullOrWhiteSpace(tbAssignToName.Text))
            {
                tbAssignToName.Text = "";
            }
        }
        /// <summary>
        /// Hides the base member with new, so callers typed as this class read the view model's
        /// IsReadOnly directly.
        /// </summary>
        public new bool ReadOnlyMode
        {
            get
            {
                return this.ViewModel.IsReadOnly;
            }
        }
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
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
                // Any added error disables Save at once, whatever other errors remain.
                btnSave.IsEnabled = false;
                errorsCount++;
            }
            else
            {
                // Example: two errors added, then one removed, leaves the count at 1 and Save
                // disabled; removing the second brings it to 0 and enables Save.
                errorsCount--;
                if (errorsCount == 0) btnSave.IsEnabled = true;
            }
        }

        private void Button_helpClick(object sender, RoutedEventArgs e)
        {              
            try
            {
                HelpItem topic = Topics.WFDesigner_Assign_to;
                DWHelp.Open(topic);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.NoHelpText);
            }
        }

        private void DWDesignerDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Rules are added once the binding exists; the uniqueness validator receives the task
            // names and the name shown when the dialog loaded.
            BindingExpression expr = tbAssignToName.GetBindingExpression(TextBox.TextProperty);

            if (expr != null)
            {
                Binding binding = expr.ParentBinding;
                binding.ValidationRules.Add(new ValidNameValidator());
                binding.ValidationRules.Add(new UniqueItemInCollectionValidator(this.ViewModel.ActivityTaskNames,tbAssignToName.Text));
            }
        }
    }
}
