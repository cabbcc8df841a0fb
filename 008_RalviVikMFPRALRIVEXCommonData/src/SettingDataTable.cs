/*
 * Typed DataTable of settings, used as a single record: getSettingDataRow returns its first
 * current row. The parameterless constructor adds the columns through initClass, while the
 * serialization constructor skips that step. The CreateInstance, NewRowFromBuilder and GetRowType
 * overrides keep NewRow, Clone and the casting indexers working with SettingDataRow.
 */
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	[System.Serializable]
	public class SettingDataTable : GuidPkDataTable
	{
		//Name of the table.
		public const string SETTING_TABLE			= "SettingTable";
		//Name of the columns
		public const string AS_ADDRESS				= "ASAddress";
		public const string ORGANIZATION				= "Organization";
		public const string AS_NAME					= "ASName";
		public const string AS_PORT					= "ASPort";
		public const string DW_USERNAME				= "DWUsername";
		public const string DW_PASSWORD				= "DWPassword";
		public const string ITEM_NAME					= "ItemName";
		public const string PROPERTY_NAME				= "PropertyName";
		public const string VALUE_NAME				= "ValueName";
		public const string UNIQUE_ID_NAME			= "UniqueIDName";
		public SettingDataTable() : base(SettingDataTable.SETTING_TABLE)
		{
			initClass();
		}
		/// <summary>
		/// No columns are added on this path; only the empty initColumns hook runs.
		/// </summary>
		public SettingDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			initColumns();
		}

		public void addSettingRow(SettingDataRow row)
		{
			this.Rows.Add(row);
		}
		public SettingDataRow newSettingRow()
		{
			 return (SettingDataRow)this.NewRow();
		}
	
		/// <summary>
		/// Rows.Find on the primary key, which yields null when the Guid is absent.
		/// </summary>
		public SettingDataRow this[System.Guid guid]
		{
			get
			{
				return this.Rows.Find(guid) as SettingDataRow;
			}
		}
		/// <summary>
		/// Positional access; an index outside the row count makes the row collection throw.
		/// </summary>
		public SettingDataRow this[int index]
		{
			get
			{
				return (SettingDataRow)this.Rows[index];
			}
		}
		public SettingDataRow getSettingDataRow()
		{
			// Select with no filter returns only current rows, so deleted rows are skipped. If
			// none remain, the method returns null.
			DataRow[] rows = Select();
			if (rows != null && rows.Length > 0)
			{
				return rows[0] as SettingDataRow;
			}
			return null;
		}
		protected override DataTable CreateInstance()
		{
			return new SettingDataTable(); 
		}
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new SettingDataRow(builder); 
		}

		protected override System.Type GetRowType()
		{
			return typeof(SettingDataRow);
		}

		/// <summary>
		/// Adds the base columns first, then the ten settings columns in this order.
		/// </summary>
		protected override void initClass()
		{
			base.initClass();
			this.Columns.Add(AS_ADDRESS, typeof(System.String));
			this.Columns.Add(ORGANIZATION, typeof(System.String));
			this.Columns.Add(AS_NAME, typeof(System.String));
			this.Columns.Add(AS_PORT, typeof(System.Int32));
			this.Columns.Add(DW_USERNAME, typeof(System.String));
			this.Columns.Add(DW_PASSWORD, typeof(System.String));
			this.Columns.Add(ITEM_NAME, typeof(System.String));
			this.Columns.Add(PROPERTY_NAME, typeof(System.String));
			this.Columns.Add(VALUE_NAME, typeof(System.String));
			this.Columns.Add(UNIQUE_ID_NAME, typeof(System.String));
			initColumns();
		}

		protected override void initColumns()
		{
		}
	}
}
