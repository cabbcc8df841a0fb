// Stand-in for the logging settings classes of the maker's common library RalviVik.Common (not in the repository).
using System.Collections.Generic;

namespace RalviVik.Common.Logging
{
    /// <summary>All modules handed to LoggingManager.InitializeSingleton.</summary>
    public class LoggingManagementSettings
    {
        public bool Enabled { get; set; }
        public List<LoggingModuleSettings> Modules { get; set; } = new List<LoggingModuleSettings>();
    }

    /// <summary>The publishers of the loggers created in one assembly (matched by its simple name).</summary>
    public class LoggingModuleSettings
    {
        public string AssemblyName { get; set; }
        public List<PublisherSettings> Publishers { get; set; } = new List<PublisherSettings>();
        public bool Enabled { get; set; }
    }

    /// <summary>A publisher type, loaded by name from an assembly, its lowest level and its own attributes.</summary>
    public class PublisherSettings
    {
        public DWLogLevel LogLevel { get; set; }
        public bool Enabled { get; set; }
        public string AssemblyName { get; set; }
        public string TypeName { get; set; }
        public Dictionary<string, string> OtherAttributes { get; } = new Dictionary<string, string>();

        public void AddOtherAttributes(string key, string value)
        {
            OtherAttributes[key] = value;
        }
    }
}
