/*
 * Edits a general task of a workflow in a wizard window built on a workflow view model. The
 * view-model constructor refreshes shared system user data before the XAML is built, then sets the
 * title and enables Save only for a writable workflow. Validation errors raised by the form adjust
 * a counter that keeps Save disabled while any error is outstanding. UpdateSelectedUsers pushes
 * assignment selections from the task's timeout settings and from assigned outputs through
 * Global.UpdateSelectedUsers.
 */
#region Namespace References

using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Activities;
using System.Activities.Presentation.Model;

using System.Windows.Forms;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;
using RalviVik.Help;
using RalviVik.Presentation.Controls;
using RalviVik.WorkflowManager.Infrastructure;
using RalviVik.Activities.Designers;
using RalviVik.WorkflowManager.Help;

using Font = System.Drawing.Font;
using MessageBox = System.Windows.MessageBox;

using RalviVik.BPW.DesignerResources.Resources;

#endregion

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for GeneralTaskWizzard.xaml
    /// </summary>
    public partial class GeneralTaskWizzard
    {
        public GeneralTaskWizzard()
        {
            InitializeComponent();
        }

        public GeneralTaskWizzard(WorkflowVM vm) : base(vm)
        {
            // Runs before InitializeComponent, so user data is refreshed before the XAML content
            // is created.
            Global.UpdateSystemUsersData();
            InitializeComponent();
            Title = Globals.TaskName;
            Loaded += GeneralTaskWizzard_Loaded;
            // A read-only workflow starts with Save disabled, and OnValidationError keeps this
            // rule when errors clear.
            EnableSaveButton(!vm.IsReadOnly);
        }


        protected override void UpdateSelectedUsers(ModelItem mi)
        {
            var atET = mi.Properties["DWGeneralTask"].Value.Properties["TimeOutSettings"].Value.Properties["AssignToEntriesType"];
            var atE =mi.Properties["DWGeneralTask"].Value.Properties["TimeOutSettings"].Value.Properties["AssignToEntries"];
            var sT = mi.Properties["DWGeneralTask"].Value.Properties["TimeOutSettings"].Value.Properties["SelectionTypeID"];

            // The timeout settings are always handled; outputs below are handled only when
            // TaskOutput is a collection.
            Global.UpdateSelectedUsers(mi, atET, atE, sT);

            if (mi.Properties["DWGeneralTask"].Value.Properties["TaskOutput"].IsCollection)
            {
                ModelItemCollection outputs = mi.Properties["DWGeneralTask"].Value.Properties["TaskOutput"].Collection;
                foreach (ModelItem output in outputs)
                {
                    atET = output.Properties["AssignToEntriesType"];
                    atE = output.Properties["AssignToEntries"];
                    sT = output.Properties["SelectionTypeID"];

                    // Outputs with no IsAssignToEntry property, or with it false, are skipped;
                    // each matching output passes its own three properties but still the task item
                    // mi.
                    if (output.Properties["IsAssignToEntry"] != null)
                    {
                        bool isAssignToEntry = (bool)output.Properties["IsAssignToEntry"].ComputedValue;
                        if (isAssignToEntry)
                        {
                            Global.UpdateSelectedUsers(mi, atET, atE, sT);
                        }
                    }

                }
            }

        }

        /// <summary>
        /// Save follows the count of outstanding validation errors. An added error disables it;
        /// it is enabled again only when no errors remain and the workflow is not read-only.
        /// </summary>
        protected void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
              // For example, two added errors then one removed leave the count at 1, so Save stays
              // disabled.
              if (e.Action == ValidationErrorEventAction.Added)
                  validationErrorCount++;
              else if (validationErrorCount > 0)
                  validationErrorCount--;
              EnableSaveButton(validationErrorCount == 0 && !(ViewModel != null && ViewModel.IsReadOnly));
        }

        private int validationErrorCount;

        #region Helper methods

        private void EnableSaveButton(bool isEnabled)
        {
            btnSave.IsEnabled = isEnabled;
        }

        #endregion

        #region Events
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Only a missing help topic is caught and reported with a localized message; other
            // exceptions pass on.
            try
            {
                DWHelp.Open(Topics.WFDesigner_task);
            }
            catch (Help.HelpNotFoundException ex)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }

        #endregion
    }
}
