using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	/// <summary>
	/// This class represents a base class for all typed datasets.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public class TypedDataSet : DataSet
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TypedDataSet() : base()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">the serialization info</param>
		/// <param name="context">the streaming context</param>
		public TypedDataSet(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Merges the dataset states from the given dataset into this datset instance.
		/// NOTE: Its only allowed to merge a dataset witha another dataset if both 
		///       datasets are of the same type.
		/// NOTE: This methods does NOT do a full merge. It merges the states, e.g.
		///       this dataset will get new modified states etc. but it WILL not 
		///       merge schemas AND not all data.
		/// </summary>
		/// <param name="typedDataSet">sourceData</param>
		/// <exception cref="System.ArgumentException">if the source datatset an destination dataset are different types</exception>
		public void mergeDataSetStates(TypedDataSet typedDataSet)
		{
			// A null source is treated as "nothing to merge" rather than as an error.
			if(typedDataSet == null)
				return;

			// make sure the destination and source are the same type of datasets
			if(typedDataSet.GetType() != this.GetType())
				throw new ArgumentException("Can not merge datasets", "sourceData and destinationData are different types");
			
			// iterate over all tables
			foreach(DataTable dataTable in typedDataSet.Tables)
			{
				// Only typed tables take part. Plain DataTables in the source are skipped, and so
				// are source tables that have no typed table of the same name here.
				if(dataTable is TypedDataTable)
				{
					// get the table with the same name in this dataset
					TypedDataTable destinationTable = this.Tables[dataTable.TableName] as TypedDataTable;
					// if there is no such table, continue to the next table
					if(destinationTable == null)
						continue;

					// make sure the merging tables are of the same type
					if(destinationTable.GetType() != dataTable.GetType())
						throw new ArgumentException("Can not merge datasets", "sourceTable and destinationTable in the datasetst are different types");

					// next we must remove the records that are supposed to be deleted
					this.removeDeleted(dataTable, destinationTable);

					// next set the states for the remaining rows in the source table
					this.setStates(dataTable, destinationTable);
				}
			}
		}

		/// <summary>
		/// Sets the states of the destination table according to the source table.
		/// </summary>
		/// <param name="sourceTable">the source data</param>
		/// <param name="destinationTable">the table to update accordingly the source table</param>
		private void setStates(System.Data.DataTable sourceTable, TypedDataTable destinationTable)
		{
			// iterate the entire list of rows
			foreach(DataRow sourceRow in sourceTable.Rows)
			{
				// rows are of type GuidPkDataRow so the typed guid can be extracted
				if(sourceRow is GuidPkDataRow)
				{
					// make sure a corresponding row (with the same guid)
					// exist in the destiation table
					DataRow destinationRow =
						((TypedDataTable)destinationTable).Rows.Find(
							((GuidPkDataRow)sourceRow).Guid);
					// A row the destination has never seen is copied in with the source's values
					// and row state.
					if(destinationRow == null)
					{
						destinationTable.ImportRow(sourceRow);
					}
					// make sure the rows do not have the same row state
					else if(destinationRow.RowState != sourceRow.RowState)
					{
						// a locally deleted row is restored first, so it is not detached below
						if(destinationRow.RowState == DataRowState.Deleted)
							destinationRow.RejectChanges();
						// unchanged
						if(sourceRow.RowState == DataRowState.Unchanged)
						{
							// make the row unchanged
							destinationRow.AcceptChanges();
						}
						// added
						else if(sourceRow.RowState == DataRowState.Added)
						{
							// make the row added
							destinationRow.AcceptChanges();
							// AcceptChanges is called first because SetAdded only works on a row
							// whose state is Unchanged; it throws otherwise.
							destinationRow.SetAdded();
						}
						// deleted
						else if(sourceRow.RowState == DataRowState.Deleted)
						{
							// make the row delted
							destinationRow.Delete();
						}
						// modified
						else if(sourceRow.RowState == DataRowState.Modified)
						{
							// make the row modified (and not new/added to the db)
							destinationRow.AcceptChanges();
							// SetModified also requires an Unchanged row, so the pending state is
							// accepted first.
							destinationRow.SetModified();
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the rows that are supposed to be deleted from the destination table.
		/// </summary>
		/// <param name="sourceTable">source data</param>
		/// <param name="destinationTable">table diplicating the source table</param>
		private void removeDeleted(System.Data.DataTable sourceTable, TypedDataTable destinationTable)
		{
			// Select with DataViewRowState.Deleted is the only way to reach deleted rows, since
			// normal filters skip them.
			DataRow[] deletedRows = destinationTable.Select(null, null, DataViewRowState.Deleted);
			if(deletedRows != null)
			{
				foreach(DataRow deletedRow in deletedRows)
				{
					if(deletedRow is GuidPkDataRow)
					{
						// Guid reads the Original version for deleted rows, because the Current
						// version of a deleted row cannot be read.
						DataRow sourceRow
							= sourceTable.Rows.Find(((GuidPkDataRow)deletedRow).Guid);
						// A deleted row that the source still contains is kept, and setStates then
						// aligns its state with the source row.
						if(sourceRow == null)
						{
							// the deleted row could not be found in the source DB
							// hence it's removed from the loacl db
							destinationTable.Rows.Remove(deletedRow);
						}
					}
				}
			}
		}
	}
}
