/*
 * Reads settings from the appSettings section of the application configuration through
 * ConfigurationManager, and holds the key names and fixed strings the program shares. The typed
 * readers turn a missing or unparsable value into a fallback (null, string.Empty or 0) instead of
 * throwing. buildUri and LogFileName build on those readers to produce the service's HTTP address
 * and a log file name with a default.
 */
using System;
using System.Text;
using System.IO;
using System.Configuration;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    /// <summary>
    /// Configuration helper
    /// </summary>
    public sealed class Configuration
    {
        // CONSTANT DEFINITIONS
        public const	string NET_TCP_PREFIX							= @"net.tcp://";
        public const	string HTTP_PREFIX								= @"http://";
        public const	string SEPARATOR								= @"/";
        public const	string COLON									= @":";
        public const	string XML_HEADER								= @"mfp_senddata";
        public const	string XML_ELEMENT								= @"item";
        public const	string XML_NAME_ATTRIBUTE						= @"name";
        public const	string XML_VALUE_ATTRIBUTE						= @"value";
        public const	string XML_FILE_COUNT_ATTRIBUTE					= @"numfile";
        public const	string SCAN_META_FILE_EXTENTION					= @"xml";
        public const	string TEMP_FILES_FOLDER						= @"TempFiles";
        public const	string ANONYMOUS_ACCESS_USERNAME				= "anonymous";
        public const	string ANONYMOUS_ACCESS_PASSWORD				= "anonymous@ftp.net";

        /// <summary>
        /// Used by LogFileName whenever the log.file.name key is absent.
        /// </summary>
        public const    string DEFAULT_LOG_FILE_NAME                    = "DWCONNECTtoSolvimex.log";
        public const    int FTP_TRIES_COUNT                             = 1;

        // APP.CONFIG KEYS
        public const	string SERVICE_NAME								= @"RalviVik CONNECT to Solvimex";
        /// <summary>
        /// From here on the constants are key names looked up through the get*Key readers, not
        /// setting values.
        /// </summary>
        public const	string LOG_FILE_NAME							= @"log.file.name";
        public const	string XML_FILE_NAME							= @"DWConnectToSolvimexXMLDataFile";
        public const	string IP_ADDRESS								= @"ServiceHostIPAddress";
        public const	string PORT										= @"ServiceHostPort";
        public const	string SMB_FILE_ACCESS_TRIAL_COUNT				= @"smb.file.access.trial.count";
        public const	string SMB_FILE_ACCESS_TRIAL_TIMEOUT			= @"smb.file.access.trial.timeout.ms";
        public const	string FTP_FILE_ACCESS_TRIAL_COUNT				= @"ftp.file.access.trial.count";
        public const	string FTP_FILE_ACCESS_TRIAL_TIMEOUT			= @"ftp.file.access.trial.timeout.ms";
        public const	string SCAN_FTP_FOLDERS_TIMEOUT					= @"scan.ftp.folders.timeout.ms";
        public const	string WRITE_ERRORS_TO_LOG_FILE					= @"write.errors.to.log.file";
        public const	string PROCESS_FTP_TRIES_COUNT					= @"process.ftp.tries.count";

        #region Keys reading funcitonality

        /// <summary>
        /// An absent key yields null, because that is what the AppSettings indexer returns;
        /// string.Empty appears only when reading the section throws. Callers that test for null,
        /// as LogFileName does, therefore treat these two cases differently.
        /// </summary>
        public static string getStringKey(string keyName)
        {
            try
            {
                return ConfigurationManager.AppSettings[keyName];
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Boolean.Parse accepts only true or false, ignoring case and surrounding spaces. A
        /// missing key passes null and throws, so absent, empty and malformed settings all come
        /// back as null.
        /// </summary>
        public static bool? getBooleanKey(string keyName)
        {
            try
            {
                return Boolean.Parse(ConfigurationManager.AppSettings[keyName]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for a missing key, for non-numeric text, and for a number outside the Int32
        /// range such as 3000000000.
        /// </summary>
        public static int? getIntegerKey(string keyName)
        {
            try
            {
                return Int32.Parse(ConfigurationManager.AppSettings[keyName]);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// TryParse leaves val at 0 when the key is missing or the text does not parse under the
        /// current culture. A configured 0 therefore cannot be told apart from a bad or absent
        /// value.
        /// </summary>
        public static double getDoubleKey(string keyName)
        {
            double val;
            Double.TryParse(ConfigurationManager.AppSettings[keyName], out val);
            return val;
        }

        public static string buildUri()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(Configuration.HTTP_PREFIX);
            builder.AppendFormat("{0}{1}{2}{3}{4}",
                                 getStringKey(Configuration.IP_ADDRESS),
                                 Configuration.COLON,
                                 getStringKey(Configuration.PORT),
                                 Configuration.SEPARATOR,
                                 getStringKey(Configuration.SERVICE_NAME),
                                 Configuration.SEPARATOR
                                 );

            return builder.ToString();
        }

        public static string getExecutingAssemblyPath()
        {
            try
            {
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion

        #region properties
        
        /// <summary>
        /// Returns the constant itself, while buildUri uses the same string as an appSettings key.
        /// </summary>
        public static string ServiceName
        {
            get
            {
                return Configuration.SERVICE_NAME;
            }
        }
                
        public static string LogFileName
        {
            get
            {
                string logFileName = DEFAULT_LOG_FILE_NAME;
                if (Configuration.getStringKey(Configuration.LOG_FILE_NAME) != null)
                {
                    logFileName = Configuration.getStringKey(Configuration.LOG_FILE_NAME);
                }
                return logFileName;
            }
        }

        #endregion
    }
}
