/*
 * Writes a CSV-style audit of file versions under a directory tree to the NLog logger named
 * fileauditlog. FileLog logs a header row and has DirectoryRecursion list the subfolders and their
 * files depth-first, then lists the files directly in the starting folder. Each file row is
 * "version,original name", or ",path" when the file has no original file name.
 */
using System;
using System.IO;
using System.Diagnostics;
using DrabeTia.Libraries.Diagnostics;

using NLog;

namespace DrabeTia.Client
{
    /// <summary>
    /// Class to log dir and file version properties in CSV form
    /// </summary>

    static class	FileAudit
    {
        static FileAudit()
        {
        }

        
        /// <summary>
        /// Rows go out at Debug level, so they appear only if the fileauditlog rules let Debug
        /// through; output is a String.Format pattern filled from data.
        /// </summary>
        public static void Log(string output, params object[] data)
        {
            string formattedoutput = String.Format(output, data);
            var loggerAudit = LogManager.GetLogger("fileauditlog");
            loggerAudit.Debug(formattedoutput);
        }

        
        public static void FileLog(string Directory)
        {
            // 
            // accepts a parent directory
            // recurses through all child dirs,
            // and lists all files contained
            string ParentDir;

            ParentDir = Directory;
            // The leading comma leaves the first CSV column empty for header rows.
            Log(",Directory log for: {0}", Directory);
            try
            {
                DirectoryRecursion(ParentDir);
                if (System.IO.Directory.Exists(ParentDir))
                {
                    foreach (var file1 in System.IO.Directory.GetFiles(ParentDir))
                    {
                        FileVersionInfo fiVersion = FileVersionInfo.GetVersionInfo(file1);
                        if (fiVersion.OriginalFilename == null)
                            Log(",{0}", fiVersion.FileName);
                        else
                            Log("{0},{1}", fiVersion.FileVersion, fiVersion.OriginalFilename);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the walk stops the rest of this directory's listing, and
                // only its message is recorded, through the shared Diagnostics logger rather than
                // the audit log.
                DrabeTia.Libraries.Diagnostics.Logger.Debug("Error logging files for dir={0}", Directory);
                DrabeTia.Libraries.Diagnostics.Logger.Debug("Error is {0}", ex.Message);
            }
        }

        /// <summary>
        /// Returns ParentDir unchanged, which lets the caller recurse and then list the same folder
        /// in one expression.
        /// </summary>
        static string DirectoryRecursion(string ParentDir)
        {
            DirectoryInfo di;
            string[] dirs;
            string[] files;
            FileVersionInfo fiVersion;

            di = new System.IO.DirectoryInfo(ParentDir);
            if (!di.Exists)
            {
                Log("Directory doesn't exist, skipping: {0}", di.FullName);
                // The missing folder is only noted here; FileLog's own Exists check then skips
                // listing its files.
                return ParentDir;
            }


            // Only subfolders are listed here; files directly in the starting folder are logged by FileLog.
            dirs = Directory.GetDirectories(ParentDir);
            foreach (var Dir in dirs)
            {
                // Recursing first means descendants are logged before their parent: for A\B\C, the
                // C row and its files come before the B row.
                files = Directory.GetFiles(DirectoryRecursion(Dir));
                Log(",{0}", Dir);

                foreach (var file1 in files)
                {
                    fiVersion = FileVersionInfo.GetVersionInfo(file1);
                    if (fiVersion.OriginalFilename == null)
                        Log(",{0}", fiVersion.FileName);
                    else
                        Log("{0},{1}", fiVersion.FileVersion, fiVersion.OriginalFilename);
                }
            }
            return ParentDir;
        }

    }
}//namespace DrabeTia.Client
