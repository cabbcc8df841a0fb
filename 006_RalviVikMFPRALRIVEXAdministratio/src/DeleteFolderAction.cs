/*
 * Deletes the folder loaded in the folder details panel after a yes/no confirmation. The row is
 * found by the panel's ObjectGuid in the shared IXDARELDataSet and is only marked deleted there.
 * The removal reaches the database only when a later save writes the dataset's changes. Any
 * exception is logged and reported.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;


namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class DeleteFolderAction : AbstractBaseAction
  {
    public DeleteFolderAction(MainForm mainForm)
      : base(mainForm)
    {
      Enabled = true;
    }

    /// <summary>
    /// Enabled only while a folder is loaded, meaning the details panel's ObjectGuid is not
    /// Guid.Empty.
    /// </summary>
    public override bool QueryState
    {
      get
      {
        if (!base.QueryState)
          return false;
        Guid guid = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid;
        if (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid == System.Guid.Empty)
          return false;
        return true;
      }
    }

    protected override void onActionStart()
    {
      try
      {
        // DO NOT REMOVE THIS BASE CALL !
        base.onActionStart();
        if (!QueryState)
        {
          cancel();
          return;
        }

        // look up selected guid in the dataset
        FolderDataRow row = IXDARELDataSet.FolderData[MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid];

        // ask before deleting
        DialogResult result = StandardMessageBox.Show(null, Resources.DeleteFolderQuestion,
          Resources.DeleteFolderCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        // deletion canceled
        if (result != DialogResult.Yes)
        {
          // Any answer other than Yes cancels the action and leaves the dataset unchanged.
          cancel();
          return;
        }

        // The panel is unbound before the row changes state, so it no longer displays or edits the
        // row being deleted.
        MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.unbindData();
        row.Delete(); // just a row status change

        endExecute();
      }
      catch (Exception ex)
      {
        EventLogger.writeEntry(ex);
        StandardMessageBox.Show(null, Resources.DeleteFolderErrorMessage + Environment.NewLine +
          "(" + ex.Message + ")", Resources.DeleteFolderCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      }
    }  // onActionStart
  }  // class DeleteFolderAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
