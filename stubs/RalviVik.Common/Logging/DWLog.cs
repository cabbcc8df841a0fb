// Stand-in for RalviVik.Common.Logging.DWLog of the maker's common library (not in the repository).
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RalviVik.Common.Logging
{
    /// <summary>Static logging: writes to the publishers of the calling assembly's module, as InstanceLogger does.</summary>
    public static class DWLog
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Information(string message)
        {
            LoggingManager.GetInstance().Write(Assembly.GetCallingAssembly(), DWLogLevel.Info, null, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Debug(string message)
        {
            LoggingManager.GetInstance().Write(Assembly.GetCallingAssembly(), DWLogLevel.Debug, null, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Error(string message)
        {
            LoggingManager.GetInstance().Write(Assembly.GetCallingAssembly(), DWLogLevel.Error, null, message);
        }

        /// <summary>The whole exception, at level Exception.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Exception(Exception ex)
        {
            LoggingManager.GetInstance().Write(Assembly.GetCallingAssembly(), DWLogLevel.Exception, null, ex?.ToString());
        }

        /// <summary>The message and then the whole exception, at the given level.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Exception(DWLogLevel level, Exception ex, string message)
        {
            LoggingManager.GetInstance().Write(Assembly.GetCallingAssembly(), level, null, message + Environment.NewLine + ex);
        }
    }
}
