/*
 * Typed DataTable of templates with a Guid primary key, also searchable by the string
 * TemplateUniqueID. Its overrides make NewRow, Clone and the indexers produce TemplateDataRow.
 * Rows come from newTemplateRow and are attached with addTemplateRow. Lookups go by Guid, by
 * position or by unique ID.
 */
using System;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
[Serializable]
public class TemplateDataTable : GuidPkDataTable
{
	//Name of the table.
	public const string TEMPLATE_TABLE			= "TemplateTable";
	//Name of the columns
	public const string TEMPLATE_UNIQUE_ID			= "TemplateUniqueID";
	public const string SAMPLE_TEMPLATE_NAME		= "SampleTemplateName";
	public const string SAMPLE_TEMPLATE_STRUCTURE		= "SampleTemplateStructure";
	public const string BASKET_PATH				= "BasketPath";
	public const string FILE_CABINET_GUID			= "FileCabinetGuid";
	public const string STORE_DIALOG_GUID			= "StoreDialogGuid";
	public const string STORE_DIALOG_NAME			= "StoreDialogName";
	public const string IS_MAIN_STORAGE			= "IsMainStorage";
	public TemplateDataTable() : base(TEMPLATE_TABLE)
	{
		initClass();
	}
	/// <summary>
	/// Only initColumns runs here; initClass does not rebuild the schema during deserialization.
	/// </summary>
	public TemplateDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
		initColumns();
	}
	public void addTemplateRow(TemplateDataRow row)
	{
		this.Rows.Add(row);
	}
	public TemplateDataRow newTemplateRow()
	{
		 return (TemplateDataRow)this.NewRow();
	}
	/// <summary>
	/// Doubles each single quote so the ID stays one string literal in the filter: a'b becomes
	/// TemplateUniqueID='a''b'. A null ID is matched as the empty string. Only the first match is
	/// returned, or null if none.
	/// </summary>
	public TemplateDataRow getTemplateDataRow(string uniqueID)
	{
		string escapedID = (uniqueID ?? string.Empty).Replace("'", "''");
		DataRow[] rows = Select(TEMPLATE_UNIQUE_ID + "='" + escapedID + "'");
		if (rows != null && rows.Length > 0)
		{
			return rows[0] as TemplateDataRow;
		}
		return null;
	}
	public TemplateDataRow this[Guid guid]
	{
		get
		{
			return Rows.Find(guid) as TemplateDataRow;
		}
	}
	public TemplateDataRow this[int index]
	{
		get
		{
			return (TemplateDataRow)this.Rows[index];
		}
	}
	protected override DataTable CreateInstance()
	{
		return new TemplateDataTable();
	}
	protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
	{
		return new TemplateDataRow(builder);
	}
	protected override Type GetRowType()
	{
		return typeof(TemplateDataRow);
	}
	/// <summary>
	/// After the base columns, adds eight template columns. The two Guid-typed ones hold
	/// FileCabinetGuid and StoreDialogGuid.
	/// </summary>
	protected override void initClass()
	{
		base.initClass();
		this.Columns.Add(TEMPLATE_UNIQUE_ID, typeof(System.String));
		this.Columns.Add(SAMPLE_TEMPLATE_NAME, typeof(System.String));
		this.Columns.Add(SAMPLE_TEMPLATE_STRUCTURE, typeof(System.String));
		this.Columns.Add(BASKET_PATH, typeof(System.String));
		this.Columns.Add(FILE_CABINET_GUID, typeof(Guid));
		this.Columns.Add(STORE_DIALOG_GUID, typeof(Guid));
		this.Columns.Add(STORE_DIALOG_NAME, typeof(System.String));
		this.Columns.Add(IS_MAIN_STORAGE, typeof(System.Boolean));
		initColumns();
	}
	protected override void initColumns()
	{
	}
}
}
