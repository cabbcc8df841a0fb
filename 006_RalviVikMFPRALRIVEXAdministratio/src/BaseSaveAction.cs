using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;

namespace RalviVik.MFP.RALRIVEX.Administration
{
  /// <summary>
  /// Template for save actions: subclasses override the store and validate hooks, and this class
  /// runs the shared flow of store, change check, optional prompt, validate, write and accept.
  /// </summary>
  internal class BaseSaveAction : AbstractBaseAction
  {
    public BaseSaveAction(MainForm mainForm)
      : base(mainForm)
    {
      Enabled = true;
    }

    /// <summary>
    /// Hook that copies edit panel values into the data set. Returning false cancels the save
    /// before anything is written.
    /// </summary>
    protected virtual bool performStoreInCache(bool checkParameters)
    {
      return true;
    }

    /// <summary>
    /// Hook for data set validation, run only when there are changes and the user has not declined.
    /// Returning false cancels the save.
    /// </summary>
    protected virtual bool performValidate(bool checkParameters)
    {
      return true;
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

        // check call parameters - display control dialog or not
        bool ctrlDlg = false;
        // The prompt is shown only when exactly one bool parameter is passed and it is true. With
        // no parameters the save runs silently.
        if ((ParamsList != null) && (ParamsList.Length == 1) && (ParamsList[0] is bool))
          ctrlDlg = (bool)ParamsList[0];

        // save data in current edit panels
        if (!performStoreInCache(false))
        {
          cancel();
          return;
        }

        // check for changed data - end execute in case of no changed data
        if (!IXDARELDataSet.HasChanges()) // IMPORTANT !!!
        {
          endExecute();
          return;
        }

        // display standard yes/no/cancel save data dialog
        if (ctrlDlg)
        {
          DialogResult result = StandardMessageBox.Show(MainForm, Resources.SaveDataQuestion,
            Resources.SaveDataQuestionCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button1);
          // no - exit without saving
          if (result == DialogResult.No)
          {
            // Discards the pending edits so the next save does not pick them up again. The refresh
            // then reloads the panels from the reverted data.
            IXDARELDataSet.RejectChanges(); // IMPORTANT !!!
            IAction action = MainForm.RefreshAction;
            action.execute(false);
            endExecute();
            return;
          }
          // cancel operation
          if (result == DialogResult.Cancel)
          {
            cancel();
            return;
          }
        }

        // perform data set validations
        if (!performValidate(true))
        {
          cancel();
          return;
        }

        // check channel availability
        if (MainForm.Proxy == null)
        {
          StandardMessageBox.Show(MainForm, Resources.MissingCommunicationChannel, Resources.CommunicationChannel,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          cancel();
          return;
        }

        // save data to database
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          // AcceptChanges must follow a successful write. Otherwise HasChanges stays true and the
          // same rows would be written again on the next save.
          MainForm.Proxy.writeDataSet(IXDARELDataSet);
          Cursor.Current = Cursors.Arrow;
          IXDARELDataSet.AcceptChanges(); // IMPORTANT, DO NOT REMOVE!
        }
        catch (Exception ex)
        {
          Cursor.Current = Cursors.Arrow;
          EventLogger.writeEntry(ex);
          StandardMessageBox.Show(MainForm, Resources.CannotSaveData + Environment.NewLine +
            "(" + ex.Message + ")", Resources.CannotSaveDataCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
          // On a failed write the edits are rolled back, so the client data set does not keep
          // changes the service never stored.
          IXDARELDataSet.RejectChanges(); // IMPORTANT, DO NOT REMOVE!
          cancel();
          return;
        }

        // endExecute runs only when the write succeeded. Every failure path calls cancel instead,
        // and callers read that through IsCancelled.
        endExecute();
      }
      catch (Exception ex)
      {
        // An unexpected error here cancels the action, so it still gets a final state.
        EventLogger.writeEntry(ex);
        StandardMessageBox.Show(MainForm, Resources.CannotSaveData + Environment.NewLine +
          "(" + ex.Message + ")", Resources.CannotSaveDataCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        cancel();
      }
    }

    protected void showErrorMessage()
    {
      StandardMessageBox.Show(MainForm, Resources.CannotSaveDataValidationError, Resources.CannotSaveDataValidationCaption,
      MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
    }
  }  // class BaseSaveAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
