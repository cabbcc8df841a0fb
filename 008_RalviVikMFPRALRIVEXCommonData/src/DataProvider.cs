/*
 * Holds process-wide state in static fields: one shared IXDARELDataSet created when the class is
 * first used, logon details, a server name, address and port, and a GapiWrapper reference. Each
 * property is a plain get/set over its field with no validation or locking. Whatever one caller
 * assigns is therefore seen by all other code in the process until it is replaced.
 */
namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    public static class DataProvider
    {
        //static data members
        private static IXDARELDataSet s_ixdarelData = new IXDARELDataSet();
        /// <summary>
        /// Strings start empty rather than null, so readers see string.Empty until a value is
        /// assigned.
        /// </summary>
        private static string s_organization = string.Empty;
        private static string s_username = string.Empty;
        private static string s_password = string.Empty;
        /// <summary>
        /// LogonType and AServerPort read 0 until something sets them.
        /// </summary>
        private static int s_logonType = 0;
        private static string s_aServerName = string.Empty;
        private static string s_aServerAddress = string.Empty;
        private static int s_aServerPort = 0;
        /// <summary>
        /// Stays null until a caller assigns a wrapper, so every reader must allow for null.
        /// </summary>
        private static RalviVik.MFP.RALRIVEX.GapiWrapper.GapiWrapper s_gapiWrapper = null;
                
        #region properties

        /// <summary>
        /// ixdarelData
        /// </summary>
        public static IXDARELDataSet IXDARELData
        {
            get
            {
                return s_ixdarelData;
            }
            // Assigning a new dataset replaces the shared instance only for later reads. Code that
            // kept the old reference goes on using the old tables.
            set
            {
                s_ixdarelData = value;
            }
        }

        public static RalviVik.MFP.RALRIVEX.GapiWrapper.GapiWrapper GapiWrapper
        {
            get
            {
                return s_gapiWrapper;
            }
            set
            {
                s_gapiWrapper = value;
            }
        }

        public static int LogonType
        {
            get
            {
                return s_logonType;
            }
            set
            {
                s_logonType = value;
            }
        }

        public static int AServerPort
        {
            get
            {
                return s_aServerPort;
            }
            set
            {
                s_aServerPort = value;
            }
        }

        public static string Organization
        {
            get
            {
                return s_organization;
            }
            set
            {
                s_organization = value;
            }
        }

        public static string Password
        {
            get
            {
                return s_password;
            }
            set
            {
                s_password = value;
            }
        }

        /// <summary>
        /// User name
        /// </summary>
        public static string UserName
        {
            get
            {
                return s_username;
            }
            set
            {
                s_username = value;
            }
        }

        public static string AServerName
        {
            get
            {
                return s_aServerName;
            }
            set
            {
                s_aServerName = value;
            }
        }

        public static string AServerAddress
        {
            get
            {
                return s_aServerAddress;
            }
            set
            {
                s_aServerAddress = value;
            }
        }
        #endregion
    }
}
