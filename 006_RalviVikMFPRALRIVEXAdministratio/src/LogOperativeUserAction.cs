/*
 * Logs the operative user stored in the settings in again through the GAPI wrapper, after the user
 * has confirmed. The sequence is as follows. Confirm, then read the setting row. Make sure a
 * wrapper exists, and log out any current session. Then log in with the stored credentials and
 * check the license. Success shows all tabs again. A login exception restricts the UI to the
 * settings page. A missing setting row or a missing license only cancels and leaves the pages as
 * they are.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;
using System.Security.Principal;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Action that handles the executing command "Log operative user"
    /// </summary>
    internal sealed class LogOperativeUserAction : AbstractBaseAction
    {
        # region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form</param>
        public LogOperativeUserAction(MainForm mainForm) : base(mainForm)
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

        # region Protected methods

        /// <summary>
        /// Called on action start
        /// </summary>
        protected override void onActionStart()
        {
            try
            {
                // call the base class method
                base.onActionStart();

                // When QueryState is false the action is cancelled before the confirmation
                // question.
                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // this action must be confirmed by user
                DialogResult result = StandardMessageBox.Show(MainForm, Resources.LOG_OPERATIVE_USER_MESSAGE,
                                                                        Resources.LOG_OPERATIVE_USER_CAPTION,
                                                                        MessageBoxButtons.YesNo,
                                                                        MessageBoxIcon.Warning,
                                                                        MessageBoxDefaultButton.Button2);
                // The question defaults to No (Button2). Answering No cancels before any login
                // state is touched.
                if (result == DialogResult.No)
                {
                    cancel();
                    return;
                }

                // get setting
                SettingDataRow settingRow = IXDARELDataSet.SettingData.getSettingDataRow();
                // Without a setting row there are no credentials to log in with. The action is
                // cancelled and the current login is left unchanged.
                if (settingRow == null)
                {
                    StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_DATA_MISSING_MESSAGE,
                                                      Resources.OPERATIVE_USER_DATA_MISSING_CAPTION,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error,
                                                      MessageBoxDefaultButton.Button1);
                    cancel();
                    return;
                }

                // FB4100
                if (GapiWrapper == null)
                {
                    // A wrapper is created only if none exists, and any active session is ended
                    // first, so the login below starts from a logged-out wrapper.
                    GapiWrapper = new GapiWrapper.GapiWrapper();
                }
                if (GapiWrapper.isLogged)
                {
                    GapiWrapper.logOut();
                }
                try
                {
                    // Both this login and the license check below can throw. Those exceptions are
                    // handled by the inner catch, not the outer one.
                    GapiWrapper.loginRalviVikAuthentication(settingRow.DWUsername, settingRow.DWPassword, settingRow.Organization);
                    
                    // A missing license cancels but does not change page visibility, unlike the
                    // exception path below.
                    if (!GapiWrapper.hasValidLicense())
                    {
                        StandardMessageBox.Show(MainForm, Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE,
                                                          Resources.NO_LICENSE_CAPTION,
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Error,
                                                          MessageBoxDefaultButton.Button1);
                        cancel();
                        return;
                    }

                    StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_CHANGED_MESSAGE,
                                                      Resources.OPERATIVE_USER_OK_CAPTION,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Information,
                                                      MessageBoxDefaultButton.Button1);

                    // FB4100
                    // full page visibility and rebind due to click override
                    MainForm.MainTabControl.showAllPages();
                    // Makes all tab pages visible again, undoing the settings-only restriction
                    // that LoadAction or a failed login applies, and then notifies the form
                    // through contextChanged.
                    MainForm.contextChanged();


                }
                catch (Exception e)
                {
                    // Failed login: the message includes the exception text, the UI is limited to
                    // the settings page and the action is cancelled.
                    StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_NOT_AUTHORISED_MESSAGE + Environment.NewLine + "(" + e.Message + ")",
                                                   Resources.OPERATIVE_USER_NOT_AUTHORISED_CAPTION,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error,
                                                   MessageBoxDefaultButton.Button1);

                    // FB4100  
                    // show only settings page and change context
                    MainForm.MainTabControl.showOnlySettingsPage();
                    MainForm.contextChanged();

                    cancel();
                    return;
                }

                // Reached only after a licensed login and the confirmation message.
                endExecute();
            }
            catch (Exception e)
            {
                // Errors outside the inner block, such as from the confirmation box or from
                // logOut, are only reported; unlike LoadAction, the process keeps running.
                StandardMessageBox.Show(MainForm, Resources.LOG_OPERATIVE_USER_ERROR_MESSAGE + Environment.NewLine + "(" + e.Message + ")",
                                                  Resources.LOG_OPERATIVE_USER_ERROR_CAPTION,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1);
            }
        }

        # endregion
    }
}
