// Stand-in for RalviVik.Common.Logging.LoggingManager of the maker's common library (not in the repository).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RalviVik.Common.Logging
{
    /// <summary>
    /// Holds the publishers of each module. Loggers ask it, per message, for the publishers of the
    /// assembly they were created in. A new InitializeSingleton replaces the previous settings.
    /// </summary>
    public class LoggingManager
    {
        private static readonly LoggingManager Instance = new LoggingManager();
        private readonly object sync = new object();
        private Dictionary<string, List<KeyValuePair<DWLogLevel, Publisher>>> modules =
            new Dictionary<string, List<KeyValuePair<DWLogLevel, Publisher>>>(StringComparer.OrdinalIgnoreCase);

        private LoggingManager()
        {
        }

        public static LoggingManager GetInstance()
        {
            return Instance;
        }

        public void InitializeSingleton(LoggingManagementSettings settings)
        {
            var newModules = new Dictionary<string, List<KeyValuePair<DWLogLevel, Publisher>>>(StringComparer.OrdinalIgnoreCase);
            if (settings != null && settings.Enabled && settings.Modules != null)
            {
                foreach (var module in settings.Modules)
                {
                    if (!module.Enabled || module.Publishers == null)
                        continue;
                    var publishers = new List<KeyValuePair<DWLogLevel, Publisher>>();
                    foreach (var ps in module.Publishers)
                    {
                        if (!ps.Enabled || ps.LogLevel == DWLogLevel.None)
                            continue;
                        var type = Assembly.Load(ps.AssemblyName).GetType(ps.TypeName, true);
                        var publisher = (Publisher)Activator.CreateInstance(type);
                        publisher.Initialize(ps.OtherAttributes);
                        publishers.Add(new KeyValuePair<DWLogLevel, Publisher>(ps.LogLevel, publisher));
                    }
                    newModules[module.AssemblyName] = publishers;
                }
            }
            lock (sync)
            {
                modules = newModules;
            }
        }

        internal void Write(Assembly source, DWLogLevel level, string loggerName, string message)
        {
            List<KeyValuePair<DWLogLevel, Publisher>> publishers;
            lock (sync)
            {
                if (!modules.TryGetValue(source.GetName().Name, out publishers))
                    return;
            }
            var entry = new LogEntry(DateTime.Now, level, loggerName, message);
            foreach (var p in publishers)
            {
                if (level >= p.Key)
                    p.Value.Publish(entry);
            }
        }
    }
}
