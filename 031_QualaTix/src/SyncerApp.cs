/*
 * Starts the application as a single-instance Windows Forms program driven by command-line
 * arguments. Main derives a command word from the first argument and stores GUIDs and directories
 * in static fields. For sync commands it also stores the desktop maximum IDs and version. It then
 * lets SingleInstanceController pick the main form for that command. FindCorrectVersionOfFile uses
 * the two stored data directories to decide which copy of a database file to open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace QualaTix
{
    /// <summary>
    /// Static fields serve as shared settings that Main fills before the controller runs;
    /// OnCreateMainForm and FindCorrectVersionOfFile read them.
    /// </summary>
    static class SyncerApp
    {
        public static string SyncServicePW = "{SYNC-SERVICE-PASSWORD}";
        /// <summary>
        /// Left empty unless SetVirtualStoreDataFilesDirectory finds the expected folder.
        /// </summary>
        public static string VirtualStoreDataDirectory = String.Empty;
        public static string BravoTroDataDirectory = String.Empty;
        public static string BravoTroDirectory = String.Empty;
        public static string CurrentCommand = String.Empty;
        public static string UserSyncGUID = String.Empty;
        public static string DesktopGUID = String.Empty;
        public static Int64 MaxDesktopNoteID = -1;
        public static Int64 MaxDesktopCategoryID = -1;
        public static double CurrentBravoTroVersion = 0;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string[] commandArgs = Environment.GetCommandLineArgs();
            // Entry 0 is the program path, so three or fewer entries means no command is given and
            // nothing runs.
            if (commandArgs != null && commandArgs.Length > 3)
            {
                CurrentCommand = string.Empty;
                // Matching is by substring, so SYNCOPEN and SYNCCREATE are checked before SYNC,
                // which they also contain. An argument matching none of them leaves the command
                // empty.
                if (commandArgs[1].IndexOf("UPLOAD") >= 0)
                {
                    CurrentCommand = "UPLOAD";
                }
                else if (commandArgs[1].IndexOf("SYNCOPEN") >= 0)
                {
                    CurrentCommand = "SYNCOPEN";
                }
                else if (commandArgs[1].IndexOf("SYNCCREATE") >= 0)
                {
                    CurrentCommand = "SYNCCREATE";
                }
                else if (commandArgs[1].IndexOf("SYNC") >= 0)
                {
                    CurrentCommand = "SYNC";
                }
                else if (commandArgs[1].IndexOf("VALIDATE") >= 0)
                {
                    CurrentCommand = "VALIDATE";
                }

                UserSyncGUID = commandArgs[2].Trim(' ', '"');
                DesktopGUID = commandArgs[3].Trim(' ', '"');

                SetVirtualStoreDataFilesDirectory();

                // Quotes and spaces are trimmed and any trailing backslashes are replaced by
                // exactly one, so Data and Data\ both become Data\.
                BravoTroDataDirectory = commandArgs[4].Trim(' ', '"').TrimEnd('\\') + @"\";
                BravoTroDirectory = commandArgs[5].Trim(' ', '"').TrimEnd('\\') + @"\";
                // True for SYNC, SYNCOPEN and SYNCCREATE, which all take three further arguments;
                // Int64.Parse and Double.Parse throw on malformed values.
                if (CurrentCommand.IndexOf("SYNC") >= 0)
                {
                    MaxDesktopNoteID = Int64.Parse(commandArgs[6].Trim(' ', '"'));
                    MaxDesktopCategoryID = Int64.Parse(commandArgs[7].Trim(' ', '"'));
                    CurrentBravoTroVersion = Double.Parse(commandArgs[8].Trim(' ', '"'));

                }

                // Only a recognised command starts the controller, so OnCreateMainForm always
                // finds a matching branch.
                if (CurrentCommand.Length > 0)
                {
                    SingleInstanceController controller = new SingleInstanceController();
                    controller.Run(commandArgs);
                }
            }
        }

        /// <summary>
        /// index + 8 keeps AppData plus the one character after it before the VirtualStore subpath
        /// is appended. The result is stored only if both folder levels exist.
        /// </summary>
        private static void SetVirtualStoreDataFilesDirectory()
        {
            VirtualStoreDataDirectory = String.Empty;

            string appDataPath = Application.UserAppDataPath;

            System.Text.StringBuilder sbPath = new System.Text.StringBuilder();

            int index = appDataPath.IndexOf("AppData");
            if (index > 0)
            {
                sbPath.Append(appDataPath.Remove(index + 8) + @"Local\VirtualStore\ProgramData\");
                if (Directory.Exists(sbPath.ToString()))
                {
                    sbPath.Append(@"LorreVia\BravoTro\Data Files\");
                    if (Directory.Exists(sbPath.ToString()))
                    {
                        VirtualStoreDataDirectory = sbPath.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the path under BravoTroDataDirectory unless databaseDir contains NSMAIN and the
        /// file exists in both locations. In that case the copy with the later write time wins, and
        /// the virtual store copy wins ties.
        /// </summary>
        public static string FindCorrectVersionOfFile(string databaseDir, string fileName)
        {
            string bravoTroFilePath = string.Format("{0}Databases\\{1}\\{2}", BravoTroDataDirectory, databaseDir, fileName);
            string virtualStoreFilePath = string.Format("{0}Databases\\{1}\\{2}", VirtualStoreDataDirectory, databaseDir, fileName);

            string returnFilePath = String.Empty;

            if (databaseDir.IndexOf("NSMAIN") >= 0 && File.Exists(virtualStoreFilePath) && File.Exists(bravoTroFilePath))
            {
                DateTime writeTime = File.GetLastWriteTime(bravoTroFilePath);
                DateTime virtualWriteTime = File.GetLastWriteTime(virtualStoreFilePath);

                if (virtualWriteTime >= writeTime)
                {
                    returnFilePath = virtualStoreFilePath;
                }
                else
                {
                    returnFilePath = bravoTroFilePath;
                }

            }
            else
            {
                returnFilePath = bravoTroFilePath;
            }

            return (returnFilePath);
        }


        /// <summary>
        /// IsSingleInstance makes a second launch hand over to the running instance, which receives
        /// it through StartupNextInstance, instead of opening another window.
        /// </summary>
        public class SingleInstanceController : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
        {

            public SingleInstanceController()
            {
                IsSingleInstance = true;
                StartupNextInstance += this_StartupNextInstance;
            }

           

            void this_StartupNextInstance(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
            {
            }

            /// <summary>
            /// Chooses the main form from CurrentCommand; the three sync commands share SyncForm
            /// and differ only in its two flags.
            /// </summary>
            protected override void OnCreateMainForm()
            {

                if (CurrentCommand == "UPLOAD")
                {
                    MainForm = new UploadForm();     
                }
                else if (CurrentCommand == "SYNCOPEN")
                {
                    MainForm = new SyncForm(true, false);
                }
                else if (CurrentCommand == "SYNCCREATE")
                {
                    MainForm = new SyncForm(true, true);
                }
                else if (CurrentCommand == "SYNC")
                {
                    MainForm = new SyncForm(false, false);
                }
                else if (CurrentCommand == "VALIDATE")
                {
                    MainForm = new ValidateForm();
                }
            }
        }
        



    }
    

}
