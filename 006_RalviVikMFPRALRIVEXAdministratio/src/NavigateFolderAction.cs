/*
 * Loads the folder selected in the folder grid into the folder details panel. Before switching, it
 * runs the main form's save-all action and stops if that action was cancelled, so pending edits
 * are handled before the panel is rebound. Any exception is logged and cancels the action.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;


namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class NavigateFolderAction : AbstractBaseAction
  {
    public NavigateFolderAction(MainForm mainForm)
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
        // A single true argument is what BaseSaveAction reads from ParamsList as the switch for
        // its yes/no/cancel save question.
        action.execute(true);
        if (action.IsCancelled)
        {
          cancel();
          return;
        }
        // get selected grid row
        FolderDataRow row = getSelectedFolderRow();
        // nothing selected !
        if (row == null)
        {
          cancel();
          return;
        }
        MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.unbindData();
        MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.bindData(row.Guid);

        endExecute();
      }
      catch(Exception ex)
      {
        EventLogger.writeEntry(ex);
        cancel();
      }
    }  // onActionStart

    /// <summary>
    /// Returns the data row behind the first selected grid row. It returns null when there is no
    /// grid, no selection, a negative row index, or a bound item that is not a DataRowView of a
    /// FolderDataRow.
    /// </summary>
    private FolderDataRow getSelectedFolderRow()
    {
      if ((MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.Grid == null) ||
        (MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.Grid.SelectedRows == null) ||
        (MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.Grid.SelectedRows.Count < 1))
        return null;
      if (MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.Grid.SelectedRows[0].Index < 0)
        return null;

      DataGridViewRow grow = MainForm.MainTabControl.FoldersMainPanel.FolderGridPanel.Grid.SelectedRows[0];
      if (grow == null)
        return null;
      FolderDataRow row;
      try
      {
        // If DataBoundItem is not a DataRowView, the as gives null and .Row throws, and the catch
        // turns that into null.
        row = ((grow.DataBoundItem as System.Data.DataRowView).Row) as FolderDataRow;
      }
      catch
      {
        return null;
      }

      return row;
    }  // getSelectedFolderRow
  }  // class NavigateFolderAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
