/*
 * Holds appSettings key names and static readers that return typed values from the application
 * configuration. On a missing or unparseable value, the string reader returns what AppSettings
 * returns, and the boolean and integer readers return null. The double reader returns 0 in that
 * case. HelpFileName falls back to the default file name when its key is absent.
 */
using System.Configuration;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	public sealed class Configuration
	{
		public Configuration ()
		{
		}

		public const string DWT_ADMIN_TOOL_NAME = "RalviVik.MFP.RALRIVEX.Administration";
		public const string UI_CULTURE_NAME = "ui.culture.name";
		public const string GRID_EDIT_COLUMN_NAME = "grid.edit.column.name";
		public const string GRID_CHECK_COLUMN_NAME = "grid.check.column.name";
		public const string END_POINT_ADDRESS = "endPointAddress";

		public const string TCP_COMMUNICATION = "TcpCommunication";
		public const string DEFAULT_FTP_PORT = "default.ftp.port";

		public const string ALLOW_FTP_FOLDERS = "allow.ftp.folders";

		public const string HELP_FILE_NAME = "help.file.name";
		public const string DEFAULT_HELP_FILE_NAME = "Help.chm";
		/// <summary>
		/// Matches zero or more ASCII digits from start to end, so an empty input also matches.
		/// </summary>
		public const string INTEGER_PATTERN = @"^([0-9]*)$";

		public static string getStringKey (string keyName)
		{
			try {
				return ConfigurationManager.AppSettings [keyName];
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// A missing key hands null to bool.Parse, which throws, so absent and invalid values both
		/// come back as null.
		/// </summary>
		public static bool? getBooleanKey (string keyName)
		{
			try {
				return bool.Parse (ConfigurationManager.AppSettings [keyName]);
			} catch {
				return null;
			}
		}

		public static int? getIntegerKey (string keyName)
		{
			try {
				return int.Parse (ConfigurationManager.AppSettings [keyName]);
			} catch {
				return null;
			}
		}

		/// <summary>
		/// TryParse leaves 0 on failure, so a missing key cannot be told apart from a configured 0.
		/// </summary>
		public static double getDoubleKey (string keyName)
		{
			double value;
			double.TryParse (ConfigurationManager.AppSettings [keyName], out value);
			return value;
		}

		/// <summary>
		/// A key that is present but empty is returned as empty rather than replaced by the
		/// default.
		/// </summary>
		public static string HelpFileName {
			get {
				var value = DEFAULT_HELP_FILE_NAME;
				if (getStringKey (Configuration.HELP_FILE_NAME) != null) {
					value = getStringKey (Configuration.HELP_FILE_NAME);
				}

				return value;
			}
		}
	}
}
