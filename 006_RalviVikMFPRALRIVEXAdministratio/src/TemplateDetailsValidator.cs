/*
 * Validates the template editor. Four text fields are required, and the unique ID must not belong
 * to another TemplateData row. For a template that already has a row, every used mapping row must
 * also have a key element chosen. Errors go to the base ErrorProvider, and the result is true only
 * when none were set.
 */
using System;
using RalviVik.MFP.RALRIVEX.Common.Data;
using System.Windows.Forms;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Validator for templates data entry fields.
   /// </summary>
   internal sealed class TemplateDetailsValidator : AbstractValidator
   {
      #region construction
      public TemplateDetailsValidator()
      {
      }
      #endregion
      #region public functions
      public override bool validate(bool checkForRequired)
      {
         return base.validate(checkForRequired);
      }
      #endregion
      #region private Methods

      protected override bool checkControlsData(bool checkForRequired)
      {
         clearErrors();

         this.checkForRequired(TemplateDetailsPanel.UniqueIDBox);
         this.checkForRequired(TemplateDetailsPanel.StoreDialogBox);
         this.checkForRequired(TemplateDetailsPanel.SampleTemplateBox);
         this.checkForRequired(TemplateDetailsPanel.BasketBox);


         // Doubling single quotes keeps the ID a literal in the Select filter; for example, a'b
         // becomes 'a''b'.
         DataRow[] foundRows = IXDARELDataSet.TemplateData.Select("TemplateUniqueID='" +
                                                                    TemplateDetailsPanel.UniqueIDBox.Text.Replace("'", "''") + "'");
         TemplateDataRow templateDataRow = getTemplateDataRow();
         // A new template with no ObjectGuid skips the mapping checks; only the required-field
         // and uniqueness errors count.
         if (templateDataRow == null)
         {
            if (foundRows != null && foundRows.Length > 0)
            {
               ErrorProvider.SetError(TemplateDetailsPanel.UniqueIDBox, Resources.NotUniqueTemplateID);
            }
            return !HasErrors;
         }
         // An existing template's own row matches its ID, so only a different row object sharing
         // the ID counts as a duplicate.
         if (foundRows != null && Array.Exists(foundRows, foundRow => foundRow != templateDataRow))
         {
            ErrorProvider.SetError(TemplateDetailsPanel.UniqueIDBox, Resources.NotUniqueTemplateID);
         }
         // Mapping rows are looked up by the template's ObjectGuid, the same key used to find its
         // TemplateDataRow.
         MappingDataRow[] mappingDataRows = IXDARELDataSet.MappingData.getMappingDataRowsByTemplateGuid(TemplateDetailsPanel.ObjectGuid);
         if (mappingDataRows != null && mappingDataRows.Length > 0)
         {
            foreach (MappingDataRow mappingDataRow in mappingDataRows)
            {
               if (mappingDataRow.IsUsed && mappingDataRow.ElementGuid == Guid.Empty)
               {
                  // One error on the grid is enough, so the loop stops at the first used row
                  // without a key.
                  ErrorProvider.SetError(TemplateDetailsPanel.Grid, Resources.SelectedFieldsNotSet);
                  break;
               }
            }
         }
         return !HasErrors;
      }

      private TemplateDataRow getTemplateDataRow()
      {
         // Guid.Empty marks a template that has no stored row yet.
         if (TemplateDetailsPanel.ObjectGuid == Guid.Empty)
         {
            return null;
         }
         TemplateDataRow templateDataRow = IXDARELDataSet.TemplateData[TemplateDetailsPanel.ObjectGuid];
         return templateDataRow;
      }
      #endregion
      #region private properties
      private TemplateDetailsPanel TemplateDetailsPanel
      {
         get
         {
            return Panel as TemplateDetailsPanel;
         }
      }
      #endregion
   }
}
