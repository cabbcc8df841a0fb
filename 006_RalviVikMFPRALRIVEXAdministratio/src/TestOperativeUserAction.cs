/*
 * Tests the credentials entered on the settings panel by logging in through a new GapiWrapper and
 * checking its licence, then reports the result in a message box. The password and its
 * confirmation must match. An empty password falls back to the stored DWPassword from the settings
 * row. If the login throws, an existing GapiWrapper session with the same user, organisation and
 * password can stand in for the test. Failure paths call cancel(), success reaches endExecute(),
 * and the finally block logs out of and disposes the temporary wrapper.
 */
#region Using Directives

using System;

#endregion // Using Directives

namespace RalviVik.MFP.RALRIVEX.Administration
{
    internal sealed class TestOperativeUserAction : AbstractBaseAction
    {
        #region Public Methods

        public TestOperativeUserAction(MainForm mainForm) : base(mainForm)
        {
            // The action starts enabled when it is constructed.
            Enabled = true;
        }

        #endregion // Public Methods


        #region Properties

        /// <summary>
        /// Adds no condition of its own and returns exactly what the base state returns.
        /// </summary>
        public override bool QueryState
        {
            get
            {
                if (!base.QueryState)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion // Properties


        #region Private Methods

        protected override void onActionStart()
        {
            RALRIVEX.GapiWrapper.GapiWrapper gapiWrapper = null;

            try
            {
                base.onActionStart();

                // The state is checked again after the base start, and the action is cancelled if
                // it no longer holds.
                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // A mismatch stops the test before any login is attempted; two empty boxes count
                // as a match.
                if (MainForm.MainTabControl.SettingsPanel.PasswordBox.Text !=
                    MainForm.MainTabControl.SettingsPanel.ConfirmPasswordBox.Text)
                {
                    StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_ERROR_MESSAGE,
                                            Resources.OPERATIVE_USER_ERROR_CAPTION);
                    cancel();
                    return;
                }

                string password = MainForm.MainTabControl.SettingsPanel.PasswordBox.Text;

                // Example: with both password boxes left blank, the stored DWPassword is tested;
                // without a settings row an error is shown and the action is cancelled.
                if (password == string.Empty)
                {
                    Common.Data.SettingDataRow settingRow = IXDARELDataSet.SettingData.getSettingDataRow();
                    if (settingRow == null)
                    {
                        StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_ERROR_MESSAGE,
                                                Resources.OPERATIVE_USER_ERROR_CAPTION);
                        cancel();
                        return;
                    }
                    password = settingRow.DWPassword;
                }

                // A fresh wrapper is used, so the test has its own login; it is logged out and
                // disposed in finally.
                gapiWrapper = new RALRIVEX.GapiWrapper.GapiWrapper();

                // Try new user
                try
                {
                    // Any exception from the login or the licence check goes to the inner catch,
                    // not the outer one.
                    gapiWrapper.loginRalviVikAuthentication(MainForm.MainTabControl.SettingsPanel.UsernameBox.Text, password, MainForm.MainTabControl.SettingsPanel.OrganisationBox.Text);

                    // A successful login without a valid licence is reported as a missing licence
                    // and cancelled.
                    if (!gapiWrapper.hasValidLicense())
                    {
                        StandardMessageBox.Show(MainForm,
                                                Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE,
                                                Resources.NO_LICENSE_CAPTION);
                        cancel();
                        return;
                    }

                    StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_OK_MESSAGE,
                                            Resources.OPERATIVE_USER_OK_CAPTION,
                                            System.Windows.Forms.MessageBoxButtons.OK,
                                            System.Windows.Forms.MessageBoxIcon.Information);
                }
                catch (Exception e)
                {
                    // When the fresh login throws, GapiWrapper (not the local gapiWrapper) is
                    // checked for an existing login with the same user name, organisation and
                    // password; if it matches, its licence decides the result, and otherwise the
                    // not-authorised message shows the exception text.
                    if (GapiWrapper.isLogged &&
                        GapiWrapper.LoggedUserName == MainForm.MainTabControl.SettingsPanel.UsernameBox.Text &&
                        GapiWrapper.LoggedUserOrg == MainForm.MainTabControl.SettingsPanel.OrganisationBox.Text &&
                        GapiWrapper.LoggedUserPass == password)
                    {
                        if (!GapiWrapper.hasValidLicense())
                        {
                            StandardMessageBox.Show(MainForm,
                                                    Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE,
                                                    Resources.NO_LICENSE_CAPTION);
                            cancel();
                            return;
                        }

                        StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_OK_MESSAGE,
                                                Resources.OPERATIVE_USER_OK_CAPTION,
                                                System.Windows.Forms.MessageBoxButtons.OK,
                                                System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_NOT_AUTHORISED_MESSAGE +
                                                          System.Environment.NewLine + "(" + e.Message + ")",
                                                Resources.OPERATIVE_USER_NOT_AUTHORISED_CAPTION);
                        cancel();
                        return;
                    }
                }

                // Reached only after a success message.
                endExecute();
            }
            catch (Exception e)
            {
                // Any other exception, for example from the settings lookup or the wrapper
                // constructor, is reported as a logon error with its message.
                StandardMessageBox.Show(MainForm, Resources.LOGON_ERROR_MESSAGE + System.Environment.NewLine +
                                                  "(" + e.Message + ")", Resources.LOGON_ERROR_CAPTION);
            }
            finally
            {
                // Runs on every exit, the cancel returns included; the wrapper is logged out only
                // if the login succeeded, and is always disposed.
                if (gapiWrapper != null)
                {
                    if (gapiWrapper.isLogged)
                    {
                        gapiWrapper.logOut();
                    }

                    gapiWrapper.Dispose();
                    gapiWrapper = null;
                }
            }
        }

        #endregion // Private Methods
    }
}
