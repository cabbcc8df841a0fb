/*
 * Provides the dialog for editing email recipients. The caller passes the recipient collection to
 * the constructor and supplies users, roles, variables and the task-owner flag through dependency
 * properties. On Loaded, the recipients, roles, users and variables are handed together to a new
 * view model, which becomes the DataContext for the XAML bindings. Save and Cancel only set
 * DialogResult and close, so the dialog itself writes nothing back; any changes live in the
 * collection reference given to the view model. The help button opens a fixed help topic and shows
 * a message when that topic cannot be found.
 */
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.DataContracts;
using RalviVik.Help;
using System. Collections.Generic;
using System. Collections.ObjectModel;
using System. Linq;
using System. Windows;
using System. Windows.Data;
using RalviVik.Presentation.Controls;
using RalviVik.WorkflowManager.Help;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for MailRecipientsDialog.xaml
    /// </summary>
    public partial class MailRecipientsDialog : DWDialog
    {
        /// <summary>
        /// Viewmodel
        /// </summary>
        private MailRecipientsDialogVM vm;

        /// <summary>
        /// Recipients
        /// </summary>
        private ObservableCollection<ToEmailItem> recipients;  

        /// <summary>
        /// No default value is given, so this reads as null until the caller assigns a user list.
        /// </summary>
        public static readonly DependencyProperty RalvivikUsersProperty = DependencyProperty.Register("RalvivikUsers", typeof(IEnumerable<DWUser>), typeof(MailRecipientsDialog), new UIPropertyMetadata());

        public IEnumerable<DWUser> RalvivikUsers
        {
            get { return (IEnumerable<DWUser>)GetValue(RalvivikUsersProperty); }
            set { SetValue(RalvivikUsersProperty, value); }
        }

        public static readonly DependencyProperty RalvivikRolesProperty = DependencyProperty.Register("RalvivikRoles", typeof(IEnumerable<DWRole>), typeof(MailRecipientsDialog), new UIPropertyMetadata());

        public IEnumerable<DWRole> RalvivikRoles
        {
            get { return (IEnumerable<DWRole>)GetValue(RalvivikRolesProperty); }
            set { SetValue(RalvivikRolesProperty, value); }
        }

        public static readonly DependencyProperty AllVariablesProperty = DependencyProperty.Register("AllVariables", typeof(CompositeCollection), typeof(MailRecipientsDialog), new UIPropertyMetadata());

        public CompositeCollection AllVariables
        {
            get { return (CompositeCollection)GetValue(AllVariablesProperty); }
            set { SetValue(AllVariablesProperty, value); }
        }

        public static readonly DependencyProperty ShowSendToTaskOwnerProperty =
            DependencyProperty.Register("ShowSendToTaskOwner", typeof(bool), typeof(MailRecipientsDialog), new UIPropertyMetadata());

        public bool ShowSendToTaskOwner
        {
            get
            {
                object val = GetValue(ShowSendToTaskOwnerProperty);
                // Returns false when the stored value is null, otherwise the stored bool.
                return val != null && (bool)val;
            }

            set { SetValue(ShowSendToTaskOwnerProperty, value); }
        }

        /// <summary>
        /// MailRecipientsDialog Konstruktor
        /// </summary>
        /// <param name="recipients"></param>
        public MailRecipientsDialog(ObservableCollection<ToEmailItem> recipients)
        {
            // The reference is only kept here and is first used in the Loaded handler.
            this.recipients = recipients; 
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Help click 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Button_helpClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only HelpNotFoundException is handled; any other exception from opening help
                // propagates to the caller.
                DWHelp.Open(Topics.WFDes_Email_activity_Recipients);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }

        /// <summary>
        /// Save click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // A true result is the caller's cue to accept the edits. This handler copies or
            // validates nothing itself.
            this.DialogResult = true;
            this.Close();

        }

        /// <summary>
        /// Cancel click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Creates the viewmodel when the dialog is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DWDialog_Loaded(object sender, RoutedEventArgs e)
        {

            // The dependency properties are read only once, at load time. Values assigned after
            // Loaded never reach the view model, and unset ones are passed as null.
            vm = new MailRecipientsDialogVM(recipients, RalvivikRoles, RalvivikUsers, AllVariables);
               DataContext = vm;
        }

        #endregion // events

    }

}
