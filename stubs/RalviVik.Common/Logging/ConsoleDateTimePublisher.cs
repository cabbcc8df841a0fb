// Stand-in for RalviVik.Common.Logging.ConsoleDateTimePublisher of the maker's common library (not in the repository).
using System;

namespace RalviVik.Common.Logging
{
    /// <summary>Writes each message to the console, time-stamped.</summary>
    public class ConsoleDateTimePublisher : Publisher
    {
        private static readonly object Sync = new object();

        public override void Publish(LogEntry entry)
        {
            lock (Sync)
            {
                Console.WriteLine(FormatLine(entry, "yyyy-MM-dd HH:mm:ss.fff"));
            }
        }
    }
}
