/*
 * Typed DataTable of folder records, each holding either a local path or an FTP location with port
 * and credentials. The parameterless constructor builds the schema through initClass.
 * NewRowFromBuilder and GetRowType make NewRow, Clone and the indexers yield FolderDataRow
 * instances. Rows can be found by Guid key, by position, or by filtering on the IS_FTP flag.
 */
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	[System.Serializable]
	public class FolderDataTable : GuidPkDataTable
	{
		//Name of the table.
		public const string FOLDER_TABLE			= "FolderTable";
		//Name of the columns
		public const string FOLDER_NAME			= "FolderName";
		public const string IS_FTP					= "IsFTP";
		public const string FOLDER_PATH			= "FolderPath";
		public const string FTP_FOLDER				= "FtpFolder";
		public const string FTP_PORT				= "FtpPort";
		public const string FTP_USERNAME			= "FtpUsername";
		public const string FTP_PASSWORD			= "FtpPassword";
		public const string IS_ANONYMOUS			= "IsAnonymous";
		public const string ACTIVE					= "ACTIVE";
		public const string TEMP_FOLDER			= "FOLDER";
		public const string TEMP_FTP				= "SHARED_OR_FTP";
		public FolderDataTable() : base(FolderDataTable.FOLDER_TABLE)
		{
			initClass();
		}
		/// <summary>
		/// Only initColumns runs here, not initClass, so no columns are added on this path and the
		/// schema comes from the serialized state.
		/// </summary>
		public FolderDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			initColumns();
		}
		public void addFolderRow(FolderDataRow row)
		{
			this.Rows.Add(row);
		}
		public FolderDataRow newFolderRow()
		{
			 return (FolderDataRow)this.NewRow();
		}
	
		/// <summary>
		/// Primary-key lookup through Rows.Find, which yields null when no row has that Guid.
		/// </summary>
		public FolderDataRow this[System.Guid guid]
		{
			get
			{
				return this.Rows.Find(guid) as FolderDataRow;
			}
		}
		public FolderDataRow this[int index]
		{
			get
			{
				return (FolderDataRow)this.Rows[index];
			}
		}
		public FolderDataRow[] getFoldersDataRow(bool isFTP)
		{
			// Builds a filter such as "IsFTP= True" from bool.ToString. It returns null, not an
			// empty array, when nothing matches.
			DataRow[] rows = Select(FolderDataTable.IS_FTP + "= " + isFTP.ToString());
			if (rows != null && rows.Length > 0)
			{
				return rows as FolderDataRow[];
			}
			return null;
		}
		protected override DataTable CreateInstance()
		{
			return new FolderDataTable(); 
		}
		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new FolderDataRow(builder); 
		}
		protected override System.Type GetRowType()
		{
			return typeof(FolderDataRow);
		}
		/// <summary>
		/// Adds the base columns first and then these eleven in order, which fixes their ordinals.
		/// The initColumns hook is called last.
		/// </summary>
		protected override void initClass()
		{
			base.initClass();
			this.Columns.Add(FOLDER_NAME, typeof(System.String));
			this.Columns.Add(IS_FTP, typeof(System.Boolean));
			this.Columns.Add(FOLDER_PATH, typeof(System.String));
			this.Columns.Add(FTP_FOLDER, typeof(System.String));
			this.Columns.Add(FTP_PORT, typeof(System.Int32));
			this.Columns.Add(FTP_USERNAME, typeof(System.String));
			this.Columns.Add(FTP_PASSWORD, typeof(System.String));
			this.Columns.Add(IS_ANONYMOUS, typeof(System.Boolean));
			this.Columns.Add(ACTIVE, typeof(System.Boolean));
			this.Columns.Add(TEMP_FOLDER, typeof(System.String));
			this.Columns.Add(TEMP_FTP, typeof(System.String));
			initColumns();
		}
		protected override void initColumns()
		{
		}
		
    }
}
