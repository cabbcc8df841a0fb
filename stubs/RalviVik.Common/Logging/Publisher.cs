// Stand-in for the publisher base of the maker's common library RalviVik.Common (not in the repository).
using System;
using System.Collections.Generic;

namespace RalviVik.Common.Logging
{
    /// <summary>One message as handed to the publishers.</summary>
    public class LogEntry
    {
        public LogEntry(DateTime time, DWLogLevel level, string loggerName, string message)
        {
            Time = time;
            Level = level;
            LoggerName = loggerName;
            Message = message;
        }

        public DateTime Time { get; }
        public DWLogLevel Level { get; }
        public string LoggerName { get; }
        public string Message { get; }
    }

    /// <summary>A log target, created by type name from PublisherSettings and set up from its attributes.</summary>
    public abstract class Publisher
    {
        public virtual void Initialize(IDictionary<string, string> attributes)
        {
        }

        public abstract void Publish(LogEntry entry);

        protected static string FormatLine(LogEntry entry, string timeFormat)
        {
            return string.Format("{0} {1,-9} {2}{3}", entry.Time.ToString(timeFormat), entry.Level,
                entry.LoggerName == null ? "" : "[" + entry.LoggerName + "] ", entry.Message);
        }
    }
}
