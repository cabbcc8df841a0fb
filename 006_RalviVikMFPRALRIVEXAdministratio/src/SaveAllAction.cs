/*
 * Supplies the store and validate steps that BaseSaveAction runs when saving the whole editor.
 * Storing copies values from each created panel (folder details, settings, template details) into
 * the shared dataset. Validating checks the same panels, runs a live folder-access check for an
 * active folder, switches to the tab of a failing panel and shows one summary error. A panel is
 * skipped when its tab page or panel has not been created, and a details panel is also skipped
 * when no object is loaded.
 */
using System;
using System.Windows.Forms;

using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
  internal sealed class SaveAllAction : BaseSaveAction
  {
    public SaveAllAction(MainForm mainForm)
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

    /// <summary>
    /// Because &amp;= on bool always evaluates its right side, every present panel is stored even
    /// after an earlier one fails, and the result is true only if all succeed. BaseSaveAction calls
    /// this with false before checking for changes.
    /// </summary>
    protected override bool performStoreInCache(bool checkParameters)
    {
      // all data stored ?
      bool ok = true;

      // folder details panel
      if (MainForm.MainTabControl.FoldersTabPage != null) // tab page created ?
      {
        if ((MainForm.MainTabControl.FoldersMainPanel != null) && // panel created ?
          (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel != null))
        {
          // A Guid.Empty ObjectGuid means nothing is loaded in the details panel, so there is
          // nothing to store.
          if (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid != System.Guid.Empty) // data loaded ?
            ok &= MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.storeInCache(checkParameters);
        }
      }

      // settings panel
      if (MainForm.MainTabControl.SettingsTabPage != null) // tab page created ?
      {
        if (MainForm.MainTabControl.SettingsPanel != null) // panel created ?
        {
          // The settings panel is always stored with true, whatever checkParameters holds.
          ok &= MainForm.MainTabControl.SettingsPanel.storeInCache(true);
        }
      }

      // template details panel
      if (MainForm.MainTabControl.TemplatesTabPage != null) // tab page created ?
      {
        if ((MainForm.MainTabControl.TemplatesMainPanel != null) && // panel created ?
          (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel != null))
        {
          if (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.ObjectGuid != System.Guid.Empty) // data loaded ?
            ok &= MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.storeInCache(checkParameters);
        }
      }

      return ok;
    }  // performStoreInCache

    /// <summary>
    /// ok collects the overall result. dbok stays true unless the access step has already shown its
    /// own dialog, and in that case the generic validation message is suppressed.
    /// </summary>
    protected override bool performValidate(bool checkParameters)
    {
      // all data valid ?
      bool ok = true;
      bool dbok = true;

      if (MainForm.MainTabControl.FoldersTabPage != null) // tab page created ?
      {
        if ((MainForm.MainTabControl.FoldersMainPanel != null) && // panel created ?
          (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel != null))
        {
          if (MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.ObjectGuid != System.Guid.Empty) // data loaded ?
          {
            bool ok2 = MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.validate(checkParameters);
            // check folder accessibility on save
            if (ok2 && MainForm.MainTabControl.FoldersMainPanel.FolderDetailsPanel.IsActiveCheck.Checked)
            {
              // The access check runs only when the folder panel validated and its active box is
              // checked, on a temporary dataset filled from the panel.
              IXDARELDataSet temp = null;
              try
              {
                temp = new IXDARELDataSet();
                prepareDataSetForAccessCheck(temp);
                if (MainForm.Proxy == null)
                {
                  StandardMessageBox.Show(MainForm, Resources.MissingCommunicationChannel, Resources.CommunicationChannel,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                  dbok = false;
                  ok2 = false;
                }
                else
                {
                  Cursor.Current = Cursors.WaitCursor;
                  // An unreachable folder shows up as an exception from this call and is handled
                  // in the catch below.
                  MainForm.Proxy.checkFolderAccess(temp);
                }
              }
              catch (Exception ex)
              {
                ok2 = false;
                Cursor.Current = Cursors.Arrow;
                StandardMessageBox.Show(MainForm, Resources.FolderInaccessibleOnSaveMessage + Environment.NewLine + ex.Message,
                Resources.AccessOnSaveCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                dbok = false;
              }
              finally
              {
                Cursor.Current = Cursors.Arrow;
                // free temporary dataset resources
                if (temp != null)
                {
                  temp.Clear();
                  temp.Dispose();
                  temp = null;
                }
              }
            }
            // select folders tab if validation error 
            if (!ok2 && (MainForm.MainTabControl.SelectedTab != MainForm.MainTabControl.FoldersTabPage))
              MainForm.MainTabControl.SelectedTab = MainForm.MainTabControl.FoldersTabPage;
            // Each failing panel selects its own tab, in the order folders, settings, templates,
            // so the last failure wins. For example, if the folder and template panels both fail,
            // the templates tab ends up selected.
            ok &= ok2;
          }
        }
      }

      if (MainForm.MainTabControl.SettingsTabPage != null) // tab page created ?
      {
        if (MainForm.MainTabControl.SettingsPanel != null) // panel created ?
        {
          bool ok2 = MainForm.MainTabControl.SettingsPanel.validate(checkParameters);
          // select settings tab if validation error 
          if (!ok2 && (MainForm.MainTabControl.SelectedTab != MainForm.MainTabControl.SettingsTabPage))
            MainForm.MainTabControl.SelectedTab = MainForm.MainTabControl.SettingsTabPage;
          ok &= ok2;
        }
      }

      if (MainForm.MainTabControl.TemplatesTabPage != null) // tab page created ?
      {
        if ((MainForm.MainTabControl.TemplatesMainPanel != null) && // panel created ?
          (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel != null))
        {
          if (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.ObjectGuid != System.Guid.Empty) // data loaded ?
          {
            bool ok2 = MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.validate(checkParameters);
            // select templates tab if validation error 
            if (!ok2 && (MainForm.MainTabControl.SelectedTab != MainForm.MainTabControl.TemplatesTabPage))
              MainForm.MainTabControl.SelectedTab = MainForm.MainTabControl.TemplatesTabPage;
            ok &= ok2;
          }
        }
      }

      // display error message
      if (!ok)
      {
        // If the access check throws, ok2, ok and dbok all become false, so only its specific
        // dialog appears. A settings failure alone leaves dbok true, so the generic message is
        // shown through showErrorMessage.
        if (dbok)
          showErrorMessage();
      }

      return ok;
    }  // performValidate
  }  // class SaveAllAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
