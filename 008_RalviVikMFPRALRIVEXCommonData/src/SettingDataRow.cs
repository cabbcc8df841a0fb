/*
 * Typed row for the settings table, exposing each column named in SettingDataTable as a property.
 * Properties read through getString or getInt and write through setNewString or setNewValue on the
 * base row. SettingDataTable.NewRowFromBuilder creates the instances, and its getSettingDataRow
 * returns the first current row of this type.
 */
using System;
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
	[Serializable]
	public class SettingDataRow: GuidPkDataRow
	{
		/// <summary>
		/// Receives the builder from the table's NewRow, whose result newSettingRow casts to this
		/// type.
		/// </summary>
		public SettingDataRow(DataRowBuilder rb) : base(rb)
		{}
      

		public string Organization
		{
			get{	return getString(SettingDataTable.ORGANIZATION) ;}
			set{	setNewString(SettingDataTable.ORGANIZATION, value); }
		}

		public string ASName
		{
			get{ return getString(SettingDataTable.AS_NAME); }
			set{ setNewString(SettingDataTable.AS_NAME, value); }
		}
		public string ASAddress
		{
			get{	return getString(SettingDataTable.AS_ADDRESS); }
			set{	setNewString(SettingDataTable.AS_ADDRESS, value); }
		}
		/// <summary>
		/// This is an integer column, so it goes through getInt and setNewValue rather than the
		/// string helpers.
		/// </summary>
		public int ASPort
		{
			get{	return getInt(SettingDataTable.AS_PORT); }
			set{	setNewValue(SettingDataTable.AS_PORT, value); }
		}

		public string DWUsername
		{
			get{	return getString(SettingDataTable.DW_USERNAME); }
			set{	setNewString(SettingDataTable.DW_USERNAME, value); }
		}

		public string DWPassword
		{
			get{	return getString(SettingDataTable.DW_PASSWORD); }
			set{	setNewString(SettingDataTable.DW_PASSWORD, value); }
		}

		public string ItemName
		{
			get{	return getString(SettingDataTable.ITEM_NAME); }
			set{	setNewString(SettingDataTable.ITEM_NAME, value); }
		}

		public string PropertyName
		{
			get{	return getString(SettingDataTable.PROPERTY_NAME); }
			set{	setNewString(SettingDataTable.PROPERTY_NAME, value); }
		}

		public string ValueName
		{
			get{	return getString(SettingDataTable.VALUE_NAME); }
			set{	setNewString(SettingDataTable.VALUE_NAME, value); }
		}

		public string UniqueIDName
		{
			get{	return getString(SettingDataTable.UNIQUE_ID_NAME); }
			set{	setNewString(SettingDataTable.UNIQUE_ID_NAME, value); }
		}

	}
}
