// Stand-in for RalviVik.Common.Logging.InstanceLogger of the maker's common library (not in the repository).
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RalviVik.Common.Logging
{
    /// <summary>
    /// A named logger. It writes to the publishers that LoggingManager holds for the assembly that
    /// created it, each at or above the publisher's level. A message with args is formatted with
    /// string.Format; one without args is written as it is.
    /// </summary>
    public class InstanceLogger
    {
        private readonly Assembly source;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstanceLogger(string name)
            : this(name, false, Assembly.GetCallingAssembly())
        {
        }

        /// <param name="prefixName">True writes the logger's name in each line (as all callers ask).</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstanceLogger(string name, bool prefixName)
            : this(name, prefixName, Assembly.GetCallingAssembly())
        {
        }

        private InstanceLogger(string name, bool prefixName, Assembly source)
        {
            Name = name;
            PrefixName = prefixName;
            this.source = source;
        }

        public string Name { get; }
        public bool PrefixName { get; }

        public void Trace(string format, params object[] args) { Write(DWLogLevel.Trace, format, args); }
        public void Debug(string format, params object[] args) { Write(DWLogLevel.Debug, format, args); }
        public void Info(string format, params object[] args) { Write(DWLogLevel.Info, format, args); }
        public void Warning(string format, params object[] args) { Write(DWLogLevel.Warning, format, args); }
        public void Error(string format, params object[] args) { Write(DWLogLevel.Error, format, args); }

        /// <summary>The exception's type and message, at Debug.</summary>
        public void Debug(Exception ex) { Write(DWLogLevel.Debug, Describe(ex), null); }

        /// <summary>The exception's type and message and those of its inner exceptions, at Debug.</summary>
        public void DebugException(Exception ex)
        {
            var text = Describe(ex);
            for (var inner = ex?.InnerException; inner != null; inner = inner.InnerException)
                text += Environment.NewLine + "  inner: " + Describe(inner);
            Write(DWLogLevel.Debug, text, null);
        }

        /// <summary>The whole exception with its stack trace, at Debug.</summary>
        public void DebugExceptionStack(Exception ex) { Write(DWLogLevel.Debug, ex?.ToString(), null); }

        internal static string Describe(Exception ex)
        {
            return ex == null ? "(null exception)" : ex.GetType().FullName + ": " + ex.Message;
        }

        internal static string Format(string format, object[] args)
        {
            if (format == null)
                return string.Empty;
            return (args == null || args.Length == 0) ? format : string.Format(format, args);
        }

        private void Write(DWLogLevel level, string format, object[] args)
        {
            LoggingManager.GetInstance().Write(source, level, PrefixName ? Name : null, Format(format, args));
        }
    }
}
