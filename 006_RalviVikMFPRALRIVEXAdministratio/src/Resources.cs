using System.Drawing;
using System.IO;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	/// <summary>
	/// The texts, images and icons of the administration program. The repository holds no resource
	/// file for them: the texts are written plainly from their names and their use, the images and
	/// icons are blank placeholders of the size their places need.
	/// </summary>
	internal static class Resources
	{
		internal static string ABORT_TEXT { get { return "Abort"; } }
		internal static string AccessOnSaveCaption { get { return "Folder access on save"; } }
		internal static string AddTemplateText { get { return "Add template"; } }
		internal static string AuthenticationServerLabel { get { return "Authentication server:"; } }
		internal static string AuthenticationTypeLabel { get { return "Authentication type:"; } }
		internal static string AuthenticationTypeRalviVik { get { return "RalviVik authentication"; } }
		internal static string AuthenticationTypeWindows { get { return "Windows authentication"; } }
		internal static string BasketBackUpRadio { get { return "Basket as backup target"; } }
		internal static string BasketFolderBrowseButton { get { return "..."; } }
		internal static string BasketLabel { get { return "Basket folder:"; } }
		internal static string BasketMainTargetRadio { get { return "Basket as main target"; } }
		internal static string BasketPathColumn { get { return "Basket path"; } }
		internal static string BrowseBasketFolderDialog { get { return "Select the basket folder."; } }
		internal static string CannotAddFolderCaption { get { return "New folder"; } }
		internal static string CannotAddFolderMessage { get { return "The folder could not be added."; } }
		internal static string CannotCreateCommunicationChannel { get { return "The communication channel to the service could not be created. The application will be closed."; } }
		internal static string CannotLoadDataMessage { get { return "The data could not be loaded from the service."; } }
		internal static string CannotSaveData { get { return "The data could not be saved."; } }
		internal static string CannotSaveDataCaption { get { return "Save data"; } }
		internal static string CannotSaveDataValidationCaption { get { return "Validation"; } }
		internal static string CannotSaveDataValidationError { get { return "The data cannot be saved: some fields are missing or not valid. Please check the marked fields."; } }
		internal static string ChangesWillBeLost { get { return "All changes that are not saved will be lost. Continue?"; } }
		internal static string CheckFolderCaption { get { return "Folder check"; } }
		internal static string CheckFolderErrorMessage { get { return "The folder check could not be performed."; } }
		internal static string CommunicationChannel { get { return "Communication channel"; } }
		internal static string DeleteFolderCaption { get { return "Delete folder"; } }
		internal static string DeleteFolderErrorMessage { get { return "The folder could not be deleted."; } }
		internal static string DeleteFolderQuestion { get { return "Do you really want to delete the selected folder?"; } }
		internal static string DeleteFolderToolTip { get { return "Delete folder"; } }
		internal static string DeleteTemplateCaption { get { return "Delete template"; } }
		internal static string DeleteTemplateErrorMessage { get { return "The template could not be deleted."; } }
		internal static string DeleteTemplateQuestion { get { return "Do you really want to delete the selected template?"; } }
		internal static string DeleteTemplateToolTip { get { return "Delete template"; } }
		internal static string DifferenceInPasswords { get { return "The passwords do not match."; } }
		internal static string DontAskAgain { get { return "Don't ask again"; } }
		internal static string EditColumnText { get { return "Edit"; } }
		internal static string Error { get { return "Error"; } }
		internal static string FTPFolder { get { return "FTP"; } }
		internal static string FileMissing { get { return "The file is missing."; } }
		internal static string FolderAccessCaption { get { return "Folder access"; } }
		internal static string FolderAccessibleMessage { get { return "The folder is accessible."; } }
		internal static string FolderDetailsHeaderLabel { get { return "Folder"; } }
		internal static string FolderNameLabel { get { return "Folder name:"; } }
		internal static string SharedFolderRadio { get { return "Shared folder:"; } }
		internal static string FTPFolderRadio { get { return "FTP folder:"; } }
		internal static string AnonymousAccessCheck { get { return "Anonymous access"; } }
		internal static string IsActiveCheck { get { return "Active"; } }
		internal static string FolderInaccessibleMessage { get { return "The folder is not accessible:"; } }
		internal static string FolderInaccessibleOnSaveMessage { get { return "The data was not saved: the folder is not accessible."; } }
		internal static string FolderNameColumn { get { return "Name"; } }
		internal static string FolderPathColumn { get { return "Folder"; } }
		internal static string FolderTypeColumn { get { return "Type"; } }
		/// <summary>
		/// In WinForms menu texts, &amp; marks the next letter as the access key and is not shown.
		/// A literal ampersand needs "&amp;&amp;".
		/// </summary>
		internal static string FoldersMenu { get { return "&Folders"; } }
		internal static string FoldersTabPage { get { return "Folders"; } }
		internal static string GAPI_FAILED_CAPTION { get { return "Document server"; } }
		internal static string GAPI_FAILED_MESSAGE { get { return "The document server client could not be created."; } }
		internal static string HelpCaption { get { return "Help"; } }
		internal static string HelpMainMenu { get { return "&Help"; } }
		internal static string IGNORE_TEXT { get { return "Ignore"; } }
		internal static string IsInUseColumn { get { return "Use"; } }
		internal static string KeyNameColumn { get { return "Key name"; } }
		internal static string LOGON_ERROR_CAPTION { get { return "Logon error"; } }
		internal static string LOGON_ERROR_MESSAGE { get { return "An error occurred during the logon."; } }
		internal static string LOGON_FAILED_CAPTION { get { return "Logon failed"; } }
		/// <summary>
		/// {0} is a string.Format placeholder, so callers pass one argument. A literal brace in
		/// these texts would have to be doubled.
		/// </summary>
		internal static string LOGON_FAILED_DUE_TO_MISSING_LICENSE_MESSAGE { get { return "The logon of {0} failed: there is no valid licence for the MFP connector."; } }
		internal static string LOGON_FAILED_DUE_TO_NOT_ADMIN_MESSAGE { get { return "The logon of {0} failed: the account is no organisation administrator."; } }
		internal static string LOGON_FAILED_MESSAGE { get { return "The logon of {0} failed."; } }
		internal static string LOG_OPERATIVE_USER_CAPTION { get { return "Log operative user"; } }
		internal static string LOG_OPERATIVE_USER_ERROR_CAPTION { get { return "Log operative user"; } }
		internal static string LOG_OPERATIVE_USER_ERROR_MESSAGE { get { return "The operative user could not be logged in."; } }
		internal static string LOG_OPERATIVE_USER_MESSAGE { get { return "The configured operative user will be logged in. Continue?"; } }
		internal static string LoadDataErrorCaption { get { return "Load data"; } }
		internal static string LoadTemplateButton { get { return "Load"; } }
		internal static string LoginAddressLabel { get { return "Address:"; } }
		internal static string LoginPasswordLabel { get { return "Password:"; } }
		internal static string LoginText { get { return "Logon"; } }
		internal static string LoginUserLabel { get { return "User name:"; } }
		internal static string LogonDialogCaption { get { return "Logon"; } }
		internal static string LogonHeaderLabel { get { return "Log on as an organisation administrator"; } }
		internal static string MISSING_OPERATIVE_USER_LICENSE_MESSAGE { get { return "The operative user has no valid licence for the MFP connector."; } }
		internal static string MainFormCaption { get { return "MFP Connector Administration"; } }
		internal static string MainMenuDeleteFolder { get { return "&Delete folder"; } }
		internal static string MainMenuDeleteTemplate { get { return "&Delete template"; } }
		internal static string MainMenuHelp { get { return "&Help"; } }
		internal static string MainMenuLogOperativeUser { get { return "&Log operative user"; } }
		internal static string MainMenuNewFolder { get { return "&New folder"; } }
		internal static string MainMenuNewTemplate { get { return "&New template"; } }
		internal static string MainMenuRefresh { get { return "&Refresh"; } }
		internal static string MainMenuResetService { get { return "Re&set service"; } }
		internal static string MissingCommunicationChannel { get { return "There is no communication channel to the service."; } }
		internal static string MissingValue { get { return "A value is required."; } }
		internal static string NO_LICENSE_CAPTION { get { return "No licence"; } }
		internal static string NO_TEXT { get { return "No"; } }
		internal static string NewFolderToolTip { get { return "New folder"; } }
		internal static string NewTemplateDialogCaption { get { return "New template"; } }
		internal static string NewTemplateHeaderLabel { get { return "Select the store dialog of the new template"; } }
		internal static string NewTemplateToolTip { get { return "New template"; } }
		/// <summary>
		/// Takes two format arguments, {0} and {1}.
		/// </summary>
		internal static string NonCLSCompliantException { get { return "Unhandled exception of type {0}: {1}"; } }
		internal static string NotUniqueTemplateID { get { return "The unique ID is already used by another template."; } }
		internal static string OPERATIVE_USER_CHANGED_MESSAGE { get { return "The operative user is logged in."; } }
		internal static string OPERATIVE_USER_CONFIGURATION_MISSING { get { return "No operative user is configured yet. Please enter the settings first."; } }
		internal static string OPERATIVE_USER_CONFIGURATION_MISSING_CAPTION { get { return "Operative user"; } }
		internal static string OPERATIVE_USER_DATA_MISSING_CAPTION { get { return "Operative user"; } }
		internal static string OPERATIVE_USER_DATA_MISSING_MESSAGE { get { return "The settings of the operative user are missing."; } }
		internal static string OPERATIVE_USER_ERROR_CAPTION { get { return "Operative user"; } }
		internal static string OPERATIVE_USER_ERROR_MESSAGE { get { return "The password and its confirmation differ or are missing."; } }
		internal static string OPERATIVE_USER_NOT_AUTHORISED_CAPTION { get { return "Operative user"; } }
		internal static string OPERATIVE_USER_NOT_AUTHORISED_MESSAGE { get { return "The operative user could not be authorised."; } }
		internal static string OPERATIVE_USER_NOT_LOGGED_CAPTION { get { return "Operative user"; } }
		internal static string OPERATIVE_USER_NOT_LOGGED_MESSAGE { get { return "The operative user is not logged in."; } }
		internal static string OPERATIVE_USER_OK_CAPTION { get { return "Operative user"; } }
		internal static string OPERATIVE_USER_OK_MESSAGE { get { return "The operative user can log in and has a valid licence."; } }
		internal static string OperateMainMenu { get { return "&Operate"; } }
		internal static string OrganizationLabel { get { return "Organisation:"; } }
		internal static string PortLabel { get { return "Port:"; } }
		internal static string RETRYTEXT { get { return "Retry"; } }
		internal static string RalviVikUserName { get { return "User name:"; } }
		internal static string RefreshItem { get { return "Refresh"; } }
		internal static string SampleTemplateLabel { get { return "Sample template:"; } }
		internal static string SaveDataQuestion { get { return "The data has changed. Do you want to save the changes?"; } }
		internal static string SaveDataQuestionCaption { get { return "Save data"; } }
		internal static string SelectedFieldsNotSet { get { return "A key name is missing for a field in use."; } }
		internal static string ServerLabel { get { return "Server:"; } }
		internal static string ServiceResetCaption { get { return "Reset service"; } }
		internal static string ServiceResetConfirmation { get { return "Do you really want to reset the service?"; } }
		internal static string ServiceResetOK { get { return "The service has been reset."; } }
		internal static string ServiceResetProblem { get { return "The service could not be reset."; } }
		internal static string SettingsConfirmPasswordLabel { get { return "Confirm password:"; } }
		internal static string SettingsHeaderLabel { get { return "Settings"; } }
		internal static string SettingsMenu { get { return "&Settings"; } }
		internal static string SettingsPasswordLabel { get { return "Password:"; } }
		internal static string SettingsTabPage { get { return "Settings"; } }
		internal static string SettingsTestButton { get { return "Test"; } }
		internal static string SettingsUserPortLabel { get { return "Port:"; } }
		internal static string SharedFolder { get { return "Shared"; } }
		internal static string ShowHelpErrorMessage { get { return "The help file {0} cannot be shown."; } }
		internal static string StoreDialogFieldColumn { get { return "Store dialog field"; } }
		internal static string StoreDialogFieldTypeColumn { get { return "Field type"; } }
		internal static string StoreDialogLabel { get { return "Store dialog:"; } }
		internal static string StoreDialogNameColumn { get { return "Store dialog"; } }
		internal static string TemplateUniqueIDColumn { get { return "Unique ID"; } }
		internal static string TemplatesHeaderLabel { get { return "Template"; } }
		internal static string TemplatesMenu { get { return "&Templates"; } }
		internal static string TemplatesTabPage { get { return "Templates"; } }
		internal static string ToolStripButtonDeleteFolder { get { return "Delete"; } }
		internal static string ToolStripButtonNewFolder { get { return "New"; } }
		internal static string ToolStripButtonRefresh { get { return "Refresh"; } }
		internal static string ToolStripButtonResetService { get { return "Reset service"; } }
		internal static string ToolStripButtonSave { get { return "Save"; } }
		internal static string UniqueIDLabel { get { return "Unique ID element:"; } }
		internal static string UniqueIDValueLabel { get { return "Unique ID:"; } }
		internal static string UserSettingsLabel { get { return "Operative user"; } }
		internal static string ViewMenu { get { return "&View"; } }
		internal static string XMLStructureLabel { get { return "XML structure"; } }
		internal static string YES_TEXT { get { return "Yes"; } }
		internal static string canceltext { get { return "Cancel"; } }
		internal static string oktext { get { return "OK"; } }

		/// <summary>
		/// Each get creates a new Bitmap, blank and zero-filled. The caller owns it and disposes
		/// it. Two reads never return the same object.
		/// </summary>
		internal static Bitmap save { get { return new Bitmap( 16, 16 ); } }
		internal static Bitmap delete { get { return new Bitmap( 16, 16 ); } }
		internal static Bitmap reset { get { return new Bitmap( 16, 16 ); } }
		internal static Bitmap refresh { get { return new Bitmap( 16, 16 ); } }
		internal static Bitmap NewFolder { get { return new Bitmap( 16, 16 ); } }
		internal static Bitmap NewTemplate { get { return new Bitmap( 16, 16 ); } }
		/// <summary>
		/// 40 by 22, unlike the 16 by 16 toolbar images; the size sets the space the image takes
		/// where it is shown.
		/// </summary>
		internal static Bitmap Edit { get { return new Bitmap( 40, 22 ); } }
		internal static Bitmap help { get { return new Bitmap( 16, 16 ); } }
		internal static Bitmap loginOperativeUser { get { return new Bitmap( 16, 16 ); } }
		/// <summary>
		/// The message images are 32 by 32.
		/// </summary>
		internal static Bitmap Image_Info_32x32 { get { return new Bitmap( 32, 32 ); } }
		internal static Bitmap Image_Error_32x32 { get { return new Bitmap( 32, 32 ); } }
		internal static Bitmap Image_Caution_32x32 { get { return new Bitmap( 32, 32 ); } }
		internal static Bitmap Image_Question_32x32 { get { return new Bitmap( 32, 32 ); } }

		/// <summary>
		/// Each get writes a new icon file into memory and returns a new Icon.
		/// </summary>
		internal static Icon keys { get { return blankIcon( 32 ); } }
		internal static Icon SystemSettings { get { return blankIcon( 32 ); } }

		/// <summary>
		/// A blank icon of the given size: one 32 bit image in the icon file format.
		/// </summary>
		private static Icon blankIcon( int size )
		{
			// The mask has one bit per pixel, with each row padded to a multiple of 4 bytes. Size
			// 32 gives (63 / 32) * 4 = 4 bytes per row, and size 16 also gives 4.
			int maskRow = ( ( size + 31 ) / 32 ) * 4;
			// This counts the bytes after the directory: the 40 byte header, 4 bytes per pixel,
			// then the mask. For size 32 that is 40 + 4096 + 128 = 4264.
			int imageBytes = 40 + size * size * 4 + maskRow * size;
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter( stream );
			// icon directory with one entry
			writer.Write( (short)0 );
			// The short before this one is reserved and 0; this 1 marks the file as an icon rather
			// than a cursor.
			writer.Write( (short)1 );
			// Number of directory entries. Exactly one entry follows, and the image offset of 22
			// below relies on that.
			writer.Write( (short)1 );
			// Width and height take one byte each. Size 256 is written as 0, which the format
			// reads as 256; larger sizes do not fit.
			writer.Write( (byte)size );
			writer.Write( (byte)size );
			// This one short writes two zero bytes: no colour palette, and the reserved byte.
			writer.Write( (short)0 );
			// One colour plane. The 32 bits per pixel must match the bitmap header written below.
			writer.Write( (short)1 );
			writer.Write( (short)32 );
			// Must equal the bytes written after offset 22, so it changes with the formula for
			// imageBytes.
			writer.Write( imageBytes );
			// The image starts after the 6 byte directory header and one 16 byte entry: 6 + 16 =
			// 22. Each further entry would move it by 16.
			writer.Write( 22 );
			// bitmap header (height counts the colour and mask rows), then transparent pixels and mask
			writer.Write( 40 );
			writer.Write( size );
			writer.Write( size * 2 );
			// Planes and bit count repeat the directory entry's values.
			writer.Write( (short)1 );
			writer.Write( (short)32 );
			// The last six 4 byte header fields are left 0: compression, image size, two
			// resolutions and two palette counts, 40 - 16 = 24 bytes.
			writer.Write( new byte[24] );
			// The pixel bytes are all zero: size * size * 4, which is 4096 for size 32.
			writer.Write( new byte[size * size * 4] );
			writer.Write( new byte[maskRow * size] );
			// Flushing pushes the written bytes into the stream before it is rewound.
			writer.Flush();
			// Icon reads from the current position; at the end of the stream it would find no
			// data.
			stream.Position = 0;
			return new Icon( stream );
		}
	}
}
