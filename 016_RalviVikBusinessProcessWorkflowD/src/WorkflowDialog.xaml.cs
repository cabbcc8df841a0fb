/*
 * Edits a workflow definition and its version's trigger conditions in a dialog. Each constructor
 * settles the name and decides whether OK starts enabled. FinishWorkflowInitialization then binds
 * the workflow, fills the name and description, picks a default file cabinet and stamps the
 * creator and modifier. Choosing a file cabinet builds a TriggerConditionBinder over that
 * cabinet's fields and revalidates both condition lists. OK first verifies credentials by login or
 * stored token. Save then trims the filter lists, compares them with the version's settings,
 * checks a new name, copies settings back when needed and closes with DialogResult true.
 */
using System;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalviVik.BPW.Designer.DesignPresentation;
using RalviVik.BPW.Designer.Dialogs;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Help;
using RalviVik.Presentation.Controls;
using RalviVik.WAFServices;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WorkflowManager.Help;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for WorkflowDialog.xaml
    /// </summary>
    public partial class WorkflowDialog : DWDialog
    {
        /// <summary>
        /// Is used to check if the Workflow name has changed in the dialog
        /// </summary>
        private string wfName;

        #region Binding Dependency Properties

        /// <summary>
        /// DependencyProperty for the current FileCabinet being displayed
        /// </summary>
        public static readonly DependencyProperty FileCabinetProperty =
            DependencyProperty.Register("FileCabinet", typeof(RalviVikFileCabinet),
            typeof(WorkflowDialog), new UIPropertyMetadata(null));
        
        /// <summary>
        /// DependencyProperty for the list of DW filecabinet Fields
        /// </summary>
        public static readonly DependencyProperty DWFileCabinetFieldsProperty =
            DependencyProperty.Register("DWFileCabinetFields", typeof(List<DWVariable>),
            typeof(WorkflowDialog), new UIPropertyMetadata(new List<DWVariable>()));

        /// <summary>
        /// DependencyProperty for the current FileCabinet being displayed
        /// </summary>
        public RalviVikFileCabinet FileCabinet
        {
            get { return (RalviVikFileCabinet)GetValue(FileCabinetProperty); }
            set { SetValue(FileCabinetProperty, value); }
        }

        /// <summary>
        /// binder
        /// </summary>
        public static readonly DependencyProperty TriggerConditionBinderProperty =
            DependencyProperty.Register("TriggerConditionBinder", typeof(TriggerConditionBinder),
            typeof(WorkflowDialog), new UIPropertyMetadata(null));

        /// <summary>
        /// Binder
        /// </summary>
        public TriggerConditionBinder TriggerConditionBinder
        {
            get { return (TriggerConditionBinder)GetValue(TriggerConditionBinderProperty); }
            private set { SetValue(TriggerConditionBinderProperty, value); }
        }

        #endregion

        /// <summary>
        /// True if it's a new Workflow, false if it's an existing Workflow
        /// </summary>
        public bool IsNewWorkflow { get; set; }

        /// <summary>
        /// True if some changement has been made in TriggerConditions panel
        /// </summary>
        public bool IsTrigCondsChanged { get; set; }
        /// <summary>
        /// Set only by the two-argument constructor when the current user is not a designer of an
        /// existing workflow; Validate then keeps OK disabled whatever the conditions hold.
        /// </summary>
        private bool isNotDesigner;
        /// <summary>
        /// publish settings
        /// </summary>
        public WorkflowVersion Version
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the workflow definition this editor is designed for.
        /// </summary>
        public WorkflowDefinition Workflow
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor passing workflow to be copied as input.
        /// </summary>
        public WorkflowDialog(WorkflowDefinition wf, WorkflowVersion version, bool createWFCopy)
        {
            InitializeComponent();

            //rename the workflow copy name, if the name already exists
            if (wf.Name.Contains("_copy") && Global.CurrentSession.BpwDesignServiceClient.WorkflowNameExists(Global.CurrentSession.ClientServiceSession, wf.Name))
            {
                // A copy whose name contains _copy and already exists on the server gets a default
                // name derived from that name.
                wf.Name = BpWfServer.GetDefaultWorkflowName(wf.Name);
            }
            // A copy always starts with OK enabled, without the designer check the other
            // constructor makes.
            btnOK.IsEnabled = true;
            FinishWorkflowInitialization(wf, version);
        }

        /// <summary>
        /// the other constructor
        /// </summary>
        public WorkflowDialog(WorkflowDefinition wf, WorkflowVersion version)
        {
            InitializeComponent();

            // A null name marks a new workflow: it receives a default name derived from Workflow
            // and OK is enabled.
            if (wf.Name == null)
            {
                wf.Name = BpWfServer.GetDefaultWorkflowName("Workflow");
                btnOK.IsEnabled = true;
            }
            else
            {
                // For an existing workflow, OK starts enabled only when the current user is one of
                // its designers.
                if (!Global.IsDesigner(Global.CurrentUserId, wf.Id))
                {
                    isNotDesigner = true;
                    btnOK.IsEnabled = false;
                }
                else
                {
                    btnOK.IsEnabled = true;
                }
            }

            FinishWorkflowInitialization(wf, version);
        }

        /// <summary>
        /// finish initialization
        /// </summary>
        private void FinishWorkflowInitialization(WorkflowDefinition wf, WorkflowVersion version)
        {
            this.Workflow = wf;
            DataContext = this.Workflow;
            this.Version = version;

            // The name at opening is kept so Save can restore it when a rename is rejected.
            wfName = wf.Name;

            txtName.Text = wf.Name;
            txtDescription.Text = version.Description;

            // A missing cabinet, or one with an empty ID, defaults to the first loaded cabinet;
            // with no cabinets loaded it stays unset.
            if (wf.FileCabinet == null || wf.FileCabinet.ID == Guid.Empty)
            {
                //Set Default-FileCabinet
                if (Global.FileCabinets.Count > 0)
                {
                    wf.FileCabinet = Global.FileCabinets[0];
                    // Selecting the item in the combo box raises cmbFileCabinet_SelectionChanged
                    // when the item is in its list, which builds the trigger condition binder.
                    cmbFileCabinet.SelectedItem = Global.FileCabinets[0];
                    // The cabinet is also written into XmlData so the serialized definition names
                    // the same cabinet as wf.FileCabinet.
                    wf.XmlData.FileCabinet.Guid = Global.FileCabinets[0].ID;
                    wf.XmlData.FileCabinet.Name = Global.FileCabinets[0].Name;
                }
            }

            // The modifier is set to the current user each time the dialog opens; the creator only
            // for a workflow not stored yet (a new one or a copy).
            if (wf.Id == Guid.Empty)
                wf.CreateUserId = Global.CurrentUserId;
            wf.ModifyUserId = Global.CurrentUserId;
        }

        #region Events

        /// <summary>
        /// When the "Cancel" button is clicked.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// When the "OK" button is clicked.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Any failure in login, token creation or Save is caught and shown as a request to
            // enter credentials, and the dialog stays open.
            try
            {
                VerifyCredentials();
            }
            catch (Exception)
            {
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_EnterCredentials);
            }
        }
        private void VerifyCredentials()
        {
            // A stored token with the password box disabled takes the token path: the token is
            // checked by logging in with it and logging off at once before saving.
            if (txtPassword.Tag != null && !txtPassword.IsEnabled)
            {
                try
                {
                    ClientServiceSession sess = Global.CurrentSession.SettingServiceClient.LoginWithToken(txtPassword.Tag.ToString());
                    Global.CurrentSession.SettingServiceClient.Logoff(sess);
                    Save();
                }
                catch (Exception)
                {
                    // A rejected token enables the password box, so the next OK uses the user name
                    // and password path.
                    txtPassword.IsEnabled = true;
                    throw;
                }
            }
            else
            {

                try
                {
                    ClientServiceSession sess =
                        Global.CurrentSession.SettingServiceClient.Login(txtUserName.Text,
                            txtPassword.Password, Global.CurrentSession.Organization.Name);
                    DateTime now = DateTime.Now;
                    // Span of one year from now, 365 or 366 days depending on whether a leap day
                    // falls within it.
                    TimeSpan span = now.AddYears(1) - now;

                    // A REST token with that lifetime is created from the fresh session. The
                    // session is logged off, and the token is stored in the password box's Tag for
                    // later OK clicks.
                    string loginToken =
                        Global.CurrentSession.SettingServiceClient.CreateLoginToken(sess,
                            new TokenDetails {Lifetime = span, Usage = TokenType.REST});

                    Global.CurrentSession.SettingServiceClient.Logoff(sess);
                    txtPassword.Tag = loginToken;

                    Save();


                }
                catch (Exception)
                {

                    // Rethrown so btnOK_Click shows the credentials message.
                    throw;
                }


            }
        }

        /// <summary>
        /// save
        /// </summary>
        private void Save()
        {
            //Filter Fields existing and changed
            PublishSettings ps = this.TriggerConditionBinder.GetPublishSettings();
            // Copies of both field lists. The last row of each non-empty list is dropped before
            // comparison and saving; for example, a Filter of three rows is kept as its first two,
            // and an empty list stays empty.
            List<FilterField> oListBefore = new List<FilterField>(ps.Filter.DocFields);
            var oListAfter = new List<FilterField>(ps.FilterAfter.DocFields);
            if (oListBefore.Count > 0)
                oListBefore.RemoveAt(oListBefore.Count - 1);
            if (ps.FilterAfter.DocFields.Any())
                oListAfter.RemoveAt(oListAfter.Count - 1);
            ps.Filter.DocFields = oListBefore.ToArray();
            ps.FilterAfter.DocFields = oListAfter.ToArray();
            //Filter Fields existing and changed
            IsTrigCondsChanged = CheckChangingTriggerConditions(ps);
          
            // The description is written to Version before the name check, so it is kept on
            // Version even when a rename is rejected.
            Version.Description = txtDescription.Text;
            

            if (Workflow.Name != txtName.Text)
            {
                // A rename is accepted only if the server reports no workflow with that name and
                // the text is not blank; the server is asked before the blank check is made.
                if (!Global.CurrentSession.BpwDesignServiceClient.WorkflowNameExists(Global.CurrentSession.ClientServiceSession, txtName.Text) && !string.IsNullOrWhiteSpace(txtName.Text) && !String.IsNullOrEmpty(txtName.Text))
                {
                    Workflow.Name = txtName.Text;
                    // Settings are copied back only when they changed or the workflow is new;
                    // otherwise the dialog closes without touching Version.PublishSettings.
                    if (IsTrigCondsChanged || IsNewWorkflow)
                    {AssignAndClose(ps);
                    }
                    else
                    {
                        DialogResult = true;
                        Close();
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(txtName.Text) || String.IsNullOrEmpty(txtName.Text))
                        System.Windows.Forms.MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_NameEmpty);
                    else
                        System.Windows.Forms.MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_NameNotUnique);

                    // After the message the dialog stays open, and Workflow.Name is set back to
                    // the name it had at opening.
                    Workflow.Name = wfName;
                }
            }
            else
            {
                if (IsTrigCondsChanged || IsNewWorkflow)
                    AssignAndClose(ps);
                else
                {
                    DialogResult = true;
                    Close();
                }
            }
        }
        /// <summary>
        /// Returns true on the first difference found. It compares the trigger target, the combine
        /// type of each filter and each filter's field count, then the rows position by position by
        /// name, operand type and value. Equal counts let the loops index both lists together, so
        /// the same rows in a new order count as a change.
        /// </summary>
        private bool CheckChangingTriggerConditions(PublishSettings publishSettings)
        {
            if (this.Version.PublishSettings.TriggersFor != publishSettings.TriggersFor
                    || this.Version.PublishSettings.Filter.TypeCombining != publishSettings.Filter.TypeCombining
                    || this.Version.PublishSettings.FilterAfter.TypeCombining != publishSettings.FilterAfter.TypeCombining
                    || this.Version.PublishSettings.FilterAfter.DocFields.Count() != publishSettings.FilterAfter.DocFields.Count()
                    || this.Version.PublishSettings.Filter.DocFields.Count() != publishSettings.Filter.DocFields.Count()
                    )
                return true;
            else
            {
                for (int i = 0; i < publishSettings.Filter.DocFields.Count(); i++)
                {
                    var ff = this.Version.PublishSettings.Filter.DocFields.ElementAt(i);
                    var ff2 = publishSettings.Filter.DocFields.ElementAt(i);
                    {
                        if ((ff.Name != ff2.Name)
                            || (ff.Operand.OperationType != ff2.Operand.OperationType)
                            || (ff.Value != ff2.Value))
                            return true;
                    }
                }
                for (int i = 0; i < publishSettings.FilterAfter.DocFields.Count(); i++)
                {
                    var ff = this.Version.PublishSettings.FilterAfter.DocFields.ElementAt(i);
                    var ff2 = publishSettings.FilterAfter.DocFields.ElementAt(i);
                    {
                        if ((ff.Name != ff2.Name)
                            || (ff.Operand.OperationType != ff2.Operand.OperationType)
                            || (ff.Value != ff2.Value))
                            return true;
                    }
                }
                return false;
            }

        }
        private void AssignAndClose(PublishSettings publishSettings)
        {
            // The version takes the binder's filter objects, which already hold the trimmed field
            // arrays from Save.
            this.Version.PublishSettings.TriggersFor = publishSettings.TriggersFor;
            this.Version.PublishSettings.Filter = publishSettings.Filter;
            this.Version.PublishSettings.FilterAfter = publishSettings.FilterAfter;
            DialogResult = true;
            Close();
        }
        /// <summary>
        /// When a FileCabinet is selected in the ComboBox
        /// </summary>
        private void cmbFileCabinet_SelectionChanged(object sender,
         System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only a selection that adds an item rebuilds the conditions; clearing the selection
            // does nothing.
            if (e.AddedItems.Count > 0)
            {
                // display wait cursor
                Cursor wfcursor = this.Cursor;
                this.Cursor = Cursors.Wait;

                //Reload the filecabinet if changed
                if (this.DataContext != null)
                {
                    // Fields are ordered with user fields first by display name, then system
                    // fields by name.
                    var currentFileCabinet = (RalviVikFileCabinet)cmbFileCabinet.SelectedItem;
                    List<DWVariable> values = new List<DWVariable>();
                    values.AddRange(Global.AllFileCabinetFields[currentFileCabinet.Name].Where(f => !f.IsFCSystemField).OrderBy(f => f.DisplayName));
                    values.AddRange(Global.AllFileCabinetFields[currentFileCabinet.Name].Where(f => f.IsFCSystemField).OrderBy(f => f.Name));

                    // A new binder is built on every cabinet change and set as the data context of
                    // the trigger conditions grid.
                    TriggerConditionBinder = new TriggerConditionBinder(this.Version.PublishSettings, values);

                    // set binder
                    grdTriggerConditions.DataContext = TriggerConditionBinder;
                }

                Validate();
                // restore cursor
                this.Cursor = wfcursor;
            }
        }
        #endregion Events

        /// <summary>
        /// Display errors when there is a validation error in this 
        /// window controls.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            //Ensure that the OK button is disabled if there is an error
            Validate();
        }

        private void Validate()
        {
            // When both lists have fewer than two rows, no row is checked and OK is enabled for a
            // designer of the workflow.
            if (ListControlAfter.Items.Count < 2 && ListControlBefore.Items.Count < 2)
            {
                btnOK.IsEnabled = !isNotDesigner;
                return;

            }
            // Scans both lists for an IndexModifications item whose TCBVM reports an error; once
            // one is found, later items are not checked.
            bool errorValidate = false;
            foreach (var item in ListControlBefore.Items.OfType<IndexModifications>())
            {
                if (!errorValidate)
                {
                    errorValidate = item.TCBVM.HasError;
                }
            }
            foreach (var item in ListControlAfter.Items.OfType<IndexModifications>())
            {
                if (!errorValidate)
                {
                    errorValidate = item.TCBVM.HasError;
                }
            }

            // OK needs both no row errors and a user who is a designer.
            btnOK.IsEnabled = !errorValidate && !isNotDesigner;
        }
        #region UI Events
        /// <summary>
        /// Display help about this dialog
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DWHelp.Open(Topics.WFDesigner_create_new_workflow);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.NoHelpText);
            }
        }
        #endregion UI Events

        private void txtUserName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any typing in the user name enables the password box, so the next OK logs in with
            // typed credentials instead of the stored token.
            if (!txtPassword.IsEnabled)
                txtPassword.IsEnabled = true;
        }

        private void txtUserName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Backspace raise no text input, so they are handled here to enable the
            // password box the same way.
            if (e.Key == Key.Delete || e.Key == Key.Back)
                txtPassword.IsEnabled = true;
        }

        private void btnAddCondition_Click(object sender, RoutedEventArgs e)
        {
            // Scrolls so a row added at the end of the Filter list is visible.
            this.scrollBefore.ScrollToBottom();
        }

        private void btnAddConditionAfter_Click(object sender, RoutedEventArgs e)
        {
            this.scrollAfter.ScrollToBottom();
        }

        private void btnRemoveConditionAfter_Click(object sender, RoutedEventArgs e)
        {
            // Revalidates after a row is removed; OnValidationError ignores its arguments, so
            // nulls are passed.
            this.OnValidationError(null, null);
        }
    }
}
