/*
 * Builds the upload service's default configuration and log file paths from two base folders. One
 * folder is per-user and the other is machine-wide. The two directory strings are computed once
 * when the type initializes. Each property getter then joins a fixed file name onto one of them
 * with Path.Combine on every read. The service variants reuse the same file names as the per-user
 * ones and differ only in their directory.
 */
using System.IO;
using System;

namespace RalviVik.UploadService.App
{
    public class Options
    {
        #region Private Fields & Constants
        /// <summary>
        /// Per-user settings and logs live under LocalApplicationData and machine-wide ones under
        /// CommonApplicationData, both in the same RalviVik\UploadService subfolder.
        /// </summary>
        private static readonly string DefaultConfigurationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalviVik\\UploadService");
        private static readonly string DefaultServiceConfigurationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RalviVik\\UploadService");
        #endregion


        /// <summary>
        /// Per-user config path, for example
        /// LocalApplicationData\RalviVik\UploadService\DWUploadService.config.
        /// </summary>
        public static string DefaultConfigurationFilename
        {
            get
            {
                return Path.Combine(DefaultConfigurationDirectory, "DWUploadService.config");
            }
        }

        /// <summary>
        /// Uses the same file name as DefaultConfigurationFilename, so only the
        /// CommonApplicationData base keeps the two files apart.
        /// </summary>
        public static string DefaultServiceConfigurationFilename
        {
            get
            {
                return Path.Combine(DefaultServiceConfigurationDirectory, "DWUploadService.config");
            }
        }

        /// <summary>
        /// The three per-user log paths share the configuration directory and differ only by their
        /// _Errors or _Debug suffix.
        /// </summary>
        public static string DefaultErrorLogfile
        {
            get
            {
                return Path.Combine(DefaultConfigurationDirectory, "DWUploadService_Errors.log");
            }
        }

        public static string DefaultInfoLogfile
        {
            get
            {
                return Path.Combine(DefaultConfigurationDirectory, "DWUploadService.log");
            }
        }

        public static string DefaultDebugLogfile
        {
            get
            {
                return Path.Combine(DefaultConfigurationDirectory, "DWUploadService_Debug.log");
            }
        }

        /// <summary>
        /// Machine-wide counterparts of the per-user log paths, with matching file names under
        /// CommonApplicationData.
        /// </summary>
        public static string DefaultServiceErrorLogfile
        {
            get
            {
                return Path.Combine(DefaultServiceConfigurationDirectory, "DWUploadService_Errors.log");
            }
        }

        public static string DefaultServiceInfoLogfile
        {
            get
            {
                return Path.Combine(DefaultServiceConfigurationDirectory, "DWUploadService.log");
            }
        }

        public static string DefaultServiceDebugLogfile
        {
            get
            {
                return Path.Combine(DefaultServiceConfigurationDirectory, "DWUploadService_Debug.log");
            }
        }
    }
}
