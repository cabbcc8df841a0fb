/*
 * Reports errors to one of two places, chosen by configuration. When the boolean key
 * write.errors.to.log.file is present and true, each entry is appended to a text file beside the
 * executing assembly. Otherwise it goes to the Windows event log as an Error entry under the
 * service name. The three writeEntry overloads share this routing and differ only in how the
 * message text is built. If the file write fails, the entry falls back to the event log, with the
 * file error prepended.
 */
using System;
using System.IO;
using System.Diagnostics;

using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Common.Util
{
	public static class EventLogger
	{
        // error codes definitions
        private const int UNKNOWN_ERROR                 = 0;
        private const int CANNOT_OPEN_HOST              = 1;
        private const int CANNOT_READ_XML               = 2;
        private const int CANNOT_WRITE_XML              = 3;
        
        // human readable error messages
        private const string CANNOT_OPEN_HOST_MESSAGE   = "Host cannot be opened!";
        private const string CANNOT_READ_XML_MESSAGE    = "Cannot read xml file!";
        private const string CANNOT_WRITE_XML_MESSAGE   = "Cannot write xml file!";

        /// <summary>
        /// Registers the service name as both the event source and the log name, but only when that
        /// source is not yet known. Every event-log write below calls this first, so entries land
        /// in the log named after the service.
        /// </summary>
        public static void createEventLog()
        {
            // create event source
            if (EventLog.SourceExists(Configuration.ServiceName) == false)
            {
                EventLog.CreateEventSource(Configuration.ServiceName, Configuration.ServiceName);
            }
        }
        public static void writeEntry(Exception ex)
        {
            // The key is read twice. A null result is treated like false and sends the entry to
            // the event log; only an explicit true selects the file.
            if (Configuration.getBooleanKey("write.errors.to.log.file") != null && (bool)Configuration.getBooleanKey("write.errors.to.log.file"))
            {
                try
                {
                    string appDir = Configuration.getExecutingAssemblyPath();
                    // The second argument, true, opens the file in append mode and creates it if
                    // it does not exist, so entries build up across calls. The directory and file
                    // name are joined with a backslash.
                    TextWriter tw = new StreamWriter(appDir + @"\" + Configuration.LogFileName, true);
                    // Each entry has the local long time and short date in brackets, then the
                    // exception type name, then the message in single quotes on its own line. The
                    // extra NewLine before WriteLine leaves a blank line between entries.
                    tw.WriteLine("[" + DateTime.Now.ToLongTimeString() + " " + DateTime.Now.ToShortDateString() + "] " + ex.GetType() + Environment.NewLine + "'" + ex.Message + "'" + Environment.NewLine);
                    tw.Close();
                }
                catch (Exception exc)
                {
                    //in case of error while writing to the log file write error to EventViewer
                    createEventLog();
                    // The file error's message comes first, so the event records both why the file
                    // write failed and the original exception. If this event-log write also
                    // throws, that exception propagates to the caller.
                    EventLog.WriteEntry(Configuration.ServiceName, exc.Message + Environment.NewLine + ex.GetType() + Environment.NewLine + "'" + ex.Message + "'", EventLogEntryType.Error);
                }
            }
            else
            {
                createEventLog();
                EventLog.WriteEntry(Configuration.ServiceName, ex.GetType() + Environment.NewLine + "'" + ex.Message + "'", EventLogEntryType.Error);

            }
        }
        /// <summary>
        /// Uses the same routing as the Exception overload. The text is args.ToString(), which for
        /// a plain EventArgs is just its type name unless a subclass overrides it.
        /// </summary>
        public static void writeEntry(EventArgs args)
        {
            if (Configuration.getBooleanKey("write.errors.to.log.file") != null && (bool)Configuration.getBooleanKey("write.errors.to.log.file"))
            {
                try
                {
                    string appDir = Configuration.getExecutingAssemblyPath();
                    TextWriter tw = new StreamWriter(appDir + @"\" + Configuration.LogFileName, true);
                    tw.WriteLine("[" + DateTime.Now.ToLongTimeString() + " " + DateTime.Now.ToShortDateString() + "] " + args.GetType() + Environment.NewLine + "'" + args.ToString() + "'" + Environment.NewLine);
                    tw.Close();
                }
                catch (Exception exc)
                {
                    //in case of error while writing to the log file write error to EventViewer
                    createEventLog();
                    EventLog.WriteEntry(Configuration.ServiceName, exc.Message + Environment.NewLine + args.GetType() + Environment.NewLine + "'" + args.ToString() + "'", EventLogEntryType.Error);
                }
            }
            else
            {
                createEventLog();
                EventLog.WriteEntry(Configuration.ServiceName, args.GetType() + Environment.NewLine + "'" + args.ToString() + "'", EventLogEntryType.Error);

            }
        }
        /// <summary>
        /// Uses the same routing again, but the caller's string is written as is, with no type name
        /// or quotes around it.
        /// </summary>
        public static void writeEntry(string errorString)
        {
            if (Configuration.getBooleanKey("write.errors.to.log.file") != null && (bool)Configuration.getBooleanKey("write.errors.to.log.file"))
            {
                try
                {
                    string appDir = Configuration.getExecutingAssemblyPath();
                    TextWriter tw = new StreamWriter(appDir + @"\" + Configuration.LogFileName, true);
                    tw.WriteLine("[" + DateTime.Now.ToLongTimeString() + " " + DateTime.Now.ToShortDateString() + "] " + errorString + Environment.NewLine);
                    tw.Close();
                }
                catch (Exception exc)
                {
                    //in case of error while writing to the log file write error to EventViewer
                    createEventLog();
                    EventLog.WriteEntry(Configuration.ServiceName, exc.Message + Environment.NewLine + errorString, EventLogEntryType.Error);
                }
            }
            else
            {
                createEventLog();
                EventLog.WriteEntry(Configuration.ServiceName, errorString, EventLogEntryType.Error);
            }
        }

    }
}
