/*
 * Reloads the data set from the server into the existing shared data set. It first asks for
 * confirmation unless a single false parameter suppresses the question. Before unbinding, it
 * records which folder and which template the details panels show. After the reload it rebinds
 * each panel only if that row still exists. A failed read limits the UI to the settings page,
 * while a missing communication channel only warns and cancels.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Action that handles the refresh
    /// </summary>
    internal sealed class RefreshAction : AbstractBaseAction
    {
        /// <summary>
        /// Hold the details panel guids between getBoundPanelGuids and bindAllPanels. Each is only
        /// overwritten when its panel exists, so it can keep a value from an earlier refresh.
        /// </summary>
        private Guid m_boundFolderGuid;
        private Guid m_boundTemplateGuid;

        # region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form</param>
        public RefreshAction(MainForm mainForm)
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

        # region Protected methods

        /// <summary>
        /// Called on start execute
        /// </summary>
        protected override void onActionStart()
        {
            try
            {
                // call the base class on action start
                base.onActionStart();

                if (!QueryState)
                {
                    cancel();
                    return;
                }

                bool askUser = true;
                // The question is skipped only when ParamsList holds exactly one bool that is
                // false. A null list, two entries or a non-bool entry all lead to the question.
                if (ParamsList != null && ParamsList.Length == 1 && ParamsList[0] is bool)
                {
                    askUser = (bool)ParamsList[0];
                }
                if (askUser)
                {
                    // Shown without an owner window; OK is the default button.
                    DialogResult result = StandardMessageBox.Show((IWin32Window)null, Resources.ChangesWillBeLost,
                                                                  Resources.RefreshItem,
                                                                  MessageBoxButtons.OKCancel,
                                                                  MessageBoxIcon.Question,
                                                                  MessageBoxDefaultButton.Button1);
                    // Cancel leaves the current data and bindings untouched.
                    if (result == DialogResult.Cancel)
                    {
                        cancel();
                        return;
                    }
                }

                // Unlike LoadAction, no proxy is created here; a missing proxy only warns and
                // cancels.
                if (MainForm.Proxy == null)
                {
                    StandardMessageBox.Show((IWin32Window)null, Resources.MissingCommunicationChannel,
                                                                Resources.CommunicationChannel,
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Warning,
                                                                MessageBoxDefaultButton.Button1);
                    // Cancels the action when no communication channel exists.
                    cancel();
                    return;
                }

                try
                {
                    // The data is read before any panel is unbound, so a null result cancels while
                    // the panels are still bound to the current data.
                    IXDARELDataSet dataSet = MainForm.Proxy.readDataSet();
                    if (dataSet == null)
                    {
                        cancel();
                        return;
                    }

                    // The guids are captured before unbinding, so they reflect what the details
                    // panels were showing.
                    getBoundPanelGuids();
                    unbindAllPanels();

                    // The existing data set is cleared and merged instead of being replaced, so
                    // anything holding a reference to it sees the refreshed rows.
                    IXDARELDataSet.Clear();
                    IXDARELDataSet.Merge(dataSet);

                    bindAllPanels();
                }
                catch (Exception e)
                {
                    // A failed read or rebind is logged and reported, then the UI is limited to
                    // the settings page and the action is cancelled.
                    EventLogger.writeEntry(e);
                    StandardMessageBox.Show(MainForm, Resources.CannotLoadDataMessage  + Environment.NewLine + e.Message,
                                                      Resources.LoadDataErrorCaption,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error,
                                                      MessageBoxDefaultButton.Button1);
                    MainForm.MainTabControl.showOnlySettingsPage();
                    MainForm.contextChanged();
                    cancel();
                    return;
                }

                endExecute();
            }
            catch (Exception e)
            {
                // Errors outside the inner block are logged and reported only; the action is
                // neither cancelled nor ended here and the process keeps running.
                EventLogger.writeEntry(e);
                StandardMessageBox.Show(MainForm, Resources.CannotLoadDataMessage + Environment.NewLine + e.Message,
                                                  Resources.LoadDataErrorCaption,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1);
            }
        }

        # endregion

        # region Private methods

        /// <summary>
        /// Get the bound panel guids
        /// </summary>
        private void getBoundPanelGuids()
        {
            // Null panels are skipped, so only the details panels that exist record their object
            // Guid.
            if (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel != null)
            {
                m_boundFolderGuid = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid;
            }

            if (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel != null)
            {
                m_boundTemplateGuid = MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.ObjectGuid;
            }
        }

        /// <summary>
        /// Unbind the details panels
        /// </summary>
        private void unbindAllPanels()
        {
            // Only the two details panels and the settings panel are unbound here; the folder and
            // template grid panels are left as they are.
            if (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel != null)
            {
                MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.unbindData();
            }

            if (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel != null)
            {
                MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.unbindData();
            }

            if (MainForm.MainTabControl.SettingsPanel != null)
            {
                MainForm.MainTabControl.SettingsPanel.unbindData();
            }
        }

        /// <summary>
        /// Bind the all panels
        /// </summary>
        private void bindAllPanels()
        {
            // Rebinds only when the refreshed data still has a row for the remembered Guid. For
            // example, a folder removed on the server leaves the folder details panel unbound.
            if (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel != null && IXDARELDataSet.FolderData[m_boundFolderGuid] != null)
            {
                MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.bindData(m_boundFolderGuid);
            }

            if (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel != null && IXDARELDataSet.TemplateData[m_boundTemplateGuid] != null)
            {
                MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.bindData(m_boundTemplateGuid);
            }

            // The settings panel is always rebound when present, because it needs no Guid.
            if (MainForm.MainTabControl.SettingsPanel != null)
            {
                MainForm.MainTabControl.SettingsPanel.bindData();
            }
        }

        # endregion
    }
}
