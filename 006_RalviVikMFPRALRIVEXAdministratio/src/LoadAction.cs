/*
 * Loads the shared data set from the server at startup and then checks that a licensed operative
 * user is configured. The proxy on the main form is created if it is missing, and the process
 * exits if it still cannot be created. The data set is read with the panels unbound around the
 * swap. Next the operative user from the setting row is logged in through the GAPI wrapper, and
 * its license is checked. Failures in reading data end the application. Failures in the operative
 * user checks leave only the settings page visible and cancel the action, so the user can enter
 * valid credentials there.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.ChannelFactory;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Action that handles the executing command "Load data"
    /// </summary>
    internal sealed class LoadAction : AbstractBaseAction
    {
        # region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form</param>
        public LoadAction(MainForm mainForm) : base(mainForm)
        {
            // Enabled from construction, so whether the action can run rests only on QueryState.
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
                // Adds no condition of its own: the result is exactly the base class QueryState.
                if (!base.QueryState)
                    return false;

                return true;
            }
        }

        # endregion

        # region Protected methods

        /// <summary>
        /// Called by on action start
        /// </summary>
        protected override void onActionStart()
        {
            // Outer guard: any exception not handled by the inner blocks shows a generic error and
            // terminates the process with exit code 0.
            try
            {
                // call the base class method
                base.onActionStart();

                // Checked after the base start; when it is false the action is cancelled before
                // any proxy or data work.
                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // The proxy is kept on the main form, so a load that finds one already there
                // reuses it instead of creating a new channel.
                if (MainForm.Proxy == null)
                {
                    MainForm.Proxy = ChannelFactory.ChannelFactory.creteProxy();
                }

                // Without a proxy nothing can be read, so the warning is followed by process
                // termination rather than by a cancel.
                if (MainForm.Proxy == null)
                {
                    StandardMessageBox.Show(MainForm, Resources.CannotCreateCommunicationChannel,
                                                      Resources.Error,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning,
                                                      MessageBoxDefaultButton.Button1);
                    Environment.Exit(0);
                }


                // A failed read is logged, reported with the exception text and followed by
                // destroying the channel before the process exits.
                try
                {
                    // read the data and bind all panels
                    unbindAllPanels();
                    // The panels were unbound just above so that no grid stays bound to the
                    // previous data set while the new one is assigned. They are rebound right
                    // after, in the same order.
                    DataProvider.IXDARELData = MainForm.Proxy.readDataSet();
                    bindAllPanels();
                }
                catch (Exception e)
                {
                    EventLogger.writeEntry(e);
                    StandardMessageBox.Show(MainForm, Resources.CannotLoadDataMessage + Environment.NewLine + "(" + e.Message + ")",
                                                      Resources.LoadDataErrorCaption,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error,
                                                      MessageBoxDefaultButton.Button1);
                    // The channel is torn down before exiting, as ExitAction also does on a normal
                    // close.
                    ChannelFactory.ChannelFactory.destroyChannel();
                    Environment.Exit(0);
                }


                try
                {
                    // A null setting row means no operative user is stored yet. The data is
                    // already bound at this point, but the user is limited to the settings page.
                    SettingDataRow settingRow = IXDARELDataSet.SettingData.getSettingDataRow();
                    if (settingRow == null)
                    {
                        // no operative user configured yet: show only settings page
                        StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_CONFIGURATION_MISSING,
                                                       Resources.OPERATIVE_USER_CONFIGURATION_MISSING_CAPTION,
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Warning,
                                                       MessageBoxDefaultButton.Button1);

                        // FB4100
                        // show only settings page and change context
                        MainForm.MainTabControl.showOnlySettingsPage();
                        MainForm.contextChanged();


                        // cancel is used instead of endExecute, so the action counts as cancelled
                        // even though the data was loaded and bound.
                        cancel();
                        return;

                    }

                    // A wrapper is created only when none exists; an existing instance is reused
                    // as is.
                    if (DataProvider.GapiWrapper == null)
                    {
                        DataProvider.GapiWrapper = new GapiWrapper.GapiWrapper();
                    }
                    // Logs in with the credentials stored in the setting row. A thrown exception,
                    // such as from wrong credentials, goes to the catch below, which restricts the
                    // UI to the settings page instead of exiting.
                    GapiWrapper.loginRalviVikAuthentication(settingRow.DWUsername, settingRow.DWPassword, settingRow.Organization);
                    // A successful login without a valid license takes the same settings-only path
                    // as a missing configuration.
                    if (!GapiWrapper.hasValidLicense())
                    {
                        StandardMessageBox.Show(MainForm, Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE,
                                                          Resources.NO_LICENSE_CAPTION,
                                                          MessageBoxButtons.OK,
                                                          MessageBoxIcon.Error,
                                                          MessageBoxDefaultButton.Button1);

                        MainForm.MainTabControl.showOnlySettingsPage();
                        MainForm.contextChanged();


                        cancel();
                        return;
                    }

                }
                catch (Exception e)
                {
                    // the configured operative user is not valid: show only settings page
                    StandardMessageBox.Show(MainForm, Resources.OPERATIVE_USER_NOT_AUTHORISED_MESSAGE + Environment.NewLine + "(" + e.Message + ")",
                                                      Resources.OPERATIVE_USER_NOT_AUTHORISED_CAPTION,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error,
                                                      MessageBoxDefaultButton.Button1);

                    // FB4100
                    // show only settings page and change context
                    MainForm.MainTabControl.showOnlySettingsPage();
                    // Same settings-only outcome as the two branches above, but here the exception
                    // text is appended to the message.
                    MainForm.contextChanged();


                    cancel();
                    return;
                }

                // Reached only when the data is loaded and the operative user is logged in and
                // licensed.
                endExecute();
            }
            catch (Exception e)
            {
                // Errors outside the inner blocks, for example from creating the proxy or from the
                // message boxes, end the process after the message.
                StandardMessageBox.Show(MainForm, Resources.Error + ":" + Environment.NewLine + e.Message,
                                                  Resources.Error,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1);
                Environment.Exit(0);
            }
        }

        # endregion

        # region Private methods

        /// <summary>
        /// Unbind all panels
        /// </summary>
        private void unbindAllPanels()
        {
            // Unbinds the settings panel and the folder and template grid panels. bindAllPanels
            // binds the same three panels, so the two lists must be kept in step.
            MainForm.MainTabControl.SettingsPanel.unbindData();

            MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.unbindData();
            MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.unbindData();
        }

        /// <summary>
        /// Bind the all panels
        /// </summary>
        private void bindAllPanels()
        {
            MainForm.MainTabControl.SettingsPanel.bindData();

            MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.bindData();
            MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.bindData();
        }

        # endregion
    }
}
