/*
 * Adds an empty folder record for the user to fill in. Pending edits are saved first through the
 * main form's save-all action, and the add is abandoned if that save is cancelled. A new folder
 * row with blank fields is then added to the shared data set, and the folder details panel is
 * rebound to it by its Guid. Any exception shows an error message and cancels the action.
 */
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Implementation of "IAction" ("AbstractBaseAction") for system actions which add a folder.
    /// </summary>
    internal sealed class AddFolderAction : AbstractBaseAction
    {
        /// <see cref="IAction(MainForm)"/>
        public AddFolderAction(MainForm mainForm)
            : base(mainForm)
        {
            Enabled = true;
        }

        /// <see cref="AbstractBaseAction.QueryState"/>
        public override bool QueryState
        {
            get
            {
                // The base always returns true, so this getter currently returns true.
                if (!base.QueryState)
                {
                    return false;
                }
                return true;
            }
        }

        /// <see cref="AbstractBaseAction.onActionStart()"/>
        protected override void onActionStart()
        {
            try
            {
                base.onActionStart();
                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // save all changes first
                IAction saveAction = MainForm.SaveAllAction;
                // Saving first keeps unsaved edits from being mixed with the new row in the same
                // data set.
                saveAction.execute(true);

                if (saveAction.IsCancelled)
                {
                    cancel();
                    return;
                }

                // Text fields start empty and port 0, with anonymous access and active set, so the
                // row is valid before the user fills it in.
                FolderDataRow newFolderRow = DataProvider.IXDARELData.FolderData.newFolderRow();
                newFolderRow.Guid = System.Guid.NewGuid();
                newFolderRow.FolderName = string.Empty;
                newFolderRow.FolderPath = string.Empty;
                newFolderRow.IsFtp = false;
                newFolderRow.FtpFolder = string.Empty;
                newFolderRow.FtpPort = 0;
                newFolderRow.FtpUserName = string.Empty;
                newFolderRow.FtpPassword = string.Empty;
                newFolderRow.IsAnonymous = true;
                newFolderRow.Active = true;
                DataProvider.IXDARELData.FolderData.addFolderRow(newFolderRow);
                // The panel is unbound before binding the new Guid so it no longer points at the
                // previously shown folder.
                MainForm.MainTabControl.FoldersMainPanel.
                    FolderDetailsPanel.unbindData();
                MainForm.MainTabControl.FoldersMainPanel.
                    FolderDetailsPanel.bindData(newFolderRow.Guid);
                endExecute();
            }
            catch (System.Exception)
            {
                StandardMessageBox.Show(
                    null, Resources.CannotAddFolderMessage, Resources.CannotAddFolderCaption,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                cancel();
            }
        }
    }
}
