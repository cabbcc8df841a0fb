using System;
using System.Data;
using System.Runtime.Serialization;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	/// <summary>
	/// This class represents the mapping table.
	/// </summary>
	[Serializable()]
    public class MappingDataTable : GuidPkDataTable
    {
        #region db databse column name constants
        
        /// <summary>
        /// The db name of the mapping data table.
        /// </summary>
        public const string MAPPING_TABLE = "MappingTable";

        /// <summary>
        /// The column corresponding to the template's Guid.
        /// </summary>
        public const string TEMPLATE_GUID = "TemplateGuid";

        /// <summary>
        /// The column corresponding to the internal (API) field name.
        /// </summary>
        public const string FIELD_INTERNAL_NAME = "FieldInternalName";

        /// <summary>
        /// The column corresponding to the attribute.
        /// </summary>
        public const string IS_ITEM = "IsItem";

        /// <summary>
        /// The column corresponding to the DW Element guid.
        /// </summary>
        public const string ELEMENT_GUID = "ElementGuid";

        /// <summary>
        /// The column corresponding to the readable field name.
        /// </summary>
        public const string FIELD_NAME = "FieldName";

        /// <summary>
        /// The column corresponding to the field type.
        /// </summary>
        public const string FIELD_TYPE = "FieldType";

        /// <summary>
        /// The column corresponding to the is used fleg in scan profile page element.
        /// </summary>
        public const string IS_USED = "IsUsed";

        #endregion

        /// <summary>
		/// Constructor.
		/// </summary>
        public MappingDataTable() : base(MAPPING_TABLE)
		{
			// Builds the columns, including the GUID key from the base class, before any rows can
			// be created.
			initClass();
		}

		/// <summary>
		/// Constructor.
        /// </summary>
        /// <param name="info">the serialization info</param>
        /// <param name="context">the streaming context</param>
		public MappingDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
            initColumns();
		}

		/// <summary>
		/// Adds a datarow to this table.
		/// </summary>
        /// <param name="row">the row to add</param>
        public void addMappingRow(MappingDataRow row)
		{
			this.Rows.Add(row);
		}

		/// <summary>
		/// Gets a new typed mapping row.
		/// </summary>
        public MappingDataRow newMappingRow()
		{
            return (MappingDataRow)this.NewRow();
		}

		/// <summary>
		/// Gets the row with the specified Guid.
		/// </summary>
		/// <param name="guid">the Guid</param>
        public MappingDataRow this[Guid guid]
		{
			get
			{
				return this.Rows.Find(guid) as MappingDataRow;
			}
		}

		/// <summary>
		/// Gets the row with the specified index.
		/// </summary>
		/// <param name="index">the index</param>
        public MappingDataRow this[int index]
		{
			get
			{
                return (MappingDataRow)this.Rows[index];
			}
		}

        /// <summary>
        /// Gets all assciatied DW Field Mappings of the specified Template (using Guid).
        /// </summary>
        /// <param name="templateGuid">the template Guid</param>
        public MappingDataRow[] getMappingDataRowsByTemplateGuid(Guid templateGuid)
        {
            if (templateGuid == Guid.Empty)
                return null;

            // The Guid is formatted with dashes inside quotes, which Select compares against the
            // Guid column.
            DataRow[] rows = this.Select("TemplateGuid ='" + templateGuid + "'");

            if (rows != null && rows.Length > 0)
            {
                return rows as MappingDataRow[];
            }

            return null;
        }

        /// <summary>
        /// Gets all assciatied DW Field Mappings of the specified Template (using Guid and flag is used).
        /// </summary>
        /// <param name="templateGuid">the template Guid</param>
        /// <param name="used">the is used flag</param>
        public MappingDataRow[] getMappingDataRowsByTemplateGuid(Guid templateGuid, bool used)
        {
            if (templateGuid == Guid.Empty)
                return null;

            // bool.ToString gives "True" or "False", which Select parses as boolean literals.
            DataRow[] rows = this.Select("TemplateGuid ='" + templateGuid + 
                                         "' AND IsUsed=" + used.ToString());

            if (rows != null && rows.Length > 0)
            {
                return rows as MappingDataRow[];
            }

            return null;
        }

        /// <summary>
        /// Gets the DW Field Mapping of the specified Template (using Guid and field internal name).
        /// </summary>
        /// <param name="templateGuid">the template Guid</param>
        /// <param name="internalName">the field internal name</param>
        public MappingDataRow getMappingDataRowByFieldAndTemplateGuid(Guid templateGuid, string internalName)
        {
            // Null or empty input returns null without querying.
            if (templateGuid == Guid.Empty || internalName == null || internalName == string.Empty)
                return null;

            DataRow[] rows = this.Select("TemplateGuid ='" + templateGuid + 
                                         "' AND FieldInternalName ='" + internalName.Replace("'", "''") +
                                         "'");

            if (rows != null && rows.Length > 0)
            {
                // When several rows match, only the first one in Select order is returned.
                return rows[0] as MappingDataRow;
            }

            return null;
        }

		/// <summary>
		/// Factory method to create instnaces of the concreate typed
		/// mapping data table (not the rows).
		/// </summary>
		/// <returns>concreate instance of MappingDataTable</returns>
		protected override DataTable CreateInstance()
		{
			// Called by Clone and serialization to create the typed table, so the copies keep this
			// class.
			return new MappingDataTable();
		}

		/// <summary>
		/// Factory method to create instnaces of the concreate typed
		/// data row (not the table).
		/// </summary>
		/// <returns>concreate instance of MappingDataRow</returns>
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
            // Every NewRow call goes through here, which is what makes the cast in newMappingRow
            // valid.
            return new MappingDataRow(builder);
		}

		/// <summary>
		/// Returns the type of rows in this table.
		/// </summary>
		/// <returns>the type of MappingDataRow</returns>
		protected override Type GetRowType()
		{
            return typeof(MappingDataRow);
		}

		/// <summary>
		/// initializes this table.
		/// </summary>
		protected override void initClass()
		{
			base.initClass();

            // Column names must match the constants used by the row accessors and the Select
            // filters above.
            this.Columns.Add(MappingDataTable.TEMPLATE_GUID, typeof(System.Guid));
            this.Columns.Add(MappingDataTable.FIELD_INTERNAL_NAME, typeof(System.String));
            this.Columns.Add(MappingDataTable.IS_ITEM, typeof(System.Boolean));
            this.Columns.Add(MappingDataTable.ELEMENT_GUID, typeof(System.Guid));
            this.Columns.Add(MappingDataTable.FIELD_NAME, typeof(System.String));
            this.Columns.Add(MappingDataTable.IS_USED, typeof(System.Boolean));
            this.Columns.Add(MappingDataTable.FIELD_TYPE, typeof(System.String));

            this.initColumns();
		}

		/// <summary>
		/// Initializes the class variables. Used the get around the
		/// limitiations of the serialization to initialize instance
		/// variables.
		/// </summary>
		protected override void initColumns()
		{
		}
	}
}
