/*
 * Runs the administrator logon at startup. The logon dialog is filled with the authentication
 * server data that the GAPI wrapper reports, and it is shown repeatedly until one attempt is both
 * an organization administrator and licensed. Each attempt logs in with either the current Windows
 * identity or the typed user, password and organization. The checks run, and a finally block logs
 * out again. The credentials of the attempt that passes both checks are copied into DataProvider
 * for later use. Closing the dialog with anything other than OK, or any error outside an attempt,
 * terminates the process.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;
using System.Security.Principal;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Action that handles the executing command "Logon"
    /// </summary>
    internal sealed class LogonAction : AbstractBaseAction
    {
        # region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form</param>
        public LogonAction(MainForm mainForm)
            : base(mainForm)
        {
            // Enabled from construction; availability otherwise depends only on the base
            // QueryState.
            Enabled = true;
        }

        # endregion

        # region Public properties

        /// <summary>
        /// Get the query state
        /// </summary>
        public override bool QueryState
        {
            get
            {
                // No extra condition: the result equals the base QueryState.
                if (!base.QueryState)
                    return false;

                return true;
            }
        }

        # endregion

        # region Private constants

        private const int LOGON_TRIALS = 3;

        # endregion

        # region Protected methods

        /// <summary>
        /// Called on start execute
        /// </summary>
        protected override void onActionStart()
        {
            // Declared before the try so that the outer finally can dispose the dialog whichever
            // path leaves the method.
            LogonDialog dlg = null;

            try
            {
                // call the based class method
                base.onActionStart();

                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // These locals carry values between loop iterations, so a re-shown dialog keeps
                // what was entered last time, except the password. An authtype of 0 means no
                // authentication type has been chosen yet.
                int authtype                = 0;
                string organization         = string.Empty;
                string authenticationServer = string.Empty;
                string authenticationAdress = string.Empty;
                int authenticationPort      = 0;
                string username             = string.Empty;

                // Set instance
                GapiWrapper = new GapiWrapper.GapiWrapper();
                if (GapiWrapper == null)
                {
                    StandardMessageBox.Show(dlg, Resources.GAPI_FAILED_MESSAGE,
                                                 Resources.GAPI_FAILED_CAPTION,
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1);
                    cancel();
                    return;
                }

                // Get server configuration
                authenticationServer = GapiWrapper.getAuthenticationServerName();
                // The server name, address and port read from the wrapper only fill the dialog on
                // its first showing; later showings use the values typed before.
                authenticationAdress = GapiWrapper.getAuthenticationServerAdress();
                authenticationPort   = GapiWrapper.getAuthenticationServerPort();

                // Get ralvivik authentication
                organization = GapiWrapper.getAuthenticationServerOrganization();


                // ***
                // Attempt to logg on
                bool isValidAccount = false;
                bool isValidLicense = false;
                dlg = new LogonDialog();
                // The loop ends only when both flags are true. The only other way out is a dialog
                // result other than OK, which terminates the process.
                while (!isValidAccount || !isValidLicense)
                {
                    // basics
                    dlg.UserBox.Text                    = username;
                    // The password box is cleared on every showing, including the first, so it
                    // must be typed for each attempt.
                    dlg.PasswordBox.Text                = string.Empty;
                    dlg.OrganisationBox.Text            = organization;
                    dlg.AuthenticationServerBox.Text    = authenticationServer;
                    dlg.AddressBox.Text                 = authenticationAdress;
                    dlg.PortBox.Text                    = authenticationPort.ToString();

                    // choose authentication
                    if (authtype != 0)
                    {
                        // Only after an earlier attempt is the previously chosen type preselected;
                        // while authtype is still 0 the combo keeps its own default.
                        dlg.AuthenticationTypeCombo.selectComboBoxItem(authtype);
                    }
                

                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    dlg.WindowState   = FormWindowState.Normal;

                    // Cancel or close on the logon dialog ends the whole application, not just
                    // this action.
                    if (dlg.ShowDialog(MainForm) != DialogResult.OK)
                    {
                        Environment.Exit(0);
                    }

                    // get data
                    username                = dlg.UserBox.Text;
                    string userpassword     = dlg.PasswordBox.Text;
                    organization            = dlg.OrganisationBox.Text;
                    authenticationServer    = dlg.AuthenticationServerBox.Text;
                    authenticationAdress    = dlg.AddressBox.Text;
                    // The port is read through getIntValue rather than parsed here, so the text in
                    // PortBox is converted by that helper.
                    authenticationPort      = getIntValue(dlg.PortBox);
                    authtype                = dlg.AuthenticationTypeCombo.SelectedComboBoxItem.Key;

                    string account = string.Empty;
                    try
                    {
                        // logon
                        if (dlg.AuthenticationTypeCombo.SelectedComboBoxItem.Key == 1)
                        {
                            // windows type
                            account = WindowsIdentity.GetCurrent().Name;
                            GapiWrapper.loginWindowsAuthentication(WindowsIdentity.GetCurrent());
                        }
                        else
                        {
                            // ralvivik type
                            account = username + "," + organization;
                            GapiWrapper.loginRalviVikAuthentication(username, userpassword, organization);
                        }

                        // check if admin
                        isValidAccount =  GapiWrapper.isOrganizationAdmin();
                        // Both checks run on every attempt that logs in, so a user who is neither
                        // an administrator nor licensed sees two messages in a row.
                        if (!isValidAccount)
                        {
                            StandardMessageBox.Show(dlg, string.Format(Resources.LOGON_FAILED_DUE_TO_NOT_ADMIN_MESSAGE, account),
                                                         Resources.LOGON_FAILED_CAPTION,
                                                         MessageBoxButtons.OK,
                                                         MessageBoxIcon.Error,
                                                         MessageBoxDefaultButton.Button1);
                        }


                        // license check
                        isValidLicense = GapiWrapper.hasValidLicense();
                        if (!isValidLicense)
                        {
                            StandardMessageBox.Show(dlg, string.Format(Resources.LOGON_FAILED_DUE_TO_MISSING_LICENSE_MESSAGE, account),
                                                         Resources.LOGON_FAILED_CAPTION,
                                                         MessageBoxButtons.OK,
                                                         MessageBoxIcon.Error,
                                                         MessageBoxDefaultButton.Button1);                            
                        }

                        // store the successful attempt
                        if (isValidAccount)
                        {
                            // Credentials are stored only when both checks pass, which is the same
                            // condition that ends the loop. The values are taken from the dialog
                            // controls, so the stored password is the one just typed.
                            if (isValidLicense)
                            {
                                // store correct attempt
                                DataProvider.LogonType      = dlg.AuthenticationTypeCombo.SelectedComboBoxItem.Key;
                                DataProvider.Organization   = dlg.OrganisationBox.Text;
                                DataProvider.Password       = dlg.PasswordBox.Text;
                                DataProvider.UserName       = dlg.UserBox.Text;
                                DataProvider.AServerPort    = getIntValue(dlg.PortBox);
                                DataProvider.AServerName    = dlg.AuthenticationServerBox.Text;
                                DataProvider.AServerAddress = dlg.AddressBox.Text;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The failure is reported with the account text and the exception message.
                        // The loop condition then decides whether the dialog is shown again.
                        StandardMessageBox.Show(dlg, string.Format(Resources.LOGON_FAILED_MESSAGE, account) + Environment.NewLine + "(" + e.Message + ")",
                                                     Resources.LOGON_FAILED_CAPTION,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error,
                                                     MessageBoxDefaultButton.Button1);
                    }
                    finally
                    {
                        // log off after the attempt
                        if (GapiWrapper != null && GapiWrapper.isLogged)
                        {
                            // Runs after every attempt, including a successful one, so the wrapper
                            // is logged out when the loop ends.
                            GapiWrapper.logOut();
                        }
                    }
                }

                // Set once logon has succeeded, just before the action ends.
                Cursor.Current = Cursors.WaitCursor;

                endExecute();
            }
            catch (Exception e)
            {
                // An error outside a single attempt, for example while reading the server
                // settings, is reported and ends the process.
                StandardMessageBox.Show(MainForm, Resources.LOGON_ERROR_MESSAGE + Environment.NewLine + "(" + e.Message + ")",
                                           Resources.LOGON_ERROR_CAPTION,
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Error,
                                           MessageBoxDefaultButton.Button1);
                Environment.Exit(0);
            }
            finally
            {
                // Releases the dialog that was reused across all attempts.
                if (dlg != null)
                {
                    dlg.Dispose();
                    dlg = null;
                }
            }
        }

        # endregion
    }
}
