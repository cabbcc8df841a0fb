// Stand-in for ConfigurationMetadataException of the dictation data library
// (Drabetia.Dictation.Data.Configuration), which is not in the repository: a fault between the configuration
// metadata and the configuration class.
using System;
using System.Globalization;

namespace Drabetia.Dictation.Data.Configuration
{
    [Serializable]
    public class ConfigurationMetadataException : Exception
    {
        public ConfigurationMetadataException(string message)
            : base(message)
        {
        }

        public ConfigurationMetadataException(Exception innerException, string format, params object[] args)
            : base(String.Format(CultureInfo.InvariantCulture, format, args), innerException)
        {
        }
    }
}
