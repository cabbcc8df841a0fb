using System;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	/// <summary>
	/// This class represents a base class for all typed rows.
	/// </summary>
	[Serializable()]
	public abstract class TypedDataRow : DataRow
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="rb">the data builder</param>
		public TypedDataRow(DataRowBuilder rb) : base(rb)
		{
		}

		/// <summary>
		/// Returns the row's error.
		/// </summary>
		/// <returns>the row's error</returns>
		public new string RowError
		{
			// Null and empty are treated as the same error text, so switching between them does
			// not raise the change event.
			get
			{
				return base.RowError;
			}
			set
			{
				string oldError = string.Empty;
				if(this.RowError != null)
					oldError = this.RowError;

				string newError = string.Empty;
				if(value != null)
					newError = value;

				// The raw value is passed through, and DataRow itself stores null as an empty
				// string.
				base.RowError = value;

				if(oldError != newError)
				{
					this.fireRowErrorChanged();
				}
			}
		}

		/// <summary>
		/// Returns a bool indiciating if the row is active.
		/// </summary>
		public bool IsActive
		{
			get
			{
				// Detached rows count as inactive too, so rows created by NewRow but not yet added
				// are excluded.
				return (this.RowState != DataRowState.Deleted && this.RowState != DataRowState.Detached);
			}
		}

		/// <summary>
		/// Returns a bool indiciating if the row is deleted.
		/// </summary>
		public bool Inactive
		{
			get
			{
				return this.RowState == DataRowState.Deleted || this.RowState == DataRowState.Detached;
			}
		}

		/// <summary>
		/// Clears the row's errors.
		/// </summary>
		public new void ClearErrors()
		{
			// The state is captured before clearing, so the event fires only when there were
			// errors to clear.
			bool fireChanged = this.HasErrors;

			base.ClearErrors();

			if(fireChanged)
			{
				this.fireRowErrorChanged();
			}
		}

		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as a long.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the long value</returns>
		protected long getLong(string propertyName)
		{
			object val = base[propertyName];

			// Null, DBNull and unparsable text all give 0, so a stored zero cannot be told apart
			// from a missing value.
			if (val == null || val == DBNull.Value)
			{
				// return a default value instead since no corresponding property exist
                return 0;
			}
			else
			{
				try
				{
					// convert and return the value
					return long.Parse(val.ToString());
				}
				catch (Exception)
				{
					// return a default value instead since we did not manage to convert the data
                    return 0;
				}
			}
		}

		/// <summary>
		/// Sets a new long value for the given column. The value
		/// is only set if it has changed.
		/// This methods also makes sure that for new or deleted objects 
		/// zeroes are NOT stored in the DB.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="newLong">the new long</param>
		protected void setNewLong(string columnName, long newLong)
		{
			object value = DBNull.Value;
            // Zero and negative values are stored as DBNull. For example, setNewLong(col, -3)
            // clears the column and getLong then returns 0.
            if (newLong > 0)
			{
				value = newLong;
			}

			// Writing only when the value differs keeps an Unchanged row from becoming Modified
			// when it is assigned its current value.
			if(this.isNewValue(columnName, value))
			{
				base[columnName] = value;
			}
		}

		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as a decimal.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the decimal value</returns>
		protected decimal getDecimal(string propertyName)
		{
			object val = base[propertyName];

			if (val == null || val == DBNull.Value)
			{
				// return a default value instead since no corresponding property exist
				return decimal.Zero;
			}
			else
			{
				try
				{
					// convert and return the value
					return decimal.Parse(val.ToString());
				}
				catch (Exception)
				{
					// return a default value instead since we did not manage to convert the data
					return decimal.Zero;
				}
			}
		}

		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as an int.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the int value</returns>
		protected int getInt(string propertyName)
		{
			object val = base[propertyName];

			if (val == null || val == DBNull.Value)
			{
				// return a default value instead since no corresponding property exist
				return 0;
			}
			else
			{
				try
				{
					// convert and return the value
					return int.Parse(val.ToString());
				}
				catch (Exception)
				{
					// return a default value instead since we did not manage to convert the data
					return 0;
				}
			}
		}

		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as a double.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the double value</returns>
		protected double getDouble(string propertyName)
		{
			object val = base[propertyName];

			if (val == null || val == DBNull.Value)
			{
				// return a default value instead since no corresponding property exist
				return 0.0;
			}
			else
			{
				try
				{
					// convert and return the value
					return double.Parse(val.ToString());
				}
				catch (Exception)
				{
					// return a default value instead since we did not manage to convert the data
					return 0.0;
				}
			}
		}

		/// <summary>
		/// Returns the value of the key corresponding to the given <code>propertyName</code> in
		/// the underlying database or <code>String.Empty</code> if the given <code>propertyName</code>
		/// does not exist.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the value of the given propertyName key in the underlying database or empty string</returns>
		protected string getString(string propertyName)
		{
			object val = base[propertyName];

			// make sure the property exist
			if (val == null || val == DBNull.Value)
			{
				// return a default value instead since no corresponding property exist
				return string.Empty;
			}

			// trim the value and return it
			return val.ToString().Trim();
		}

		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as a boolean.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the boolean value</returns>
		protected bool getBoolean(string propertyName)
		{
		    object val = base[propertyName];

			if (val == null || val == DBNull.Value)
			{
				
                return false;
			}

			// Convert.ToBoolean throws for text other than "true" or "false", unlike the numeric
			// getters, which fall back to a default.
			return Convert.ToBoolean(val);
		}
		
		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as a Guid. If no corresponding property exist
		/// <code>Guid.Empty</code> is returned.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the guid value</returns>
		protected Guid getGuid(string propertyName)
		{
			object val = null;

			// return default/original id if the row is deleted
			// NOTE: deleting a record KILLS the PK, hence it's impossible to track after it's been deleted
			if(RowState == DataRowState.Deleted)
			{
				val = base[propertyName, DataRowVersion.Original];
			}
			else
			{
				val = base[propertyName];
			}

			// make sure the property exist
			if (val == null || val == DBNull.Value)
			{
				// return a default value instead since no corresponding property exist
				return Guid.Empty;
			}

			// Assumes the column holds a Guid; any other type makes the cast throw.
			return (Guid)val;
		}

		/// <summary>
		/// Sets a new guid value for the given column. The value
		/// is only set if it has changed.
		/// This methods also makes sure that for new or deleted objects 
		/// empty guids are NOT stored in the DB.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="newGuid">the new guid</param>
		protected void setNewGuid(string columnName, Guid newGuid)
		{
			object value = DBNull.Value;
			// Guid.Empty is stored as DBNull, and getGuid maps DBNull back to Guid.Empty, so the
			// two round-trip as the same value.
			if(newGuid != Guid.Empty)
			{
				value = newGuid;
			}

			if(this.isNewValue(columnName, value))
			{
				base[columnName] = value;
			}
		}

		/// <summary>
		/// Returns the property corresponding to the give <code>propertyName</code> in
		/// the underlying database as a DateTime. If no corresponding property exist
		/// DateTime.MinValue is returned.
		/// </summary>
		/// <param name="propertyName">the name of the property whose value is to be returned</param>
		/// <returns>the DateTime value</returns>
		protected DateTime parseDateTime(string propertyName)
		{
			object val = base[propertyName];
			
			if (val == null || val == DBNull.Value)
			{
				// return a default value instead
				return DateTime.MinValue;
			}
			else
			{
				try
				{
					// try to convert it
					return DateTime.Parse(val.ToString());
				}
				catch (Exception)
				{
					// return a default value instead (which is empty)
					return DateTime.MinValue;
				}
			}
		}

		/// <summary>
		/// Sets a new value for the given column. The <code>newValue</code> must corsspond to
		/// the type of the given column in the underlying database. The value
		/// is only set if it has changed.
		/// This methods also makes sure that for new or deleted objects 
		/// zeroes are NOT stored in the DB.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="newValue">the new value</param>
		protected void setNewValue(string columnName, object newValue)
		{
			// a check for DateTime.MinValue (which should be stored as null in the DB)
			if(newValue is System.DateTime)
			{
				DateTime dt = (System.DateTime)newValue;
				if(dt == DateTime.MinValue)
				{
					newValue = DBNull.Value;
				}
			}

			// A null is turned into DBNull because DataRow does not accept null for value-type
			// columns, and so null and DBNull compare equal in isNewValue.
			if(newValue == null)
			{
				newValue = DBNull.Value;
			}

			if(this.isNewValue(columnName, newValue))
			{
				base[columnName] = newValue;
			}
		}

		/// <summary>
		/// Sets a new date value for the given column. The value
		/// is only set if it has changed.
		/// This methods also makes sure that for new or deleted objects 
		/// zeroes are NOT stored in the DB.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="newDate">the new date</param>
		protected void setNewDate(string columnName, DateTime newDate)
		{
			// "s" is the sortable format, for example 2010-03-04T05:06:07, which DateTime.Parse
			// reads back in parseDateTime.
			this.setNewDate(columnName, newDate, "s");
		}

		/// <summary>
		/// Sets a new date value for the given column. The value
		/// is only set if it has changed.
		/// This methods also makes sure that for new or deleted objects 
		/// zeroes are NOT stored in the DB.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="newDate">the new date</param>
		/// <param name="format">specifies the string format</param>
		protected void setNewDate(string columnName, DateTime newDate, string format)
		{
			if(newDate == DateTime.MinValue)
			{
				this.setNewValue(columnName, null);
				return;
			}
				
			// The date is stored as text, so the column must accept strings.
			this.setNewValue(columnName, newDate.ToString(format));
		}

		/// <summary>
		/// Sets a new string value for the given column. The value
		/// is only set if it has changed.
		/// This methods also makes sure that for new or deleted objects 
		/// empty strings are NOT stored in the DB.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="newValue">the new string value</param>
		protected void setNewString(string columnName, string newValue)
		{
			// trim the string
			if(newValue != null)
				newValue = newValue.Trim();

			// a check for NULL & string.empty (which should be stored as null in the DB)
			object value = DBNull.Value;
			// Whitespace-only input trims to empty and is stored as DBNull, and getString then
			// returns an empty string.
			if(newValue != null && newValue != string.Empty)
				value = newValue;

			if(this.isNewValue(columnName, value))
			{
				base[columnName] = value;
			}
		}

		/// <summary>
		/// Sets a helper value for the given column. If the row has no changes
		/// yet it will be set to unchanged after the value is set. A helper
		/// value is used to convey information on the fly, E.g. if a table
		/// should store information about the test table, and test table contains
		/// a short and long description, the description field can be set as a 
		/// helper value in in the read-only table, hence it has an effect in the 
		/// gui but it's not written to the database since it's not an actual
		/// column in that table.
		/// </summary>
		/// <param name="columnName">the column to set the helper value to</param>
		/// <param name="newValue">the new helper value</param>
		protected void setHelperValue(string columnName, object newValue)
		{
			// The row is re-accepted only if it had no pending changes before. A Modified or Added
			// row keeps its state, and the helper value then becomes part of those changes.
			bool reset = (this.RowState == DataRowState.Unchanged);

			base[columnName] = newValue;

			if(reset)
				this.AcceptChanges();
		}

		/// <summary>
		/// Returns <code>true</code> if the given <code>propertyName</code> does NOT
		/// have the a value corresponding to the given newValeu. Notice that this method
		/// also consider <code>null</code> a valid value.
		/// </summary>
		/// <param name="propertyName">the name of the property to check against</param>
		/// <param name="newValue">the new value</param>
		protected bool isNewValue(string propertyName, object newValue)
		{
			// object.Equals compares boxed values by value, so the same Guid or long held in
			// different boxes counts as equal. DBNull.Value is a singleton, so it matches itself.
			return !object.Equals(base[propertyName], newValue);
		}

		/// <summary>
		/// Sets a temporary value for the given column. This method
		/// allows the setting of values also for deleted rows.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="tempValue">the new value</param>
		protected void setTempValue(string columnName, object tempValue)
		{
			// store if the row has any record proposed
			// this is important/relevant if/when the row gets rejected
			// below. We need to remember this since we need to make
			// sure the row is reset too in that case.
			bool CHECK_FALSE = this.HasVersion(DataRowVersion.Proposed);

			// remember the state of the row
			DataRowState oldState = this.RowState;

			// let a null value be a DBNull value
			if(tempValue == null)
				tempValue = DBNull.Value;

			// set the actual value in the column
			base[columnName] = tempValue;

			// if the row didn't have any changes yet, make sure
			// it keeps "unchanged"
			if(oldState == DataRowState.Unchanged && !CHECK_FALSE)
			{
				// Returns the row to Unchanged so the temporary value is not reported as a change.
				this.AcceptChanges();
			}
		}

		/// <summary>
		/// Sets a temporary value for the given column. This method
		/// allows the setting of values also for deleted rows.
		/// </summary>
		/// <param name="columnName">the column to set the value in</param>
		/// <param name="tempValue">the new value</param>
		protected void setTempGuid(string columnName, Guid tempValue)
		{
			// store if the row has any record proposed
			// this is important/relevant if/when the row gets rejected
			// below. We need to remember this since we need to make
			// sure the row is reset too in that case.
			bool CHECK_FALSE = this.HasVersion(DataRowVersion.Proposed);

			// remember the state of the row
			DataRowState oldState = this.RowState;
			if(tempValue == Guid.Empty)
				tempValue = Guid.Empty;

			// set the actual value in the column
			base[columnName] = tempValue;

			// if the row didn't have any changes yet, make sure
			// it keeps "unchanged"
			if(oldState == DataRowState.Unchanged && !CHECK_FALSE)
			{
				this.AcceptChanges();
			}
		}

		/// <summary>
		/// Fires the RowErrorChangedEvent if attacehed.
		/// </summary>
		private void fireRowErrorChanged()
		{
			// Rows in tables that are not typed have no event to fire, so the notification is
			// silently dropped.
			TypedDataTable dataTable = this.Table as TypedDataTable;
			if(dataTable != null)
			{
				dataTable.fireRowChangedEventHandler(this);
            }
		}
	}
}
