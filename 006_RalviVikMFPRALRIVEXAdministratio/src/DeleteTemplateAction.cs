using System;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
  /// <summary>
  /// Marks the template loaded in the details panel, with its field mappings, as deleted in the data
  /// set. It reaches the service only on a later save.
  /// </summary>
  internal sealed class DeleteTemplateAction : AbstractBaseAction
  {
    public DeleteTemplateAction(MainForm mainForm)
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

        // Deleting is possible only while a template record is loaded.
        if (MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.ObjectGuid == System.Guid.Empty)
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
        Guid templateGuid = MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.ObjectGuid;
        TemplateDataRow row = IXDARELDataSet.TemplateData[templateGuid];

        // ask before deleting
        DialogResult result = StandardMessageBox.Show(null, Resources.DeleteTemplateQuestion,
          Resources.DeleteTemplateCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

        // deletion canceled
        if (result != DialogResult.Yes)
        {
          cancel();
          return;
        }

        MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.unbindData();

        // the field mappings belong to the template
        MappingDataRow[] mappingRows = IXDARELDataSet.MappingData.getMappingDataRowsByTemplateGuid(templateGuid);
        if (mappingRows != null)
        {
          foreach (MappingDataRow mappingRow in mappingRows)
          {
            mappingRow.Delete();
          }
        }

        row.Delete(); // just a row status change

        endExecute();
      }
      catch (Exception ex)
      {
        EventLogger.writeEntry(ex);
        StandardMessageBox.Show(null, Resources.DeleteTemplateErrorMessage + Environment.NewLine +
          "(" + ex.Message + ")", Resources.DeleteTemplateCaption,
          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      }
    }  // onActionStart
  }  // class DeleteTemplateAction
}  // namespace RalviVik.MFP.RALRIVEX.Administration
