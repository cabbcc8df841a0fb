using System;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    /// <summary>
	/// This class represents a typed row into the TemplateTable.
	/// </summary>
	[Serializable()]
	public class TemplateDataRow : GuidPkDataRow
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="rb">the data row builder</param>
		public TemplateDataRow(DataRowBuilder rb) : base(rb)
		{
        }

        /// <summary>
        /// Returns the TemplateUniqueID
        /// </summary>
        public string TemplateUniqueID
        {
            get
            {
                // Column names are literal strings here, so they must match the TemplateTable
                // schema exactly.
                return getString("TemplateUniqueID");
            }
            set
            {
                setNewString("TemplateUniqueID", value);
            }
        }

        /// <summary>
        /// Returns the SampleTemplateName
        /// </summary>
        public string SampleTemplateName
        {
            get
            {
                return getString("SampleTemplateName");
            }
            set
            {
                setNewString("SampleTemplateName", value);
            } 
        }

        /// <summary>
        /// Returns the SampleTemplateStructure
        /// </summary>
        public string SampleTemplateStructure
        {
            get
            {
                return getString("SampleTemplateStructure");
            }
            set
            {
                // Trimmed and stored as DBNull when blank, so an empty structure reads back as an
                // empty string.
                setNewString("SampleTemplateStructure", value);
            }
        }

        /// <summary>
        /// Returns the basket path to be stored in the DW
        /// </summary>
        public string BasketPath
        {
            get
            {
                return getString("BasketPath");
            }
            set
            {
                setNewString("BasketPath", value);
            }
        }

        /// <summary>
        /// Returns the filecabinet ID to be storred in 
        /// </summary>
        public Guid FileCabinetGuid
        {
            get
            {
                // Guid.Empty means no file cabinet has been set.
                return getGuid("FileCabinetGuid");
            }
            set
            {
                setNewGuid("FileCabinetGuid", value);
            }
        }

        /// <summary>
        /// Returns the store dialog ID
        /// </summary>
        public Guid StoreDialogGuid
        {
            get
            {
                return getGuid("StoreDialogGuid");
            }
            set
            {
                setNewGuid("StoreDialogGuid", value);
            }
        }

        /// <summary>
        /// Returns the dialog name
        /// </summary>
        public string StoreDialogName
        {
            get
            {
                return getString("StoreDialogName");
            }
            set
            {
                setNewString("StoreDialogName", value);
            }
        }

        /// <summary>
        /// Returns the IsMainStorage
        /// </summary>
        public bool IsMainStorage
        {
            get
            {
                // A null value reads as false, so a template counts as main storage only when the
                // flag is explicitly true.
                return getBoolean("IsMainStorage");
            }
            set
            {
                setNewValue("IsMainStorage", value);
            }
        }
	}
}
