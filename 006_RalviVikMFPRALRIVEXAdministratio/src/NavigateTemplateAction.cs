/*
 * Loads the template selected in the template grid into the template details panel. It first runs
 * the main form's save-all action and stops if that action was cancelled. It then resolves the
 * selected grid row to a TemplateDataRow and rebinds the details panel to its Guid under a wait
 * cursor. Failures are logged and cancel the action.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;


namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class NavigateTemplateAction : AbstractBaseAction
  {
    public NavigateTemplateAction(MainForm mainForm)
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

        // store and save all data
        IAction action = MainForm.SaveAllAction;
        // A single true argument is what BaseSaveAction reads as the switch for asking whether to
        // save. Cancelling that question, or a failed save, leaves the current template bound.
        action.execute(true);
        if (action.IsCancelled)
        {
          cancel();
          return;
        }
        // get selected grid row
        TemplateDataRow row = getSelectedTemplateRow();
        // nothing selected !
        if (row == null)
        {
          cancel();
          return;
        }

        // bind data from row
        Cursor.Current = Cursors.WaitCursor;
        MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.unbindData();
        MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.bindData(row.Guid);

        endExecute();
      }
      catch (Exception ex)
      {
        EventLogger.writeEntry(ex);
        cancel();
        return;
      }
      finally
      {
        // Runs on every exit from the try, including the early returns made before the wait cursor
        // was set, so the arrow cursor is restored each time.
        Cursor.Current = Cursors.Arrow;
      }
    }  // onActionStart

    /// <summary>
    /// Only the first selected row is used, and null means nothing usable is selected.
    /// </summary>
    private TemplateDataRow getSelectedTemplateRow()
    {
      if ((MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.Grid == null) ||
        (MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.Grid.SelectedRows == null) ||
        (MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.Grid.SelectedRows.Count < 1))
        return null;
      if (MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.Grid.SelectedRows[0].Index < 0)
        return null;

      DataGridViewRow grow = MainForm.MainTabControl.TemplatesMainPanel.TemplateGridPanel.Grid.SelectedRows[0];
      if (grow == null)
        return null;
      TemplateDataRow row;
      try
      {
        // A bound item that is not a DataRowView makes .Row throw, which the catch maps to null. A
        // row of another type yields null from the as.
        row = ((grow.DataBoundItem as System.Data.DataRowView).Row) as TemplateDataRow;
      }
      catch
      {
        return null;
      }

      return row;
    }  // getSelectedTemplateRow
  }  // class NavigateTemplateAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
