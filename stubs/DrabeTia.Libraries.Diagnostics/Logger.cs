// Stand-in for the maker's DrabeTia.Libraries.Diagnostics.Logger (not in the repository): the static
// Debug/Info/Warning/Error/Fatal calls of the dictation client, handed on to NLog (logger "DrabeTia"),
// which writes them where the program's NLog configuration says.
using System;
using NLog;

namespace DrabeTia.Libraries.Diagnostics
{
    public static class Logger
    {
        private static readonly NLog.Logger log = LogManager.GetLogger("DrabeTia");

        public static void Debug() => log.Debug(string.Empty);
        public static void Debug(string message) => log.Debug(message);
        public static void Debug(string format, params object[] args) => log.Debug(format, args);
        public static void Debug(string message, Exception exception) => log.Debug(exception, message);

        public static void Info(string message) => log.Info(message);
        public static void Info(string format, params object[] args) => log.Info(format, args);
        public static void Info(string message, Exception exception) => log.Info(exception, message);

        public static void Warning(string message) => log.Warn(message);
        public static void Warning(string format, params object[] args) => log.Warn(format, args);
        public static void Warning(string message, Exception exception) => log.Warn(exception, message);
        public static void Warning(Exception exception) => log.Warn(exception, exception.Message);

        public static void Error(string message) => log.Error(message);
        public static void Error(string format, params object[] args) => log.Error(format, args);
        public static void Error(string message, Exception exception) => log.Error(exception, message);
        public static void Error(Exception exception) => log.Error(exception, exception.Message);

        public static void Fatal(string message) => log.Fatal(message);
        public static void Fatal(string format, params object[] args) => log.Fatal(format, args);
        public static void Fatal(string message, Exception exception) => log.Fatal(exception, message);
        public static void Fatal(Exception exception) => log.Fatal(exception, exception.Message);
    }
}
