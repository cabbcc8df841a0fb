/*
 * Typed row over the folder table. Each property reads or writes the column named by the matching
 * FolderDataTable constant, using the base row's getBoolean, getString, getInt, setNewValue and
 * setNewString helpers. Instances are created by FolderDataTable.NewRowFromBuilder, not built
 * directly.
 */
using System.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
public class FolderDataRow: GuidPkDataRow
{
	/// <summary>
	/// The builder comes from the table's NewRow call, which is why newFolderRow can cast its
	/// result to this type.
	/// </summary>
	public FolderDataRow(DataRowBuilder rb) : base(rb)
	{}

	public bool IsFtp
	{
		get{return getBoolean(FolderDataTable.IS_FTP) ;}
		set{setNewValue(FolderDataTable.IS_FTP, value);}
	}


	public bool IsAnonymous
	{
		get{ return getBoolean(FolderDataTable.IS_ANONYMOUS); }
		set{ setNewValue(FolderDataTable.IS_ANONYMOUS, value); }
	}


	public bool Active
	{
		get{ return getBoolean(FolderDataTable.ACTIVE); }
		set{ setNewValue(FolderDataTable.ACTIVE, value); }
	}

	public string FolderName
	{
		get{ return getString(FolderDataTable.FOLDER_NAME); }
		set{ setNewString(FolderDataTable.FOLDER_NAME, value); }
	}
	public string FolderPath
	{
		get{	return getString(FolderDataTable.FOLDER_PATH); }
		set{	setNewString(FolderDataTable.FOLDER_PATH, value); }
	}
	public string FtpFolder
	{
		get{	return getString(FolderDataTable.FTP_FOLDER); }
		set{	setNewString(FolderDataTable.FTP_FOLDER, value); }
	}
	public string FtpUserName
	{
		get{	return getString(FolderDataTable.FTP_USERNAME); }
		set{	setNewString(FolderDataTable.FTP_USERNAME, value); }
	}
	public string FtpPassword
	{
		get{	return getString(FolderDataTable.FTP_PASSWORD); }
		set{	setNewString(FolderDataTable.FTP_PASSWORD, value); }
	}
	public int FtpPort
	{
		get{	return getInt(FolderDataTable.FTP_PORT); }
		set{	setNewValue(FolderDataTable.FTP_PORT, value); }
	}
	/// <summary>
	/// Backed by the column named FOLDER, not TempFolder, as TEMP_FOLDER defines it.
	/// </summary>
	public string TempFolder
	{
		get{	return getString(FolderDataTable.TEMP_FOLDER); }
		set{	setNewString(FolderDataTable.TEMP_FOLDER, value); }
	}
	/// <summary>
	/// Backed by the column named SHARED_OR_FTP.
	/// </summary>
	public string TempFTP
	{
		get{	return getString(FolderDataTable.TEMP_FTP); }
		set{	setNewString(FolderDataTable.TEMP_FTP, value); }
	}
}
}
