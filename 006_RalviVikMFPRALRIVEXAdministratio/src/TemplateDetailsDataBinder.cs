using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.GapiWrapper;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Loads one template row, found by GUID, into the details panel: its unique ID, store dialog,
    /// sample template, basket and target, and the mapping grid of the store dialog's fields to the
    /// sample template's elements. Writes the panel values back into the row.
    /// </summary>
    internal sealed class TemplateDetailsDataBinder : AbstractDataBinder
    {
        /// <summary>
        /// The same type serializes and deserializes SampleTemplateStructure, so the stored text
        /// and the key name list stay in step.
        /// </summary>
        private static readonly Type STRUCTURE_TYPE = typeof(List<KeyValueObject<Guid, string>>);

        #region Ctor

        /// <summary>
        ///  Constructs instance
        /// </summary>
        public TemplateDetailsDataBinder()
        {
            // The grid can neither add nor remove mapping rows; rows come only from
            // addMissingMappingRows.
            m_mappingView = new DataView();
            m_mappingView.AllowNew = false;
            m_mappingView.AllowDelete = false;
        }

        #endregion Ctor

        #region Public Methods

        /// <see cref="AbstractDataBinder.bindData"/>
        public override void bindData(Guid objectGuid)
        {
            base.bindData(objectGuid);

            // Handlers are attached before the row lookup, so they are attached even when no row
            // is found.
            attachHandlers();

            TemplateDataRow row = IXDARELDataSet.TemplateData[objectGuid];
            if (row == null)
            {
                return;
            }

            TemplateDetailsPanel.UniqueIDBox.Text = row.TemplateUniqueID;
            TemplateDetailsPanel.StoreDialogBox.Text = row.StoreDialogName;
            TemplateDetailsPanel.SampleTemplateBox.Text = row.SampleTemplateName;
            TemplateDetailsPanel.BasketBox.Text = row.BasketPath;
            TemplateDetailsPanel.BasketMainTargetRadio.Checked = row.IsMainStorage;
            TemplateDetailsPanel.BasketBackUpRadio.Checked = !row.IsMainStorage;

            // Missing rows are added before the view is bound, so they show in the grid.
            addMissingMappingRows(row);

            // the key name choices are the elements of the loaded sample template
            fillKeyNames(row);

            m_mappingView.Table = IXDARELDataSet.MappingData;
            // A Guid prints as hex digits and dashes only, so the quoted filter needs no escaping.
            m_mappingView.RowFilter = MappingDataTable.TEMPLATE_GUID + " = '" + objectGuid + "'";
            m_mappingView.Sort = MappingDataTable.FIELD_NAME;
            TemplateDetailsPanel.Grid.DataSource = m_mappingView;
        }


        /// <see cref="AbstractDataBinder.storeInCache"/>
        public override bool storeInCache(bool checkForRequired)
        {
            bool isValid = base.storeInCache(checkForRequired);
            if (!isValid)
            {
                showErrorMessage();
                return isValid;
            }

            // Without a bound object nothing is stored, and false is returned even after
            // validation passed.
            if (ObjectGuid == Guid.Empty)
            {
                return false;
            }

            TemplateDataRow row = IXDARELDataSet.TemplateData[ObjectGuid];
            if (row == null)
            {
                return false;
            }

            // a pending edit of the mapping grid goes into its mapping row
            endCurrentEdit(TemplateDetailsPanel.Grid);

            // Only these four values go back to the row; the store dialog box is filled on bind
            // but not read here.
            row.TemplateUniqueID = TemplateDetailsPanel.UniqueIDBox.Text;
            row.SampleTemplateName = TemplateDetailsPanel.SampleTemplateBox.Text;
            row.BasketPath = TemplateDetailsPanel.BasketBox.Text;
            // The backup radio is always the opposite, so reading the main target radio is enough.
            row.IsMainStorage = TemplateDetailsPanel.BasketMainTargetRadio.Checked;

            return isValid;
        }


        /// <see cref="AbstractDataBinder.unbindData"/>
        public override void unbindData()
        {
            base.unbindData();

            TemplateDetailsPanel.Grid.DataSource = null;
            TemplateDetailsPanel.KeyNameColumn.DataSource = null;

            TemplateDetailsPanel.UniqueIDBox.Clear();
            TemplateDetailsPanel.StoreDialogBox.Clear();
            TemplateDetailsPanel.SampleTemplateBox.Clear();
            TemplateDetailsPanel.BasketBox.Clear();
            TemplateDetailsPanel.BasketBackUpRadio.Checked = false;
            TemplateDetailsPanel.BasketMainTargetRadio.Checked = false;
        }

        #endregion Public Methods

        #region Private Methods

        /// <see cref="AbstractDataBinder.attachHandlers"/>
        protected override void attachHandlers()
        {
            base.attachHandlers();

            TemplateDetailsPanel.LoadSampleTemplateButton.Click += onLoadSampleTemplateButtonClick;
            TemplateDetailsPanel.Grid.DataError += onGridDataError;
        }


        /// <see cref="AbstractDataBinder.detachHandlers"/>
        protected override void detachHandlers()
        {
            base.detachHandlers();

            TemplateDetailsPanel.LoadSampleTemplateButton.Click -= onLoadSampleTemplateButtonClick;
            TemplateDetailsPanel.Grid.DataError -= onGridDataError;
        }


        /// <summary>
        /// Adds a mapping row for each field of the template's store dialog that has none yet.
        /// </summary>
        private void addMissingMappingRows(TemplateDataRow row)
        {
            // Without a wrapper no rows are added; existing mapping rows still show.
            if (GapiWrapper == null)
            {
                return;
            }

            List<StoreDialogField> fields = GapiWrapper.getStoreDialogFields(row.FileCabinetGuid, row.StoreDialogGuid);
            foreach (StoreDialogField field in fields)
            {
                // Existing rows are found by template GUID and internal field name, so a second
                // bind adds no duplicates and leaves their display names as they were.
                if (IXDARELDataSet.MappingData.getMappingDataRowByFieldAndTemplateGuid(row.Guid, field.InternalName) != null)
                {
                    continue;
                }

                MappingDataRow mappingRow = IXDARELDataSet.MappingData.newMappingRow();
                mappingRow.Guid = Guid.NewGuid();
                mappingRow.TemplateGuid = row.Guid;
                mappingRow.FieldInternalName = field.InternalName;
                mappingRow.FieldName = field.Text;
                mappingRow.FieldType = field.CastType.ToString();
                mappingRow.IsUsed = false;
                IXDARELDataSet.MappingData.addMappingRow(mappingRow);
            }
        }


        private void fillKeyNames(TemplateDataRow row)
        {
            List<KeyValueObject<Guid, string>> structure = getStructure(row);
            // The list is unbound while ValueMember and DisplayMember change. A null structure
            // binds an empty list, never null.
            TemplateDetailsPanel.KeyNameColumn.DataSource = null;
            // Key is the element GUID kept in ElementGuid; Value is the element name shown.
            TemplateDetailsPanel.KeyNameColumn.ValueMember = "Key";
            TemplateDetailsPanel.KeyNameColumn.DisplayMember = "Value";
            TemplateDetailsPanel.KeyNameColumn.DataSource = structure ?? new List<KeyValueObject<Guid, string>>();
        }


        private static List<KeyValueObject<Guid, string>> getStructure(TemplateDataRow row)
        {
            // Returns null when the stored text does not deserialize to this list type.
            return Serializer.Deserialize(row.SampleTemplateStructure, STRUCTURE_TYPE) as List<KeyValueObject<Guid, string>>;
        }


        /// <summary>
        /// Reads the sample XML named in the sample template box into the template row: its element
        /// names become the key name choices. Mappings to an element of the same name are kept.
        /// </summary>
        private void onLoadSampleTemplateButtonClick(object sender, EventArgs args)
        {
            TemplateDataRow row = IXDARELDataSet.TemplateData[ObjectGuid];
            if (row == null)
            {
                return;
            }

            // Clears an error left from an earlier load before trying again.
            ErrorProvider.SetError(TemplateDetailsPanel.SampleTemplateBox, string.Empty);

            List<KeyValueObject<Guid, string>> structure = null;
            try
            {
                XmlDocument sample = new XmlDocument();
                sample.Load(TemplateDetailsPanel.SampleTemplateBox.Text);
                structure = IXDARELDataSet.extractSampleTemplateStructure(sample);
            }
            catch (Exception e)
            {
                // Any failure, such as an unreadable path or invalid XML, is logged and leaves
                // structure null, shown below as a missing file.
                EventLogger.writeEntry(e);
            }

            if (structure == null)
            {
                ErrorProvider.SetError(TemplateDetailsPanel.SampleTemplateBox, Resources.FileMissing);
                return;
            }

            // A pending grid edit is committed before the mapping rows are remapped.
            endCurrentEdit(TemplateDetailsPanel.Grid);

            List<KeyValueObject<Guid, string>> oldStructure = getStructure(row);
            MappingDataRow[] mappingRows = IXDARELDataSet.MappingData.getMappingDataRowsByTemplateGuid(row.Guid);
            if (mappingRows != null)
            {
                foreach (MappingDataRow mappingRow in mappingRows)
                {
                    // A mapping follows its element by name. An element whose GUID changed but
                    // whose name stayed keeps its mapping under the new GUID; with duplicate
                    // names, Find takes the first.
                    KeyValueObject<Guid, string> oldElement = oldStructure == null ? null :
                        oldStructure.Find(element => element.Key == mappingRow.ElementGuid);
                    KeyValueObject<Guid, string> newElement = oldElement == null ? null :
                        structure.Find(element => element.Value == oldElement.Value);
                    // A mapping with no element of the same name gets Guid.Empty, which the grid
                    // shows as empty.
                    mappingRow.ElementGuid = newElement == null ? Guid.Empty : newElement.Key;
                }
            }

            // Name and structure are written only after a successful load.
            row.SampleTemplateName = TemplateDetailsPanel.SampleTemplateBox.Text;
            row.SampleTemplateStructure = Serializer.Serialize(structure, STRUCTURE_TYPE);

            fillKeyNames(row);
            TemplateDetailsPanel.Grid.Refresh();
        }


        /// <summary>
        /// A key that is no element of the loaded sample template shows as empty instead of an error
        /// dialog.
        /// </summary>
        private void onGridDataError(object sender, DataGridViewDataErrorEventArgs args)
        {
            // Every data error of the grid is silenced this way, not only unknown keys.
            args.ThrowException = false;
        }

        #endregion Private Methods

        #region Properties

        /// <summary Helper Wrapping data-bound Panel>
        private TemplateDetailsPanel TemplateDetailsPanel
        {
            get
            {
                return Panel as TemplateDetailsPanel;
            }
        }

        #endregion Properties

        #region Private Members

        private DataView m_mappingView;

        #endregion Private Members
    }
}
