/*
 * Defines the dataset that groups the template, mapping, folder and setting tables, and keeps a
 * typed field for each so callers can reach them directly. The constructor creates the tables and
 * adds them. Clone re-reads the fields by table name so that a copy exposes its own tables.
 * extractSampleTemplateStructure turns a sample XML document into a list of names, each paired
 * with a freshly generated Guid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    /// <summary>
    /// This class represents the DW MFP dataset.
    /// </summary>
    public sealed class IXDARELDataSet : TypedDataSet
    {
        /// <summary>
        /// Name of DW MFP dataset
        /// </summary>
        private const string DW_MFP_DATA_SET = "IXDARELDataSet";

        private TemplateDataTable m_templateTable;
        private MappingDataTable m_mappingTable;
        private FolderDataTable m_folderTable;
        private SettingDataTable m_settingTable;
        

        /// <summary>
        /// Constructor
        /// </summary>
        public IXDARELDataSet()
        {
            initClass();
        }

        /// <summary>
        /// base.Clone rebuilds the copy's tables, so the field references set up by the copy's
        /// constructor cannot be relied on. initVars points them at the tables the copy actually
        /// holds.
        /// </summary>
        public override DataSet Clone()
        {
            IXDARELDataSet dataSet = (IXDARELDataSet)base.Clone();
            dataSet.initVars();
            return dataSet;
        }

        public TemplateDataTable TemplateData
        {
            get
            {
                return m_templateTable;
            }
        }

        public MappingDataTable MappingData
        {
            get
            {
                return m_mappingTable;
            }
        }

        public FolderDataTable FolderData
        {
            get
            {
                return m_folderTable;
            }
        }

        public SettingDataTable SettingData
        {
            get
            {
                return m_settingTable;
            }
        }

        /// <summary>
        /// Returns null unless the document has exactly one mfp_senddata element. Otherwise it
        /// lists that element's attribute names first, then the name of each item element that
        /// carries both a name and a value attribute; the value text itself is not used. For
        /// example, &lt;mfp_senddata numfile="2"&gt;&lt;item name="A" value="x"/&gt;&lt;item
        /// name="B"/&gt;&lt;/mfp_senddata&gt; gives numfile, A. Guids are new on every call, and
        /// duplicate names are kept.
        /// </summary>
        public List<KeyValueObject <Guid, string>> extractSampleTemplateStructure(XmlDocument xmlDocument)
        {
            List<KeyValueObject<Guid, string>> sampleTemplateStructure = new List<KeyValueObject<Guid, string>>();

            XmlNodeList rootElement = xmlDocument.GetElementsByTagName(Configuration.XML_HEADER);

            if (rootElement == null || rootElement.Count != 1)
            {
                return null;
            }

            XmlNode rootNode = rootElement[0];

            foreach (XmlAttribute xa in rootNode.Attributes)
            {
                KeyValueObject <Guid, string> keyValueObject = new KeyValueObject <Guid, string>(
                    System.Guid.NewGuid(), xa.Name);
                sampleTemplateStructure.Add(keyValueObject);
            }

            // Searches the whole document for item elements, not only the children of the root
            // found above.
            XmlNodeList childNodes = xmlDocument.GetElementsByTagName(Configuration.XML_ELEMENT);

            if (childNodes != null && childNodes.Count > 0)
            {
                foreach (XmlNode childNode in childNodes)
                {
                    XmlAttribute attribName = childNode.Attributes[Configuration.XML_NAME_ATTRIBUTE];
                    if (attribName != null)
                    {
                        XmlAttribute attribValue = childNode.Attributes[Configuration.XML_VALUE_ATTRIBUTE];
                        if (attribValue != null)
                        {
                            KeyValueObject<Guid, string> keyValueObject = new KeyValueObject<Guid, string>(System.Guid.NewGuid(), attribName.Value);
                            
                            sampleTemplateStructure.Add(keyValueObject);
                        }
                    }
                }
            }

            return sampleTemplateStructure;
        }

        /// <summary>
        /// Init this instance
        /// </summary>
        private void initClass()
        {
            // fill in basic indo
            this.DataSetName = DW_MFP_DATA_SET;
            this.Prefix = string.Empty;
            this.CaseSensitive = false;
            this.EnforceConstraints = true;

            // create the data tables
            m_templateTable = new TemplateDataTable();
            m_mappingTable = new MappingDataTable();
            m_folderTable = new FolderDataTable();
            m_settingTable = new SettingDataTable();

            // add the typed tables to tha dataset
            this.Tables.Add(m_templateTable);
            this.Tables.Add(m_mappingTable);
            this.Tables.Add(m_folderTable);
            this.Tables.Add(m_settingTable);
        }

        /// <summary>
        /// Init the instance variables
        /// </summary>
        private void initVars()
        {
            // These lookups go by name, so the strings must match the names the table classes give
            // themselves. If a name does not match, the field becomes null.
            m_templateTable = (TemplateDataTable)this.Tables["TemplateTable"];
            m_mappingTable = (MappingDataTable)this.Tables[MappingDataTable.MAPPING_TABLE];
            m_folderTable = (FolderDataTable)this.Tables["FolderTable"];
            m_settingTable = (SettingDataTable)this.Tables["SettingTable"];
        }
    }
}
