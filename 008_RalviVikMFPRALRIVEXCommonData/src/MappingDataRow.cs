using System;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    /// <summary>
	/// This class represents a typed row into the MappingTable.
	/// </summary>
	[Serializable()]
    public class MappingDataRow : GuidPkDataRow
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rb">the data row builder</param>
        public MappingDataRow(DataRowBuilder rb) : base(rb)
        {
        }

        /// <summary>
		/// Returns the templateGuid
		/// </summary>
        public Guid TemplateGuid
		{
			get
			{
				return base.getGuid(MappingDataTable.TEMPLATE_GUID);
			}
			set
			{
				base.setNewGuid(MappingDataTable.TEMPLATE_GUID, value);
			}
		}

        /// <summary>
        /// Returns the IsItem
        /// </summary>
        public bool IsItem     
        {
            get
            {
                // A null IsItem reads as false.
                return base.getBoolean(MappingDataTable.IS_ITEM);
            }
            set
            {
                // The boxed bool is always written unless it equals the current value. False is
                // stored as false, not as DBNull.
                base.setNewValue(MappingDataTable.IS_ITEM, value);
            } 
        }

        /// <summary>
        /// Returns the IsUsed
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return base.getBoolean(MappingDataTable.IS_USED);
            }
            set
            {
                base.setNewValue(MappingDataTable.IS_USED, value);
            }
        }

        /// <summary>
        /// Returns the ElementGuid
        /// </summary>
        public Guid ElementGuid
        {
            get
            {
                // Guid.Empty means no element has been assigned.
                return base.getGuid(MappingDataTable.ELEMENT_GUID);
            }
            set
            {
                base.setNewGuid(MappingDataTable.ELEMENT_GUID, value);
            }
        }

        /// <summary>
        /// Returns the FieldName
        /// </summary>
        public string FieldName
        {
            get
            {
                return base.getString(MappingDataTable.FIELD_NAME);
            }
            set
            {
                // Trimmed on write, and blank input is stored as DBNull.
                base.setNewString(MappingDataTable.FIELD_NAME, value);
            }
        }

        /// <summary>
        /// Returns the FieldType
        /// </summary>
        public string FieldType
        {
            get
            {
                return base.getString(MappingDataTable.FIELD_TYPE);
            }
            set
            {
                base.setNewString(MappingDataTable.FIELD_TYPE, value);
            }
        }

        /// <summary>
        /// Returns the Internal Field Name
        /// </summary>
        public string FieldInternalName
        {
            get
            {
                // FieldInternalName is the value matched by
                // getMappingDataRowByFieldAndTemplateGuid. Because setNewString trims it, lookups
                // with untrimmed names will not match.
                return base.getString(MappingDataTable.FIELD_INTERNAL_NAME);
            }
            set
            {
                base.setNewString(MappingDataTable.FIELD_INTERNAL_NAME, value);
            }
        }
	}
}
