/*
 * Groups the exception types raised while reading, validating and writing the configuration file;
 * the outer class holds nothing else. All derive from ConfigurationFileException, so one catch
 * covers every configuration failure. The missing-connection-section errors further derive from
 * SyntaxErrorException, so code catching syntax errors also sees them. Messages come either from a
 * wrapped exception or from the Strings resources.
 */
using RalviVik.Common.Logging;

using RalviVik.UploadService.Configuration;
using RalviVik.UploadService.Resources;



namespace RalviVik.UploadService
{
    public class ConfigurationFile
    {
        public ConfigurationFile()
        {

        }

        #region Exceptions

        [System.Serializable]
        public class ConfigurationFileException : System.Exception
        {
            /// <summary>
            /// Uses the inner exception's message as its own, so the wrapper shows the underlying
            /// error text.
            /// </summary>
            public ConfigurationFileException(System.Exception innerException) :
                base(innerException.Message, innerException)
            {
            }

            /// <summary>
            /// For subclasses that supply a ready, localized message and no inner exception.
            /// </summary>
            protected ConfigurationFileException(System.String localizedMessage) :
                base(localizedMessage)
            {
            }
        }

        [System.Serializable]
        public class FileChangedOnDiscException : ConfigurationFileException
        {
            /// <summary>
            /// The resource string is formatted with the file name as its single argument.
            /// </summary>
            public FileChangedOnDiscException(System.String configFilename) :
                base(System.String.Format(Strings.ConfigurationFile_FileChangedOnDiscException, configFilename))
            {
            }
        }

        [System.Serializable]
        public class SyntaxErrorException : ConfigurationFileException
        {
            public SyntaxErrorException(System.Exception innerException) :
                base(innerException)
            {
            }

            protected SyntaxErrorException(System.String localizedMessage) :
                base(localizedMessage)
            {
            }
        }

        /// <summary>
        /// Raised by Read when the Connection section is absent. Its two subclasses narrow this to
        /// a missing Login or AuthenticationServer entry, so catching this type covers all three
        /// cases.
        /// </summary>
        [System.Serializable]
        public class ConnectionConfigurationMissingException : SyntaxErrorException
        {
            public ConnectionConfigurationMissingException() :
                base(Strings.ConfigurationFile_ConnectionSettingsMissingException)
            {
            }

            protected ConnectionConfigurationMissingException(System.String localizedMessage) :
                base(localizedMessage)
            {
            }
        }

        [System.Serializable]
        public class ConnectionLoginConfigurationMissing : ConnectionConfigurationMissingException
        {
            public ConnectionLoginConfigurationMissing() :
                base(Strings.ConfigurationFile_ConnectionLoginConfigurationMissing)
            {
            }
        }

        [System.Serializable]
        public class ConnectionASConfigurationMissing : ConnectionConfigurationMissingException
        {
            public ConnectionASConfigurationMissing() :
                base(Strings.ConfigurationFile_ConnectionASConfigurationMissing)
            {
            }
        }

        [System.Serializable]
        public class FileDoesNotExistException : ConfigurationFileException
        {
            public FileDoesNotExistException(System.Exception innerException) :
                base(innerException)
            {
            }
        }

        [System.Serializable]
        public class ReadException : ConfigurationFileException
        {
            public ReadException(System.Exception innerException) :
                base(innerException)
            {
            }
        }

        [System.Serializable]
        public class WriteException : ConfigurationFileException
        {
            public WriteException(System.Exception innerException) :
                base(innerException)
            {
            }
        }

        #endregion
    }
}
