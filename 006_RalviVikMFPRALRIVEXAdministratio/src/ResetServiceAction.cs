/*
 * Asks the service behind the main form's proxy to reset, normally after a yes/no confirmation. A
 * single bool parameter can turn the confirmation off. A missing proxy, a No answer or a failing
 * reset cancels the action, while a successful reset shows a confirmation message and ends with
 * endExecute.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;

namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class ResetServiceAction : AbstractBaseAction
  {
    public ResetServiceAction(MainForm mainForm)
      : base(mainForm)
    {
      Enabled = true;
    }

    public override bool QueryState
    {
      get
      {
        if (!base.QueryState)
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

        // check call parameters - display control dialog or not
        bool ctrlDlg = true;
        // Unlike in BaseSaveAction, the dialog is shown by default. Only an explicit single false
        // parameter skips it, and any other parameter list, including null or two values, keeps
        // it.
        if ((ParamsList != null) && (ParamsList.Length == 1) && (ParamsList[0] is bool))
          ctrlDlg = (bool)ParamsList[0];

        // display yes/no reset confirmation dialog
        if (ctrlDlg)
        {
          DialogResult result = StandardMessageBox.Show(MainForm, Resources.ServiceResetConfirmation,
            Resources.ServiceResetCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          // With YesNo buttons, only No cancels and Yes continues.
          if (result == DialogResult.No)
          {
            cancel();
            return;
          }
        }

        // check channel availability
        if (MainForm.Proxy == null)
        {
          StandardMessageBox.Show(MainForm, Resources.MissingCommunicationChannel, Resources.CommunicationChannel,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          cancel();
          return;
        }

        // reset service
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          MainForm.Proxy.resetService();
          // The cursor is reset before the success message so that dialog is not shown under a
          // wait cursor. The finally block resets it again on the error path.
          Cursor.Current = Cursors.Default;
          // display message dialog - all ok
          StandardMessageBox.Show(MainForm, Resources.ServiceResetOK, Resources.ServiceResetCaption,
            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        catch (Exception ex)
        {
          EventLogger.writeEntry(ex);
          // display message dialog - error
          StandardMessageBox.Show(MainForm, Resources.ServiceResetProblem + Environment.NewLine + ex.Message,
            Resources.ServiceResetCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
          // A failed reset is logged, shown with the exception text, and cancels the action.
          cancel();
          return;
        }
        finally
        {
          Cursor.Current = Cursors.Default;
        }

        endExecute();
      }
      catch (Exception ex)
      {
        // Exceptions outside the reset call, such as from the base start or the dialogs, are
        // logged and reported with a generic message.
        EventLogger.writeEntry(ex);
        StandardMessageBox.Show(MainForm, Resources.CannotLoadDataMessage,
          Resources.LoadDataErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      }
    }  // onActionStart
  }  // class ResetServiceAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
