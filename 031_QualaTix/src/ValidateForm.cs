/*
 * Checks the stored sync GUID and service password against a SOAP service once this dialog is
 * first displayed. The Shown handler resets the shared validation info to a not-found default,
 * disables OK and starts a BackgroundWorker, which makes the remote call off the UI thread and
 * stores the reply in that shared field. The completion handler reads the field to show a found or
 * not-found message, or reports a connection error and exits the application. OK also exits the
 * application.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QualaTix.SyncComServices;

namespace QualaTix
{
    public partial class ValidateForm : Form
    {
        /// <summary>
        /// Holds the not-found default set in the Shown handler until the worker replaces it with
        /// the service reply.
        /// </summary>
        SyncComValidationInfo userValidationInfo;
        BackgroundWorker contactWorker;

        public ValidateForm()
        {
            InitializeComponent();
            this.Shown += ValidateForm_Shown;
        }

        #region Events
        void ValidateForm_Shown(object sender, EventArgs e)
        {
            userValidationInfo = new SyncComValidationInfo();
            userValidationInfo.UserDatabaseID = -1;
            userValidationInfo.IsValid = SyncComValidationValues.UserNotFound;

            lblSuccessMsg.Text = "Please wait.....";
            lblSuccessMsg2.Text = string.Empty;
            btnOK.Enabled = false;
            lblProgressMsg.Text = "Linking with BravoTroOnline server....";

            prgProgressBar.Value = 60;
            contactWorker = new BackgroundWorker();
            contactWorker.WorkerReportsProgress = true;
            contactWorker.DoWork += contactWorker_DoWork;
            contactWorker.RunWorkerCompleted += contactWorker_RunWorkerCompleted;
            contactWorker.RunWorkerAsync();
        }


        void contactWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = null;
            try
            {
                SyncComServiceSoapClient syncCoreClient = new SyncComServiceSoapClient();
                userValidationInfo = syncCoreClient.ValidateUserSyncGUID(SyncerApp.UserSyncGUID, SyncerApp.SyncServicePW);

                // A non-null Result only marks success; the reply itself travels through
                // userValidationInfo.
                e.Result = new object();
            }
            catch (Exception)
            {
                // Any exception leaves Result null, which the completion handler treats as a
                // connection error.
                e.Result = null;
            }
        }

        void contactWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnOK.Enabled = true;
            if (e.Result != null)
            {
                prgProgressBar.Value = 100;

                // Every other status, including the UserNotFound default, is shown as not found.
                if (userValidationInfo.IsValid == SyncComValidationValues.SubcriptionValid)
                {
                    lblProgressMsg.Text = "Found!";
                    lblSuccessMsg.Text = "Your Sync GUID was found and is ready to use!";
                    lblSuccessMsg2.Text = string.Empty;
                }
                else
                {
                    lblProgressMsg.Text = "Done, not found.";
                    lblSuccessMsg.Text = "Your Sync GUID could not be found.";
                    lblSuccessMsg2.Text = "Please check to make sure it was entered correctly.";
                }
            }
            else
            {
                MessageBox.Show("There was an error in connecting to the server.  Please check your internet connection and try again.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion
    }
}
