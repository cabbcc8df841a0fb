using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	/// <summary>
	/// This class represents a base class for all typed data tables.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public abstract class TypedDataTable : System.Data.DataTable, IEnumerable
	{
		// common string lengths for derived tables
		protected const int STRING_10 = 10;
		protected const int STRING_20 = 20;
		protected const int STRING_50 = 50;
		protected const int STRING_100 = 100;
		protected const int STRING_250 = 250;
		protected const int STRING_500 = 500;
		protected const int STRING_1000 = 1000;
		protected const int STRING_2000 = 2000;
		protected const int STRING_16000 = 16000;

		/// <summary>
		/// The row error changed event handler.
		/// </summary>
		public event RowErrorChangedEventHandler RowErrorChanged;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TypedDataTable() : base()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tableName">table name to use for this table</param>
		public TypedDataTable(string tableName) : base(tableName)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">the serialization info</param>
		/// <param name="context">the streaming contex</param>
		public TypedDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Returns the number of rows in this table.
		/// It's actually equal to <code>this.Rows.Count</code>, however its
		/// added for the aesthetical aspect.
		/// </summary>
		public int Count
		{
			get
			{
				// Counts every row, including deleted ones. Use ActiveCount or ActiveRows for rows
				// still in use.
				return this.Rows.Count;
			}
		}

		/// <summary>
		/// Returns the number of rows active this table, i.e. not deleted.
		/// </summary>
		public int ActiveCount
		{
			get
			{
				if(this.Rows.Count < 1)
					return 0;

				int count = 0;
				foreach(DataRow row in this.Rows)
				{
					if(row is TypedDataRow)
					{
						if(((TypedDataRow)row).IsActive)
						{
							count++;
						}
					}
				}

				return count;
			}
		}

		/// <summary>
		/// Returns a DataRow array with all the active rows in the table.
		/// </summary>
		public DataRow[] ActiveRows
		{
			get
			{
				// CurrentRows excludes deleted rows but includes Added and Modified ones, matching
				// IsActive for rows in the table.
				return this.Select(null, null, DataViewRowState.CurrentRows);
			}
		}

		//---------------------------------------------------------------------
		// IMPLEMENTS IENUMERABLE

		/// <summary>
		/// Returns an enumerator of the row in this table;
		/// </summary>
		/// <returns>the enumerator</returns>
		public IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		/// <summary>
		/// Gets the row changes in this table. The rows selected ill be rows with 
		/// either deleted, added, original or current values. In other words all rows
		/// but the unchanged ones.
		/// </summary>
		/// <param name="filter">row filter</param>
		/// <returns>the the rows with changes, or null if no such rows exist</returns>
		public TypedDataTable getChanges(string filter)
		{
			TypedDataTable changedTable = null;

			// Rows with no changes are excluded. The filter uses DataTable.Select syntax, and null
			// means no filter.
			DataRow[] changedRows = this.Select(filter, null, (DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal));
			if(changedRows != null && changedRows.Length > 0)
			{
				// Clone copies the schema only, so the result has the same typed table and row
				// classes. Returns null, not an empty table, when nothing matches.
				changedTable = this.Clone() as TypedDataTable;
				Hashtable importedRows = new Hashtable();
				foreach(DataRow row in changedRows)
				{
					if(importedRows.ContainsKey(row))
						continue;
					importedRows.Add(row, null);
					changedTable.ImportRow(row);
				}
			}

			return changedTable;
		}

		/// <summary>
		/// Rejects the chanes in all rows in this table has, i.e. all rows
		/// with deleted, added, origianl or modified states are rejected.
		/// </summary>
		/// <param name="filter">row filter</param>
		public void rejectChanges(string filter)
		{
			DataRow[] changedRows = this.Select(filter, null, (DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent | DataViewRowState.ModifiedOriginal));
			if(changedRows != null && changedRows.Length > 0)
			{
				foreach(DataRow row in changedRows)
				{
					// RejectChanges on an Added row removes it from the table, so the rows are
					// collected first and then looped over.
					row.RejectChanges();
				}
			}
		}

		/// <summary>
		/// FOR INTERNAL USE ONLY!!! This method is called when 
		/// a rows error changes in any way. Fires the equivalent 
		/// event for this table.
		/// </summary>
		/// <param name="row">the row</param>
		internal void fireRowChangedEventHandler(TypedDataRow row)
		{
			// The check against null skips the call when no handler is attached, which would
			// otherwise throw.
			if(RowErrorChanged != null)
			{
				RowErrorChanged(this, new RowErrorChangedEventArgs(row));
			}
		}
	}
}
