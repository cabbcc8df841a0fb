/*
 * Installer helpers that register, replace and remove self-installing Windows services, edit
 * registry keys and values, and check network and database prerequisites, mostly rethrowing
 * failures as InstallException. The high-level routines (DistributerClient_Install,
 * CleanUpAndInstallBoldService, RemoveAndStopBoldService, DisableAutomaticUpdates) read a
 * service's ImagePath from HKLM\SYSTEM\CurrentControlSet\Services. They compare it with a path
 * built by BuildPath, then call the process, service, file and registry wrappers in a fixed order.
 * Several wrap their work in a system-modal Abort/Retry/Ignore loop, so the user can repeat a
 * failed step, skip it, or cancel the install. Every launched command except
 * ExecuteProcessAndWaitForExit runs without being awaited, so fixed sleeps pace the steps. No
 * state is kept between calls apart from the registry, the file system and the running processes.
 */
using System;
using System.Data;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Configuration.Install;
using System.Runtime.CompilerServices;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlClient;
using DistClient_CustomActions.RenraFen.Enumerations;

namespace DistClient_CustomActions.RenraFen.InstallHelpers
{
    public static class modInstallHelpers
    {
        #region API Calls

        [DllImport("user32", EntryPoint = "GetDesktopWindow", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern Int64 GetDesktopWindow();

        /// <summary>
        /// Binds the ANSI FindWindowA export; VBByRefStr marshals both strings with by-reference
        /// string semantics, which is why callers must pass them with ref.
        /// </summary>
        [DllImport("user32", EntryPoint = "FindWindowA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern Int64 FindWindow([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpClassName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpWindowName);

        #endregion

        /// <summary>
        /// Outcome of TCPCommsCheck. Success becomes true once any resolved address accepted a
        /// connection. Message collects one paragraph per lookup or connection attempt, each
        /// followed by a blank line, ready to show to the user.
        /// </summary>
        public class TCPCommsResult
        {
            private bool m_bSuccess = false;
            private string m_sMessage = "";

            public bool Success { get { return this.m_bSuccess; } set { this.m_bSuccess = value; } }
            public string Message { get { return this.m_sMessage; } set { this.m_sMessage = value; } }
            


            public TCPCommsResult(bool bSuccess, string sMessage)
            {
                this.Success = bSuccess;
                this.Message = sMessage;
            }
        }








        #region MSMInitializationENUMS

        /// <summary>
        /// Suffixes for the per-configuration value names that WriteMSMConfigToRegistry builds as
        /// "Config  " + number + " " + suffix. K_S_MSM_SYSCONF is the exception: it names a single
        /// value holding the number of the active configuration.
        /// </summary>
        internal const string K_S_MSM_ACTIVE_CONFIG = "Active";
        internal const string K_S_MSM_CONFIG_NAME = "Configuration Name";
        internal const string K_S_MSM_DBBCKSERVICE_MAIN = "Main Backup Database Server";
        internal const string K_S_MSM_COMPUTER_MAIN = "Main Computer";
        internal const string K_S_MSM_DBNAME_MAIN = "Main Database Name";
        internal const string K_S_MSM_DBPASSWD_MAIN = "Main Database Param";
        internal const string K_S_MSM_DBSERVICE_MAIN = "Main Database Server";
        internal const string K_S_MSM_DBSERVER_NAME = "Main Database Server Name";
        internal const string K_S_MSM_DB_TYPE = "Main Database Type";
        internal const string K_S_MSM_DBUSER_MAIN = "Main Database User";
        internal const string K_S_MSM_PASSWD_MAIN = "Main Param";
        internal const string K_S_MSM_USERNAME_MAIN = "Main User Name";
        internal const string K_S_MSM_SYSCONF = "System Configuration";


        #endregion














        #region DistClient

        /// <summary>
        /// Identity of the distribution client service: its executable file name, its key name
        /// under the Services registry key, and its process name as GetProcessesByName expects it
        /// (no extension). Also its user-facing description, and the TCP port that TCPCommsCheck
        /// probes on the chosen server.
        /// </summary>
        internal const string K_S_DISTCLIENT_TARGET_FILENAME = "DistClient.exe";
        internal const string K_S_DISTCLIENT_TARGET_SERVICENAME = "BOLD_DISTCLIENT";
        internal const string K_S_DISTCLIENT_TARGET_PROCESSNAME = "DISTCLIENT";
        internal const string K_S_DISTCLIENT_TARGET_DESCR = "Distributer Client Service";
        internal const int K_S_DISTCLIENT_PORT = 7007;

        #endregion







        /// <summary>
        /// Writes one numbered configuration as twelve values under the HKCU Initialization key.
        /// For example, iConfigNumber 2 with iActive 1 gives "Config  2 Active" = 1 (DWORD),
        /// "Config  2 Configuration Name" = sConfigName and so on, then sets "System Configuration"
        /// to 2. Writing stops at the first failure, and values already written stay in place.
        /// </summary>
        public static void WriteMSMConfigToRegistry(int iConfigNumber, int iActive, string sConfigName, string sMainBackupDBServer, string sMainComputer, string sMainDBName, string sMainDBParam, string sMainDBServer, string sMainDBServerName, int iMainDBType, string sMainDBUser, string sMainParam, string sMainUserName)
        {
            try
            {
                // The DWORD values are passed as strings and the registry API converts them to
                // integers, so a non-numeric string fails at this call and comes back as an
                // InstallException.
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_ACTIVE_CONFIG, RegistryValueKind.DWord, Conversions.ToString(iActive));
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_CONFIG_NAME, RegistryValueKind.String, sConfigName);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DBBCKSERVICE_MAIN, RegistryValueKind.String, sMainBackupDBServer);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_COMPUTER_MAIN, RegistryValueKind.String, sMainComputer);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DBNAME_MAIN, RegistryValueKind.String, sMainDBName);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DBPASSWD_MAIN, RegistryValueKind.String, sMainDBParam);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DBSERVICE_MAIN, RegistryValueKind.String, sMainDBServer);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DBSERVER_NAME, RegistryValueKind.String, sMainDBServerName);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DB_TYPE, RegistryValueKind.DWord, Conversions.ToString(iMainDBType));
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_DBUSER_MAIN, RegistryValueKind.String, sMainDBUser);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_PASSWD_MAIN, RegistryValueKind.String, sMainParam);
                modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", "Config  " + Conversions.ToString(iConfigNumber) + " " + K_S_MSM_USERNAME_MAIN, RegistryValueKind.String, sMainUserName);

                // Only an active configuration updates the shared selector value; writing an
                // inactive one leaves any earlier selection untouched.
                if (iActive == 1)
                {
                    modInstallHelpers.SetHKCURegistryValue(@"Software\RenraFen\Manitou\Manitou System Manager\MSM\Initialization", K_S_MSM_SYSCONF, RegistryValueKind.DWord, Conversions.ToString(iConfigNumber));
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }


        /// <summary>
        /// Kills every process whose name matches sProcessName, given without ".exe", then
        /// optionally sleeps iSleep milliseconds. Kill returns without waiting for the process to
        /// end, so the sleep is what gives it time to release its files before a later delete. An
        /// empty name or no matching process does nothing.
        /// </summary>
        public static void KillProcess(string sProcessName, int iSleep = 0)
        {
            try
            {
                if (sProcessName != "")
                {
                    Process[] processes = System.Diagnostics.Process.GetProcessesByName(sProcessName);
                    foreach (Process p in processes)
                    {
                        p.Kill();
                    }

                    // Give the running process some time to shut down and release resources.
                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }



        /// <summary>
        /// Stops a service by launching "net stop &lt;name&gt;" hidden and not waiting for it. The
        /// exit code of net is never read, so a stop that net itself rejects raises nothing here;
        /// only failing to launch net throws. iSleep is the only delay before the caller moves on,
        /// which is why DestroyBoldService passes 2000 ms.
        /// </summary>
        public static void StopService(string sServiceName, int iSleep = 0)
        {
            try
            {
                if (sServiceName != "")
                {
                    ProcessStartInfo Info = new ProcessStartInfo();
                    Info.FileName = "net";
                    Info.Arguments = "stop " + sServiceName;
                    Info.CreateNoWindow = true;
                    Info.UseShellExecute = false;
                    Process.Start(Info);

                    // Give the running process some time to shut down and release resources.
                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Starts sCommand with sArguments in a hidden window and then sleeps iSleep ms. With
        /// UseShellExecute false, sCommand must be an executable that can be started directly. The
        /// Process object is dropped, so there is no wait and no exit code.
        /// </summary>
        public static void ExecuteProcess(string sCommand, string sArguments = "", int iSleep = 0)
        {
            try
            {
                if (sCommand != "")
                {
                    ProcessStartInfo Info = new ProcessStartInfo();
                    Info.FileName = sCommand;
                    Info.Arguments = sArguments;
                    Info.CreateNoWindow = true;
                    Info.UseShellExecute = false;
                    Process.Start(Info);

                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Blocks until the command exits. iTimeOut above 0 waits at most that many milliseconds
        /// and then returns even if the process is still running; 0 or less waits with no limit.
        /// CreateNoWindow is always the inverse of bUseShellExecute.
        /// </summary>
        public static void ExecuteProcessAndWaitForExit(string sCommand, string sArguments = "", int iTimeOut = 0, bool bUseShellExecute = false)
        {
            try
            {
                if (sCommand != "")
                {
                    Process p = new Process();
                    p.StartInfo.FileName = sCommand;
                    p.StartInfo.Arguments = sArguments;
                    p.StartInfo.CreateNoWindow = ! bUseShellExecute;
                    p.StartInfo.UseShellExecute = bUseShellExecute;
                    p.Start();

                    if (iTimeOut > 0)
                    {
                        p.WaitForExit(iTimeOut);
                    }
                    else
                    {
                        p.WaitForExit();
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Counterpart of StopService using "net start &lt;name&gt;", with the same
        /// launch-and-forget rule. InstallAndStartBoldService passes no sleep, so the service may
        /// still be starting when that method returns.
        /// </summary>
        public static void StartService(string sServiceName, int iSleep = 0)
        {
            try
            {
                if (sServiceName != "")
                {
                    ProcessStartInfo Info = new ProcessStartInfo();
                    Info.FileName = "net";
                    Info.Arguments = "start " + sServiceName;
                    Info.CreateNoWindow = true;
                    Info.UseShellExecute = false;
                    Process.Start(Info);

                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Runs the service executable itself with "-remove" so it unregisters itself.
        /// sServiceAppPath is the executable path, as read from ImagePath, so it must name an
        /// existing file or Process.Start throws.
        /// </summary>
        public static void RemoveBoldService(string sServiceAppPath, int iSleep = 0)
        {
            try
            {
                if (sServiceAppPath != "")
                {
                    ProcessStartInfo Info = new ProcessStartInfo();
                    Info.FileName = sServiceAppPath;
                    Info.Arguments = "-remove";
                    Info.CreateNoWindow = true;
                    Info.UseShellExecute = false;
                    Process.Start(Info);

                    // Give the running process some time to shut down and release resources.
                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Runs the service executable with "-install", adding sAdditionalArguments after a space
        /// when that string is not empty. For example, C:\App\DistClient.exe with "srv01" runs
        /// "C:\App\DistClient.exe -install srv01"; DistributerClient_Install passes the server name
        /// this way.
        /// </summary>
        public static void InstallBoldService(string sServiceAppPath, string sAdditionalArguments = "", int iSleep = 0)
        {
            try
            {
                if (sServiceAppPath != "")
                {
                    ProcessStartInfo Info = new ProcessStartInfo();
                    Info.FileName = sServiceAppPath;
                    Info.Arguments = "-install" + (sAdditionalArguments == "" ? "" : " " + sAdditionalArguments);
                    Info.CreateNoWindow = true;
                    Info.UseShellExecute = false;
                    Process.Start(Info);

                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// A missing file, or an empty path, is skipped silently. A file still in use makes
        /// File.Delete throw, which is rethrown as InstallException.
        /// </summary>
        public static void DeleteFile(string sFilePath, int iSleep = 0)
        {
            try
            {
                if (sFilePath != "" && File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);

                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Same guard as DeleteFile. With bRecursive false, Directory.Delete throws unless the
        /// directory is empty.
        /// </summary>
        public static void DeleteDirectory(string sDirectory, bool bRecursive = false, int iSleep = 0)
        {
            try
            {
                if (sDirectory != "" && Directory.Exists(sDirectory))
                {
                    Directory.Delete(sDirectory, bRecursive);

                    if (iSleep > 0)
                    {
                        System.Threading.Thread.Sleep(iSleep);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #region Services/Applications

        public static void DestroyBoldService(string sAppPath, string sServiceName, string sProcessName, bool bDeleteFile = false)
        {
            // NOTE:  This deals ONLY with a "canonical" Bold service, one that has been 
            //        self-installable and also self-removable with the command-line
            //        parameter "-install" to install and "-remove" to remove the service.

            try
            {
                // Order matters: unregister first, then stop, then kill anything still running, so
                // the executable is no longer held open when it is optionally deleted. None of the
                // launched commands is awaited, so the sleeps of 500, 2000, 1000 and 200 ms are
                // the only pacing. A throw at any step skips the rest, and the caller's retry loop
                // starts again from the top.
                modInstallHelpers.RemoveBoldService(sAppPath, 500);
                modInstallHelpers.StopService(sServiceName, 2000);
                modInstallHelpers.KillProcess(sProcessName, 1000);

                if (bDeleteFile)
                {
                    modInstallHelpers.DeleteFile(sAppPath, 200);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        #region Registry

        /// <summary>
        /// Deletes the App Paths entry named after the file. A missing key is not an error because
        /// throwOnMissingSubKey is false, but a key that has subkeys makes DeleteSubKey throw.
        /// </summary>
        public static void RemoveRegistryAppPath(string sFileName)
        {
            try
            {
                if (sFileName != "")
                {
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + sFileName, false);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Creates an App Paths entry under HKLM named after the file, with the full path as its
        /// default value and the folder as "Path". Example: C:\App\DistClient.exe gives key App
        /// Paths\DistClient.exe, with default value C:\App\DistClient.exe and Path C:\App. A bare
        /// file name has an empty folder and is skipped.
        /// </summary>
        public static void AddRegistryAppPath(string sFullAppPath)
        {
            try
            {
                if (sFullAppPath != "")
                {
                    string sFileName = Path.GetFileName(sFullAppPath);
                    string sPath = Path.GetDirectoryName(sFullAppPath);

                    if (sPath != "" && sFileName != "")
                    {
                        RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + sFileName);

                        if (oKey != null)
                        {
                            oKey.SetValue("", sFullAppPath, RegistryValueKind.String);
                            oKey.SetValue("Path", sPath, RegistryValueKind.String);
                        }
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #region HKCU

        /// <summary>
        /// CreateSubKey opens the key when it already exists, so repeated calls are harmless. The
        /// returned handle is discarded.
        /// </summary>
        public static void AddHKCURegistryKey(string sKey)
        {
            try
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sKey);
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Creates the key path if needed and then writes the value with the requested kind. sData
        /// is always a string, so DWord and other non-string kinds depend on the registry API
        /// converting it. A null from CreateSubKey skips the write without error.
        /// </summary>
        public static void SetHKCURegistryValue(string sKey, string sItemName, RegistryValueKind rvkType, string sData)
        {
            try
            {
                RegistryKey oKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sKey);

                if (oKey != null)
                {
                    oKey.SetValue(sItemName, sData, rvkType);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        #region HKLM

        /// <summary>
        /// HKLM counterpart of AddHKCURegistryKey. DistributerClient_ClearPatchLevels uses it to
        /// build a key chain one level at a time.
        /// </summary>
        public static void AddHKLMRegistryKey(string sKey)
        {
            try
            {
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey(sKey);
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Recursive removal uses DeleteSubKeyTree, which throws when the key is absent.
        /// Non-recursive removal tolerates an absent key but throws when the key has subkeys. Both
        /// failures come back as InstallException.
        /// </summary>
        public static void RemoveHKLMRegistryKey(string sKey, bool bRecursive = true)
        {
            try
            {
                if (bRecursive)
                {
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(sKey);
                }
                else
                {
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKey(sKey, false);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// HKLM counterpart of SetHKCURegistryValue, with the same create-then-write behaviour.
        /// </summary>
        public static void SetHKLMRegistryValue(string sKey, string sItemName, RegistryValueKind rvkType, string sData)
        {
            try
            {
                RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(sKey);

                if (oKey != null)
                {
                    oKey.SetValue(sItemName, sData, rvkType);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Opens the key writable and deletes the value. A missing key, or a missing value
        /// (throwOnMissingValue false), passes without error.
        /// </summary>
        public static void RemoveHKLMRegistryValue(string sKey, string sItemName)
        {
            try
            {
                RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKey, true);

                if (oKey != null)
                {
                    oKey.DeleteValue(sItemName, false);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        #endregion

        #region Automatic Updates

        /// <summary>
        /// Sets the Windows Update service (WUAUSERV) to manual start, stopping it first, unless it
        /// is already manual. A failure outside the inner fallback shows an Abort/Retry/Ignore box
        /// titled with sDescr. Retry repeats the whole check, Ignore returns with the service left
        /// as it is, and Abort or any other answer throws InstallException.
        /// </summary>
        public static void DisableAutomaticUpdates(string sDescr)
        {
            bool bSuccess = false;

            while (!bSuccess)
            {
                try
                {
                    // A missing service key reads as SERVICE_STARTUP_UNKNOWN, which is not manual,
                    // so the stop-and-reconfigure path still runs in that case.
                    if (modInstallHelpers.GetServiceStartupType("WUAUSERV") != (int)modEnums.enServiceStartupTypes.SERVICE_STARTUP_MANUAL)
                    {
                        try
                        {
                            modInstallHelpers.StopService("WUAUSERV", 2000);
                            modInstallHelpers.SetServiceStartupType("WUAUSERV", modEnums.enServiceStartupTypes.SERVICE_STARTUP_MANUAL);
                        }
                        catch (Exception oExcep)
                        {
                            // The above service shutdown and config options will sometimes not
                            // stick if anyone else is dependent upon them.  In these cases, we
                            // use a direct command line option and may not see the same success.
                            modInstallHelpers.ExecuteProcess("sc", "stop wuauserv", 2000);
                            // sc needs "start=" followed by a space and then the value; "demand"
                            // is its word for manual start, matching ResolveStartupTypeToString.
                            modInstallHelpers.ExecuteProcess("sc", "config wuauserv start= demand", 1000);
                        }
                    }

                    bSuccess = true;
                }
                catch (Exception oExcep)
                {
                    // DefaultButton2 on an Abort/Retry/Ignore box makes Retry the default button,
                    // so pressing Enter retries. SystemModal keeps the box above the installer's
                    // windows.
                    MsgBoxResult nResult = Interaction.MsgBox("Error: " + oExcep.Message, MsgBoxStyle.AbortRetryIgnore | MsgBoxStyle.DefaultButton2 | MsgBoxStyle.SystemModal, sDescr + " - Installation Error");

                    switch (nResult)
                    {
                        case MsgBoxResult.Abort:
                            throw new InstallException(oExcep.Message);
                        
                        case MsgBoxResult.Ignore:
                            bSuccess = true;
                            return;
                        
                        case MsgBoxResult.Retry:
                            break;
                        default:
                            throw new InstallException(oExcep.Message);
                    }
                }
            }
        }

        #endregion

        #region Deal with existing service installations.

        /// <summary>
        /// Removes an existing registration of the service unless its ImagePath already equals
        /// sTargetFolder\sFileName. When the path differs and the old executable still exists, that
        /// executable is unregistered, stopped, killed and optionally deleted. The App Paths entry
        /// for sFileName is removed whenever the paths differ, even when no service was registered
        /// at all.
        /// </summary>
        public static void CleanUpExistingBoldService(string sServiceName, string sTargetFolder, string sFileName, string sProcessName, string sDescr, bool bDeleteFile = false)
        {
            bool bSuccess = false;
            string sTempAppPath = "";
            string sTempFolder = "";

            while (!bSuccess)
            {
                try
                {
                    sTempAppPath = modInstallHelpers.GetServiceAppPath(sServiceName, "");

                    if (sTempAppPath != "")
                    {
                        sTempFolder = Path.GetDirectoryName(sTempAppPath);

                        // This is an exact, case-sensitive comparison of strings with quotes
                        // stripped. C:\app\x.exe against C:\App\x.exe, or an ImagePath that
                        // carries arguments, counts as another location and leads to removal.
                        if (sTempAppPath == modInstallHelpers.BuildPath(false, sTargetFolder, sFileName))
                        {
                            bSuccess = true;
                            // Leaves the retry loop at once, skipping the removal steps below.
                            break;
                        }
                    }

                    // Remove the existing service and its registry keys.
                    if (! bSuccess)
                    {
                        if (sTempAppPath != "" && File.Exists(sTempAppPath))
                        {
                            modInstallHelpers.DestroyBoldService(sTempAppPath, sServiceName, sProcessName, bDeleteFile);
                        }

                        modInstallHelpers.RemoveRegistryAppPath(sFileName);
                    }

                    bSuccess = true;
                }
                catch (Exception oExcep)
                {
                    // The error box lists every input and intermediate value; sTempFolder is
                    // computed only for this report.
                    MsgBoxResult nResult = Interaction.MsgBox("Error: " + oExcep.Message + "\r\n" + "ServiceName: " + sServiceName + "\r\n" + "TargetFolder: " + sTargetFolder + "\r\n" + "FileName: " + sFileName + "\r\n" + "ProcessName: " + sProcessName + "\r\n" + "Descr: " + sDescr + "\r\n" + "DeleteFile: " + bDeleteFile.ToString() + "\r\n" + "Success: " + bSuccess.ToString() + "\r\n" + "TempAppPath: " + sTempAppPath + "\r\n" + "TempFolder: " + sTempFolder + "\r\n", MsgBoxStyle.AbortRetryIgnore | MsgBoxStyle.DefaultButton2 | MsgBoxStyle.SystemModal, sDescr + " - Cleanup Error");

                    switch (nResult)
                    {
                        case MsgBoxResult.Abort:
                            throw new InstallException(oExcep.Message);

                        case MsgBoxResult.Ignore:
                            bSuccess = true;
                            return;

                        case MsgBoxResult.Retry:
                            break;
                        default:
                            throw new InstallException(oExcep.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the service is registered at sTargetFolder\sFileName, optionally starts it,
        /// and records its App Paths entry. A registration elsewhere is raised as an error inside
        /// the retry loop. The user can then fix it and Retry, choose Ignore to return without
        /// installing, or Abort. With no registration, the executable runs with -install and gets
        /// one second before the start attempt.
        /// </summary>
        public static void InstallAndStartBoldService(string sServiceName, string sTargetFolder, string sFileName, string sDescr, string sAdditionalArguments = "", bool bStartServiceNow = true)
        {
            bool bSuccess = false;
            string sTempAppPath = "";
            string sTempFolder = "";

            while (!bSuccess)
            {
                try
                {
                    // Confirm the service is installed in the desired target location.

                    sTempAppPath = modInstallHelpers.GetServiceAppPath(sServiceName, "");

                    if (sTempAppPath != "")
                    {
                        sTempFolder = Path.GetDirectoryName(sTempAppPath);

                        // Stop if the service is installed in some other location and the user wants to abort.
                        if (sTempAppPath != modInstallHelpers.BuildPath(false, sTargetFolder, sFileName))
                        {
                            throw new InstallException("The " + sDescr + " is already installed in another location.");
                        }
                    }
                    else
                    {
                        modInstallHelpers.InstallBoldService(modInstallHelpers.BuildPath(false, sTargetFolder, sFileName), sAdditionalArguments, 1000);
                    }

                    // This also runs when the service was already registered at the target. A net
                    // start against a running service fails inside net without raising here.
                    if (bStartServiceNow)
                    {
                        modInstallHelpers.StartService(sServiceName, 0);
                    }

                    // Written on every successful pass, overwriting any values already in the
                    // entry.
                    modInstallHelpers.AddRegistryAppPath(modInstallHelpers.BuildPath(false, sTargetFolder, sFileName));

                    bSuccess = true;
                }
                catch (Exception oExcep)
                {
                    MsgBoxResult nResult = Interaction.MsgBox("Error: " + oExcep.Message, MsgBoxStyle.AbortRetryIgnore | MsgBoxStyle.DefaultButton2 | MsgBoxStyle.SystemModal, sDescr + " - Installation Error");

                    switch (nResult)
                    {
                        case MsgBoxResult.Abort:
                            throw new InstallException(oExcep.Message);

                        case MsgBoxResult.Ignore:
                            bSuccess = true;
                            return;

                        case MsgBoxResult.Retry:
                            break;
                        default:
                            throw new InstallException(oExcep.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Picks one of the two routines above. No registration leads to a plain install; a
        /// registration elsewhere is removed, keeping the old file, and then replaced. When the
        /// service is already registered at the target, neither branch runs, so nothing is
        /// installed or started.
        /// </summary>
        public static void CleanUpAndInstallBoldService(string sServiceName, string sTargetFolder, string sFileName, string sProcessName, string sDescr, string sAdditionalArguments = "", bool bStartServiceNow = true)
        {
            string sTempAppPath = "";

            try
            {
                // Confirm the service is installed in the desired target location.

                sTempAppPath = modInstallHelpers.GetServiceAppPath(sServiceName, "");

                if (sTempAppPath == "")
                {
                    modInstallHelpers.InstallAndStartBoldService(sServiceName, sTargetFolder, sFileName, sDescr, sAdditionalArguments, bStartServiceNow);
                }
                else if (sTempAppPath != "")
                {
                    if (sTempAppPath != modInstallHelpers.BuildPath(false, sTargetFolder, sFileName))
                    {
                        modInstallHelpers.CleanUpExistingBoldService(sServiceName, sTargetFolder, sFileName, sProcessName, sDescr, false);
                        modInstallHelpers.InstallAndStartBoldService(sServiceName, sTargetFolder, sFileName, sDescr, sAdditionalArguments, bStartServiceNow);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }


        #endregion

        #region Pre-Install Validation

        /// <summary>
        /// Compares the target folder with the folder recorded under App Paths for the executable
        /// named in the lookup below. When one is recorded and it differs, a Yes/No box whose
        /// default is No asks whether to continue, and No throws InstallException. When nothing is
        /// recorded, no check is made.
        /// </summary>
        public static void ValidateInstallationPath(string sTargetFolder, string sDescr)
        {
            string sTempAppRoot = "";

            try
            {
                // Check for any patches for which this installation folder might differ.

                sTempAppRoot = modInstallHelpers.GetRegistryAppPathFolder("Manitou.exe", "");

                if (sTempAppRoot != "")
                {
                    sTempAppRoot = modInstallHelpers.BuildPath(true, sTempAppRoot);
                    sTargetFolder = modInstallHelpers.BuildPath(true, sTargetFolder);

                    // Both sides end in one backslash and are upper-cased first, so "C:\Apps" and
                    // "c:\apps\" both become "C:\APPS\" and count as the same folder.
                    if (Strings.UCase(sTempAppRoot) != Strings.UCase(sTargetFolder))
                    {
                        if (Interaction.MsgBox("Other Manitou components appear to be installed in:" + "\r\n" + "\r\n" + "\t" + sTempAppRoot + "\r\n" + "\r\n" + "You are installing the " + sDescr + " in:" + "\r\n" + "\r\n" + "\t" + sTargetFolder + "\r\n" + "\r\n" + "Installing Manitou products in multiple folders can cause issues with Distributer updates in the future." + "\r\n" + "\r\n" + "Would you like to continue with the installation at this time?", MsgBoxStyle.YesNo | MsgBoxStyle.DefaultButton2 | MsgBoxStyle.SystemModal, sDescr) == MsgBoxResult.No)
                        {
                            throw new InstallException("Installation path conflict.  Installation cancelled by user.");
                        }
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        #region Service Management

        /// <summary>
        /// Changes a service's start type only when it differs from the current one. The first
        /// attempt writes the Start DWORD in the service's key; a missing key makes that a silent
        /// no-op. If the write throws, the service is stopped and reconfigured with sc instead, and
        /// neither sc run is awaited or checked.
        /// </summary>
        public static void SetServiceStartupType(string sServiceName, modEnums.enServiceStartupTypes StartupType)
        {
            try
            {
                if (GetServiceStartupType(sServiceName) != (int)StartupType)
                {
                    try
                    {
                        // Do it nicely.
                        RegistryKey i_oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + sServiceName, true);

                        if (i_oKey != null)
                        {
                            i_oKey.SetValue("Start", StartupType, RegistryValueKind.DWord);
                        }
                    }
                    catch (Exception oExcep)
                    {
                        // The above service shutdown and config options will sometimes not
                        // stick if anyone else is dependent upon them.  In these cases, we
                        // use a direct command line option and may not see the same success.
                        modInstallHelpers.ExecuteProcess("sc", "stop " + sServiceName, 2000);
                        // ResolveStartupTypeToString returns "auto", "demand" or "disabled", and
                        // an empty string for any other type, which gives "start= " with no value.
                        modInstallHelpers.ExecuteProcess("sc", "config " + sServiceName + " start= " + modInstallHelpers.ResolveStartupTypeToString(StartupType), 1000);
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        #region File IO

        /// <summary>
        /// Creates or overwrites sFilePath with sText, using the default encoding of
        /// File.WriteAllText.
        /// </summary>
        public static void WriteTextFile(string sFilePath, string sText)
        {
            try
            {
                System.IO.File.WriteAllText(sFilePath, sText);
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        #region System/Software Info

        #region Distributer

        /// <summary>
        /// Installs the distribution client service into sTargetFolder in three phases. First it
        /// keeps or clears an existing registration, then it asks for the server name and probes
        /// it, and finally it registers with that name as the -install argument and starts the
        /// service. If the service is already registered at the target, the method returns at once,
        /// with no prompt and no start.
        /// </summary>
        public static void DistributerClient_Install(string sTargetFolder)
        {
            bool bSuccess = false;
            string sDistributerName = "";


            try
            {
                string sTempAppPath = modInstallHelpers.GetServiceAppPath(K_S_DISTCLIENT_TARGET_SERVICENAME, "");

                if (sTempAppPath != "")
                {
                    if (sTempAppPath == modInstallHelpers.BuildPath(false, sTargetFolder, K_S_DISTCLIENT_TARGET_FILENAME))
                    {
                        bSuccess = true;
                        return;
                    }

                    // Called with its default bDeleteFile of false, so the old executable stays on
                    // disk.
                    modInstallHelpers.CleanUpExistingBoldService(K_S_DISTCLIENT_TARGET_SERVICENAME, sTargetFolder, K_S_DISTCLIENT_TARGET_FILENAME, K_S_DISTCLIENT_TARGET_PROCESSNAME, K_S_DISTCLIENT_TARGET_DESCR);
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }




            // The prompt starts with the value an earlier install stored, trimmed. A missing key
            // or value gives an empty string.
            sDistributerName = Strings.Trim(modInstallHelpers.GetHKLMRegistryValue(@"SOFTWARE\RenraFen\Manitou\Distributer", "clientname1"));
            bSuccess = false;

            // Repeats until the server answers on K_S_DISTCLIENT_PORT or the user chooses Yes to
            // go on regardless. No goes back to the prompt with the last entry filled in.
            while (!bSuccess)
            {
                try
                {
                    dlgInfoPrompt frmInfo = new dlgInfoPrompt();
                    frmInfo.TopMost = true;
                    frmInfo.Caption = "Distributer Server Information";
                    frmInfo.Descr = "Please enter the name or IP address of the Distributer Server.";
                    frmInfo.Prompt = "Server:";
                    frmInfo.MaxLength = 50;
                    frmInfo.Value = sDistributerName;
                    // The dialog result is not read, so closing the dialog keeps whatever Value
                    // holds and the loop goes on to probe it.
                    frmInfo.ShowDialog();
                    sDistributerName = Strings.Trim(frmInfo.Value);
                    frmInfo.Dispose();
                }
                catch (Exception oExcep)
                {
                    // A dialog failure is only reported; the loop still probes the name it already
                    // has.
                    Interaction.MsgBox("Error: " + oExcep.Message, MsgBoxStyle.Critical | MsgBoxStyle.SystemModal, "Distributer Client Service - Installation Error");
                }




                modInstallHelpers.TCPCommsResult oCommsResult = null;

                try
                {
                    oCommsResult = modInstallHelpers.TCPCommsCheck(sDistributerName, modInstallHelpers.K_S_DISTCLIENT_PORT);

                    if (oCommsResult.Success == true)
                    {
                        bSuccess = true;
                        break;
                    }

                    // A failed probe is turned into an exception so that it reaches the same
                    // Yes/No box as a thrown error.
                    throw new Exception(oCommsResult.Message);
                }
                catch (Exception oExcep)
                {
                    if (Interaction.MsgBox("Failed to contact the distributer server you specified (" + sDistributerName + ").  It may be inaccessible or it may simply not be running at this time.\r\n\r\n" + oCommsResult.Message + "Would you like to continue with the setup process or go back and change the name/IP address of the Distributer Server you entered?\r\n(Yes to continue, No to go back)", MsgBoxStyle.YesNo | MsgBoxStyle.SystemModal, modInstallHelpers.K_S_DISTCLIENT_TARGET_DESCR) == MsgBoxResult.Yes)
                    {
                        bSuccess = true;
                        break;
                    }
                }
            }




            try
            {
                // sDistributerName becomes the additional -install argument, so the service
                // receives the server name at registration. InstallAndStartBoldService has its own
                // retry box, and choosing Abort there surfaces here as an InstallException.
                modInstallHelpers.InstallAndStartBoldService(modInstallHelpers.K_S_DISTCLIENT_TARGET_SERVICENAME, sTargetFolder, modInstallHelpers.K_S_DISTCLIENT_TARGET_FILENAME, modInstallHelpers.K_S_DISTCLIENT_TARGET_DESCR, sDistributerName);
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        /// <summary>
        /// Creates each level of the key chain in order, then writes both values as strings,
        /// replacing any existing patch level and package list.
        /// </summary>
        public static void DistributerClient_ClearPatchLevels()
        {
            try
            {
                // Set up any potentially non-existent registry keys.
                modInstallHelpers.AddHKLMRegistryKey(@"SOFTWARE");
                modInstallHelpers.AddHKLMRegistryKey(@"SOFTWARE\RenraFen");
                modInstallHelpers.AddHKLMRegistryKey(@"SOFTWARE\RenraFen\Manitou");
                modInstallHelpers.AddHKLMRegistryKey(@"SOFTWARE\RenraFen\Manitou\Distributer");


                // Set the patch level and package list to a value which will cause a new
                // client service to synchronize with the patches necessary to align with
                // the server.
                modInstallHelpers.SetHKLMRegistryValue(@"SOFTWARE\RenraFen\Manitou\Distributer", "patch", RegistryValueKind.String, "-1");
                modInstallHelpers.SetHKLMRegistryValue(@"SOFTWARE\RenraFen\Manitou\Distributer", "packages", RegistryValueKind.String, "");
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }
        }

        #endregion

        /// <summary>
        /// Returns the directory of the runtime that runs the current process, so its bitness
        /// follows the process and not the operating system.
        /// </summary>
        public static string Get32BitDotNetRunTimePath()
        {
            return System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
        }

        /// <summary>
        /// Reads the machine-level PROCESSOR_ARCHITECTURE variable. Only "AMD64", in any letter
        /// case, counts as 64-bit; any other value, a missing variable or a read error returns
        /// false.
        /// </summary>
        public static bool Is64BitOS()
        {
            bool bReturn = false;

            try
            {
                bReturn = (Strings.UCase(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine)) == "AMD64");
            }
            catch (Exception oExcep)
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// True whenever the service's key exists under the Services key, whatever it contains;
        /// nothing checks whether the service is running.
        /// </summary>
        public static bool ConfirmServiceInstalled(string sServiceName)
        {
            bool bReturn = false;

            RegistryKey i_oKey = null;

            try
            {
                i_oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + sServiceName, false);

                if (i_oKey != null)
                {
                    bReturn = true;
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return bReturn;
        }

        /// <summary>
        /// Returns the service's ImagePath with every double quote removed, or sDefaultValue when
        /// the key or value is missing. Arguments are kept: a quoted C:\App\x.exe followed by -run
        /// becomes C:\App\x.exe -run. Callers compare the result with a BuildPath result, so only
        /// an ImagePath holding the bare path can match.
        /// </summary>
        public static string GetServiceAppPath(string sServiceName, string sDefaultValue = "")
        {
            string sReturn = sDefaultValue;

            RegistryKey i_oKey = null;

            try
            {
                i_oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + sServiceName, false);

                if (i_oKey != null)
                {
                    sReturn = Conversions.ToString(i_oKey.GetValue("ImagePath", sDefaultValue));
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return sReturn.Replace("\"", "");
        }

        /// <summary>
        /// Maps a start type to the keyword sc config expects after "start= ". Any type other than
        /// the three below gives an empty string.
        /// </summary>
        public static string ResolveStartupTypeToString(modEnums.enServiceStartupTypes StartupType)
        {
            string sReturn = "";

            switch (StartupType)
            {
                case modEnums.enServiceStartupTypes.SERVICE_STARTUP_AUTOMATIC:
                    sReturn = "auto";
                    break;
                case modEnums.enServiceStartupTypes.SERVICE_STARTUP_MANUAL:
                    sReturn = "demand";
                    break;
                case modEnums.enServiceStartupTypes.SERVICE_STARTUP_DISABLED:
                    sReturn = "disabled";
                    break;
                default:
                    sReturn = "";
                    break;
            }

            return sReturn;
        }

        /// <summary>
        /// Returns the Start DWORD from the service key, or DefaultStartupType as an int when the
        /// key or value is missing. Callers compare the result with (int) casts of
        /// enServiceStartupTypes values.
        /// </summary>
        public static int GetServiceStartupType(string sServiceName, modEnums.enServiceStartupTypes DefaultStartupType = modEnums.enServiceStartupTypes.SERVICE_STARTUP_UNKNOWN)
        {
            int iReturn = (int)DefaultStartupType;

            try
            {
                RegistryKey i_oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + sServiceName, false);

                if (i_oKey != null)
                {
                    iReturn = Conversions.ToInteger(i_oKey.GetValue("Start", DefaultStartupType));
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return iReturn;
        }

        /// <summary>
        /// Reads the "Path" value of the App Paths entry for sFileName, which holds the folder
        /// AddRegistryAppPath stores. An empty name, a missing key or a missing value gives
        /// sDefaultValue.
        /// </summary>
        public static string GetRegistryAppPathFolder(string sFileName, string sDefaultValue = "")
        {
            string sReturn = sDefaultValue;

            RegistryKey oKey = null;

            try
            {
                if (sFileName != "")
                {
                    oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + sFileName, false);

                    if (oKey != null)
                    {
                        sReturn = Conversions.ToString(oKey.GetValue("Path", sDefaultValue));
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }


            return sReturn;
        }


        /// <summary>
        /// Same lookup as GetRegistryAppPathFolder, but it reads the key's unnamed default value,
        /// which AddRegistryAppPath sets to the full executable path.
        /// </summary>
        public static string GetRegistryAppPath(string sFileName, string sDefaultValue = "")
        {
            string sReturn = sDefaultValue;

            RegistryKey oKey = null;

            try
            {
                if (sFileName != "")
                {
                    oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\" + sFileName, false);

                    if (oKey != null)
                    {
                        sReturn = Conversions.ToString(oKey.GetValue("", sDefaultValue));
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }


            return sReturn;
        }

        /// <summary>
        /// Opens the key read-only and returns it, or null when it does not exist; the caller owns
        /// the returned handle.
        /// </summary>
        public static Microsoft.Win32.RegistryKey GetHKLMRegistryKey(string sKey)
        {
            RegistryKey oKey = null;

            try
            {
                oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKey, false);
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return oKey;
        }


        /// <summary>
        /// Reads one value and converts it with Conversions.ToString. A missing key or value yields
        /// sDefaultValue.
        /// </summary>
        public static string GetHKLMRegistryValue(string sKey, string sItemName, string sDefaultValue = "")
        {
            string sReturn = sDefaultValue;

            RegistryKey oKey = null;

            try
            {
                oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKey, false);

                if (oKey != null)
                {
                    sReturn = Conversions.ToString(oKey.GetValue(sItemName, sDefaultValue));
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return sReturn;
        }


        /// <summary>
        /// Reads a named installer parameter from the context. A null context or a failed lookup
        /// leaves the empty string. With bRequired true, a null or empty result throws
        /// "&lt;name&gt; argument not specified.". The ref parameter is never reassigned.
        /// </summary>
        public static string GetContextParameterValue(ref System.Configuration.Install.InstallContext oInstallContext, string sParamName, bool bRequired = false)
        {
            string sReturn = "";
            try
            {
                if (oInstallContext != null)
                {
                    sReturn = oInstallContext.Parameters[sParamName];
                }
            }
            catch (Exception oExcep)
            {

            }

            if (bRequired && string.IsNullOrEmpty(sReturn))
            {
                throw new InstallException(sParamName + " argument not specified.");
            }

            return sReturn;
        }

        #endregion

        /// <summary>
        /// Asks before uninstalling the service. On Yes it unregisters, stops, kills and deletes
        /// the executable, then removes the App Paths entry. Returns true only when that sequence
        /// completes. It returns false when the service is not registered, the user answers No (the
        /// default button), the lookup fails, or Ignore is chosen after an error.
        /// </summary>
        public static bool RemoveAndStopBoldService(string sServiceName, string sFileName, string sProcessName, string sDescr, string sRemovalReason = "", bool bForce = false, bool bRecommendAgainst = true)
        {
            bool bReturn = false;
            // Starting as true means an unregistered service skips the removal loop entirely.
            bool bExit = true;
            string sTempAppPath = "";


            // Determine presence of service.
            try
            {
                sTempAppPath = modInstallHelpers.GetServiceAppPath(sServiceName, "");

                // Confirm removal or abort uninstall silently.
                if (sTempAppPath != "")
                {
                    // The prompt is built from optional parts: the removal reason, then a
                    // recommendation to keep the service when bRecommendAgainst is true, then the
                    // question itself.
                    if (Interaction.MsgBox((sRemovalReason == "" ? "" : sRemovalReason + "\r\n\r\n") + (bRecommendAgainst == false ? "" : "If you intend to leave other Manitou products installed on this machine, it is recommended that you leave the " + sDescr + " installed.\r\n\r\n")  + "Do you want to remove the " + sDescr + " at this time?" + "\r\n" + "\r\n", MsgBoxStyle.YesNo | MsgBoxStyle.DefaultButton2 | MsgBoxStyle.SystemModal, sDescr) == MsgBoxResult.Yes)
                    {
                        bExit = false;
                    }
                    else
                    {
                        bExit = true;
                    }
                }
            }
            catch (Exception oExcep)
            {
                Interaction.MsgBox("Error: " + oExcep.Message, MsgBoxStyle.Critical | MsgBoxStyle.SystemModal, sDescr + " - Error");
                bExit = true;
            }



            // Perform the uninstall.
            while (! bExit)
            {
                try
                {
                    // The executable goes through DestroyBoldService with deletion only when the
                    // registered path exists as a file. The App Paths entry is removed either way.
                    if (sTempAppPath != "" && File.Exists(sTempAppPath))
                    {
                        modInstallHelpers.DestroyBoldService(sTempAppPath, sServiceName, sProcessName, true);
                    }

                    modInstallHelpers.RemoveRegistryAppPath(sFileName);

                    bExit = true;
                    bReturn = true;
                }
                catch (Exception oExcep)
                {
                    MsgBoxResult nResult = Interaction.MsgBox("Error: " + oExcep.Message, MsgBoxStyle.AbortRetryIgnore | MsgBoxStyle.DefaultButton2 | MsgBoxStyle.SystemModal, sDescr + " - Uninstallation Error");

                    switch (nResult)
                    {
                        case MsgBoxResult.Abort:
                            throw new InstallException(oExcep.Message);

                        case MsgBoxResult.Ignore:
                            bExit = true;
                            return bReturn;

                        case MsgBoxResult.Retry:
                            break;
                        default:
                            throw new InstallException(oExcep.Message);
                    }
                }

                // bReturn is set only on a successful pass, so this ends the loop there; after
                // Retry it is still false and the loop repeats.
                if (bReturn)
                {
                    break;
                }
            }


            return bReturn;
        }


        /// <summary>
        /// Builds a SQL Server connection string with every value in double quotes. A non-empty
        /// sDBUser selects SQL authentication, and an empty one selects Integrated Security.
        /// Example: ("srv", "db") gives Data Source="srv";Database="db";Integrated Security="True";
        /// and bAllowMultipleActiveResultSets appends MultipleActiveResultSets="True".
        /// </summary>
        public static string FormatSQLConnectionString(string sServerName, string sDBName, string sDBUser = "", string sDBPassword = "", bool bAllowMultipleActiveResultSets = false)
        {
            string sReturn = "";

            try
            {
                if (sDBUser != "")
                {
                    sReturn = "Data Source=\"" + sServerName + "\";" + "Database=\"" + sDBName + "\";" + "Uid=\"" + sDBUser + "\";" + "Pwd=\"" + sDBPassword + "\";" + (bAllowMultipleActiveResultSets ? "MultipleActiveResultSets=\"True\"": "");
                }
                else
                {
                    sReturn = "Data Source=\"" + sServerName + "\";" + "Database=\"" + sDBName + "\";" + "Integrated Security=\"True\";" + (bAllowMultipleActiveResultSets ? "MultipleActiveResultSets=\"True\"" : "");
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

             return sReturn;
        }

        /// <summary>
        /// Reads the whole file using the encoding detection of File.ReadAllText; any error comes
        /// back as InstallException.
        /// </summary>
        public static string ReadTextFile(string sFilePath)
        {
            string sReturn = "";

            try
            {
                sReturn = File.ReadAllText(sFilePath);
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return sReturn;
        }

        /// <summary>
        /// Returns the integer before the first dot of a version string, or -1 when there is no
        /// dot. Example: for "10.50.1600", InStr finds the dot at 1-based position 3, Mid takes
        /// "10.", and Val gives 10. Val stops at the first non-numeric character, so text that
        /// starts with a non-digit gives 0.
        /// </summary>
        public static int DetermineSQLServerVersion(string sServerVersion)
        {
            int nShiftLevel = 0;
            int iReturn = -1;

            nShiftLevel = 0;

            try
            {
                // Deal with version information.
                nShiftLevel = Strings.InStr(sServerVersion, ".");

                if (nShiftLevel > 0)
                {
                    iReturn = Convert.ToInt32(Math.Round(Conversion.Val(Strings.Mid(sServerVersion, 1, nShiftLevel))));
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException(oExcep.Message);
            }

            return iReturn;
        }

        /// <summary>
        /// Selects how EscapeDataField renders a value as a SQL literal.
        /// </summary>
        public enum enSQLEscapeTypes
        {
            SQL_ESCAPE_NUMERIC,
            SQL_ESCAPE_BOOLEAN,
            SQL_ESCAPE_STRING,
            SQL_ESCAPE_DATE
        }

        /// <summary>
        /// Runs sSQL on the open connection, joining scTran when given, and returns the rows
        /// affected. The command is disposed on every path.
        /// </summary>
        public static int ExecuteSQLCommandNonQuery(ref SqlConnection scConn, string sSQL, [Optional, DefaultParameterValue(null)] ref SqlTransaction scTran, bool bFailOnPKViolations = true)
        {
            int nReturn = 0;
            SqlCommand oSqlCmd = null;

            nReturn = 0;

            try
            {
                oSqlCmd = new SqlCommand(sSQL, scConn);

                // The transaction is only attached to the command; it is never committed or rolled
                // back here.
                if (scTran != null)
                {
                    oSqlCmd.Transaction = scTran;
                }

                nReturn = oSqlCmd.ExecuteNonQuery();

                oSqlCmd.Dispose();
            }
            catch (SqlException oSqlExcep)
            {
                // SqlException.Number 2627 is the SQL Server primary-key violation; with
                // bFailOnPKViolations false, only that error is swallowed and the method returns 0.
                if (oSqlExcep.Number != 2627 || bFailOnPKViolations)
                {
                    if (oSqlCmd != null)
                    {
                        oSqlCmd.Dispose();
                    }
                    // The message adds ErrorCode, the HRESULT, in brackets rather than
                    // SqlException.Number.
                    throw new InstallException(oSqlExcep.Message + " (" + oSqlExcep.ErrorCode.ToString()+ ")");
                }
                if (oSqlCmd != null)
                {
                    oSqlCmd.Dispose();
                }
            }
            catch (Exception oExcep)
            {
                if (oSqlCmd != null)
                {
                    oSqlCmd.Dispose();
                }
                throw new InstallException(oExcep.Message);
            }

            return nReturn;
        }

        /// <summary>
        /// Resolves sHost through DNS and returns all its addresses. A lookup failure or an empty
        /// list throws an InstallException that includes the DNS error text when there was one.
        /// </summary>
        public static System.Net.IPAddress[] GetIPAddressesForHost(string sHost)
        {
            System.Net.IPHostEntry oIPHostInfo = null;
            System.Net.IPAddress[] oAddressList = null;
            string sEx = "";

            try
            {
                oIPHostInfo = System.Net.Dns.GetHostEntry(sHost);
                if (oIPHostInfo != null)
                {
                    oAddressList = oIPHostInfo.AddressList;
                }
            }
            catch (Exception oExcep)
            {
                sEx = oExcep.Message;
            }

            if (oAddressList == null || oAddressList.Length <= 0)
            {
                throw new InstallException("Failed to obtain IP addresses for " + sHost + "." + Interaction.IIf(sEx == "", "", "  " + sEx));
            }

            return oAddressList;
        }


        /// <summary>
        /// Checks whether any address of sHost accepts a TCP connection on iPort, allowing iTimeOut
        /// ms per address, with a progress dialog that advances one step per address. Addresses are
        /// tried in DNS order, and the first connection ends the search. A DNS failure returns
        /// false with the error text and shows no dialog. Errors for single addresses are recorded
        /// in the message rather than thrown.
        /// </summary>
        public static TCPCommsResult TCPCommsCheck(string sHost, int iPort, int iTimeOut = 1000)
        {
            bool bReturn = false;
            System.Net.IPHostEntry oIPHostInfo = null;
            System.Net.IPAddress[] LocalServerAdd = null;
            dlgSubProgress oProg;
            string sMessage = "";

            try
            {
                oIPHostInfo = System.Net.Dns.GetHostEntry(sHost);
                LocalServerAdd = oIPHostInfo.AddressList;
            }
            catch (Exception oExcep)
            {
                oIPHostInfo = null;
                LocalServerAdd = null;
                sMessage += oExcep.Message + " (" + sHost + ")" + "\r\n" + "\r\n";
            }
            try
            {
                if (LocalServerAdd != null && LocalServerAdd.Length > 0)
                {
                    // Show progress bar.
                    oProg = new dlgSubProgress();
                    oProg.TopMost = true;
                    oProg.Caption = "Confirming " + sHost + " Communication";
                    oProg.Descr = "Confirming communcation path to " + sHost + " on port " + Conversions.ToString(iPort) + ".";
                    oProg.CurrentStep = "Preparing";
                    oProg.MinimumValue = 0;
                    // The dialog's range is the address count, giving one step for each address
                    // attempted.
                    oProg.MaximumValue = LocalServerAdd.Length;
                    oProg.Value = 0;
                    oProg.Show();

                    foreach (System.Net.IPAddress IPA in LocalServerAdd)
                    {
                        string HostName = "";
                        Socket s = null;

                        try
                        {
                            HostName = IPA.ToString() + ":" + Conversions.ToString(iPort);
                            System.Net.IPEndPoint iPEnd = new System.Net.IPEndPoint(IPA, iPort);
                            
                            oProg.CurrentStep = "Communicating with " + HostName + ".";
                            oProg.TopMost = true;
                            oProg.Update();

                            s = new Socket(IPA.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                            // BeginConnect with a bounded wait gives each address its own timeout;
                            // Connected then tells whether the attempt finished in time. Two
                            // addresses with the default 1000 ms mean at most about two seconds of
                            // waiting. An unfinished attempt is dropped by closing the socket.
                            IAsyncResult result = s.BeginConnect(iPEnd, null, null);
                            result.AsyncWaitHandle.WaitOne(iTimeOut, true);
                            if (s.Connected)
                            {
                                bReturn = true;
                                sMessage += "Successfully contacted " + sHost + " at " + HostName + ".\r\n" + "\r\n";

                                if (s != null)
                                {
                                    s.Close();
                                }
                                // Leaving here skips the progress increment below, so the dialog
                                // closes before reaching its maximum.
                                break;
                            }
                            else
                            {
                                sMessage += "Failed to contact " + sHost + " at " + HostName + ", a time-out occurred." + "\r\n" + "\r\n";
                                if (s != null)
                                {
                                    s.Close();
                                }
                            }
                        }
                        catch (Exception oExcep)
                        {
                            sMessage += oExcep.Message + " (" + HostName + ")" + "\r\n" + "\r\n";
                            if (s != null)
                            {
                                s.Close();
                            }
                        }

                        oProg.Value++;
                        oProg.TopMost = true;
                        oProg.Update();
                    }

                    oProg.Hide();
                    oProg.Dispose();
                }
            }
            catch (Exception oExcep)
            {
                // Only errors outside the per-address handler, such as failures of the dialog
                // itself, end up here.
                throw new InstallException(oExcep.Message);
            }
            return new TCPCommsResult(bReturn, sMessage);
        }

        /// <summary>
        /// Renders a value as a SQL literal. DBNull or empty text becomes Null when bAllowNull is
        /// true; otherwise it becomes '' for strings and 0 for every other type. Numbers keep their
        /// text with quotes doubled but are not wrapped in quotes, and booleans become 1 or 0.
        /// Strings are wrapped in single quotes with inner quotes doubled (O'Neil becomes
        /// 'O''Neil'), and dates stay unquoted only when numeric.
        /// </summary>
        public static string EscapeDataField(object oValue, enSQLEscapeTypes eEscapeType, bool bAllowNull = true)
        {
            string sReturn = "";

            try
            {
                if (Convert.IsDBNull(oValue) || oValue.ToString() == "")
                {
                    // IIf evaluates both branches before choosing; the inner 0 is converted to the
                    // string "0".
                    sReturn = Conversions.ToString(Interaction.IIf(bAllowNull, "Null", Interaction.IIf(eEscapeType == enSQLEscapeTypes.SQL_ESCAPE_STRING, "''", 0)));
                }
                else
                {
                    if (oValue.ToString() != "")
                    {
                        switch (eEscapeType)
                        {
                            case enSQLEscapeTypes.SQL_ESCAPE_NUMERIC:
                                sReturn = Strings.Replace(oValue.ToString(), "'", "''");
                                break;
                            case enSQLEscapeTypes.SQL_ESCAPE_BOOLEAN:
                                // Conversions.ToBoolean accepts "True" or "False" and numeric
                                // text, where non-zero means true. Any other text throws and is
                                // reported as "Failed to determine field data type".
                                sReturn = Conversions.ToString(Interaction.IIf(Conversions.ToBoolean(oValue.ToString()), 1, 0));
                                break;
                            case enSQLEscapeTypes.SQL_ESCAPE_STRING:
                                sReturn = "'" + Strings.Replace(oValue.ToString(), "'", "''") + "'";
                                break;
                            case enSQLEscapeTypes.SQL_ESCAPE_DATE:
                                if (Versioned.IsNumeric(oValue))
                                {
                                    sReturn = Strings.Replace(oValue.ToString(), "'", "''");
                                }
                                else
                                {
                                    sReturn = "'" + Strings.Replace(oValue.ToString(), "'", "''") + "'";
                                }
                                break;
                            default:
                                sReturn = oValue.ToString();
                                break;
                        }
                    }
                }
            }
            catch (Exception oExcep)
            {
                throw new InstallException("Failed to determine field data type.  " + oExcep.Message);
            }

            return sReturn;
        }

        /// <summary>
        /// Joins components with backslashes, turning forward slashes into backslashes and trimming
        /// backslashes around every component after the first. It then collapses each run of
        /// backslashes anywhere in the result, including at the start, and finally adds or removes
        /// a single trailing backslash. Example: (false, "C:/Prog/", "\Sub\", "app.exe") gives
        /// C:\Prog\Sub\app.exe, and (true, "C:\Prog") gives C:\Prog\. With no components the result
        /// is "" or "\".
        /// </summary>
        public static string BuildPath(bool bIncludeTrailingSlash, params string[] sPathComponents)
        {
            string sReturn = "";
            string sTemp = "";

            // Do more than one path component.
            if (sPathComponents.Length > 0)
            {
                // Start off with the first component, replace "/" with "\".
                sReturn = sPathComponents[0].Replace("/", @"\");

                // Add remaining path components.
                for (int nLoop = 1; nLoop <= sPathComponents.Length - 1; nLoop += 1)
                {
                    sTemp = sPathComponents[nLoop].Replace("/", @"\");
                    sTemp = sTemp.TrimStart(new char[] { '\\' });
                    sTemp = sTemp.TrimEnd(new char[] { '\\' });
                    // Path.Combine lets a rooted component replace everything before it. Trimming
                    // the leading backslash keeps "\Sub" relative, but a component such as "D:\x"
                    // still starts the path over.
                    sReturn = Path.Combine(sReturn, sTemp);
                }

                // Remove duplicates.
                while (sReturn != sReturn.Replace(@"\\", @"\"))
                {
                    sReturn = sReturn.Replace(@"\\", @"\");
                }
            }

            // Deal with trailing '\'.
            if (bIncludeTrailingSlash)
            {
                sReturn = sReturn.TrimEnd(new char[] { '\\' }) + @"\";
            }
            else
            {
                sReturn = sReturn.TrimEnd(new char[] { '\\' });
            }


            return sReturn;
        }
    }
}
