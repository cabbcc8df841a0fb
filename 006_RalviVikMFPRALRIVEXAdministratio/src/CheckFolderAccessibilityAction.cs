/*
 * Checks whether the folder described by the current, unsaved values in the folder details panel
 * can be reached. The panel is validated first. A separate IXDARELDataSet is then filled by
 * prepareDataSetForAccessCheck and sent to the proxy's checkFolderAccess, and the check counts as
 * passed when that call returns without throwing. Either outcome is shown to the user, and the
 * temporary dataset is freed on every exit path.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.WebServiceHost;

namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class CheckFolderAccessibilityAction : AbstractBaseAction
  {
    public CheckFolderAccessibilityAction(MainForm mainForm)
      : base(mainForm)
    {
      Enabled = true;
    }

    /// <summary>
    /// Available only when the base state allows it and the details panel has a folder loaded, that
    /// is, a non-empty ObjectGuid.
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
      IXDARELDataSet temp = null;

      try
      {
        // DO NOT REMOVE THIS BASE CALL !
        base.onActionStart();
        if (!QueryState)
        {
          cancel();
          return;
        }

        // Invalid panel input stops the action before anything is sent to the service.
        if (!MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.validate(true))
        {
          StandardMessageBox.Show(MainForm, Resources.CannotSaveDataValidationError, Resources.CannotSaveDataValidationCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
          cancel();
          return;
        }

        // create temporary dataset for current edit values
        temp = new IXDARELDataSet();
        prepareDataSetForAccessCheck(temp);

        // check channel availability
        if (MainForm.Proxy == null)
        {
          StandardMessageBox.Show(MainForm, Resources.MissingCommunicationChannel, Resources.CommunicationChannel,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          cancel();
          return;
        }

        // check folder accessability
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          // An inaccessible folder surfaces as an exception from this call. It is caught below and
          // reported, and the action still ends through endExecute rather than cancel.
          MainForm.Proxy.checkFolderAccess(temp);
          StandardMessageBox.Show(MainForm, Resources.FolderAccessibleMessage, Resources.FolderAccessCaption,
            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        catch (Exception ex)
        {
          StandardMessageBox.Show(MainForm, Resources.FolderInaccessibleMessage + Environment.NewLine + ex.Message,
          Resources.FolderAccessCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        finally
        {
          // Restores the default cursor whether the check passed or failed.
          Cursor.Current = Cursors.Default;
        }

        endExecute();
      }
      catch (Exception ex)
      {
        EventLogger.writeEntry(ex);
        StandardMessageBox.Show(null, Resources.CheckFolderErrorMessage + Environment.NewLine +
          "(" + ex.Message + ")", Resources.CheckFolderCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      }
      finally
      {
        // free temporary dataset resources
        if (temp != null)
        {
          // This block also runs after the early returns, so a dataset created before a missing
          // proxy is detected is still cleared and disposed.
          temp.Clear();
          temp.Dispose();
          temp = null;
        }
      }
    }
  }  // class CheckFolderAccessibilityAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
