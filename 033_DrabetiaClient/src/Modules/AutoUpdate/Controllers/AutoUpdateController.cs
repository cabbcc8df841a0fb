/*
 * Checks whether a newer client build is published on the server and, if the user agrees, starts
 * msiexec to install it. CheckForUpdates is the entry point. It requires local admin rights, reads
 * the entry assembly's product version, fetches the server's version text file and classifies the
 * difference with CompareVersions. Only upgrades reach the dialog. Declining a major upgrade exits
 * the application, while an accepted upgrade goes to LaunchUpdate, which builds an msiexec command
 * line and starts it through CreateProcess.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Drabetia.Dictation.Core.Views;
using Drabetia.Dictation.Core.Windows;
using DrabeTia.Client.Modules.AutoUpdate.Models;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Modules.AutoUpdate.Controllers
{
    public class AutoUpdateController : IAutoUpdateController
    {
        /// <summary>
        /// Passed as the creation flags to CreateProcess; 0x20 is the Win32 NORMAL_PRIORITY_CLASS
        /// flag.
        /// </summary>
        private const int NormalPriorityClass = 0x20;

        private readonly IWindowsAuthorizationService windowsAuthorizationService;
        /// <summary>
        /// Used as a plain string prefix: both relative paths start with "/", so the base should
        /// carry no trailing slash to avoid a doubled separator.
        /// </summary>
        private readonly string serverUrl;
        private readonly IUpdateAvailableView updateAvailableView;

        private const string installerRelativePath = "/Setup/Typist/Drabetia Client.msi";
        private const string versionFileRelativePath = "/Setup/Typist/Version.txt";

        /// <summary>
        /// Only the service and view are null-checked; serverUrl is stored as given, and
        /// LaunchUpdate treats null as empty.
        /// </summary>
        public AutoUpdateController(IWindowsAuthorizationService windowsAuthorizationService, string serverUrl, IUpdateAvailableView updateAvailableView)
        {
            if (windowsAuthorizationService == null)
            {
                throw new ArgumentNullException("windowsAuthorizationService");
            }
            if (updateAvailableView == null)
            {
                throw new ArgumentNullException("updateAvailableView");
            }

            this.windowsAuthorizationService = windowsAuthorizationService;
            this.serverUrl = serverUrl;
            this.updateAvailableView = updateAvailableView;
        }

        /// <summary>
        /// Returns true when the application is exiting or the installer was started, and false
        /// when nothing happens; exceptions from version parsing or the web request are not caught
        /// here.
        /// </summary>
        public bool CheckForUpdates()
        {
            Logger.Debug("Checking if user is an admin");
            if (!windowsAuthorizationService.IsUserALocalAdmin())
            {
                Logger.Info("User is not an admin. Skipping software update check.");
                return false;
            }

            // Get our version
            var exePath = System.Reflection.Assembly.GetEntryAssembly().Location;
            var versionInfo = FileVersionInfo.GetVersionInfo(exePath);
            // Version parsing throws if ProductVersion is not two to four numeric components.
            var localVersion = new Version(versionInfo.ProductVersion);
            Logger.Info("Local version: {0}", localVersion);

            // Get the server's version
            var serverVersion = GetServerVersion();
            Logger.Info("Server version: {0}", serverVersion);

            var updateType = CompareVersions(localVersion, serverVersion);
            if (updateType == AutoUpdateType.None)
            {
                Logger.Info("Server and local version are the same; no update available.");
                return false;
            }

            if (updateType == AutoUpdateType.Downgrade)
            {
                Logger.Info("The server version {0} is older than the local version {1}. Skipping auto update.", serverVersion, localVersion);
                return false;
            }

            // They're not the same, so prompt the user to get updated.
            updateAvailableView.Model = new UpdateAvailableModel(localVersion, serverVersion, updateType);

            // The splash screen is the dialog owner, so the prompt appears above it during
            // startup.
            var result = updateAvailableView.ShowDialog(SplashScreen.Instance);

            if (result != Drabetia.Dictation.Core.Views.DialogResult.Yes)
            {
                if (updateType == AutoUpdateType.MajorUpgrade)
                {
                    Logger.Info("User chose to skip the required update, so closing down.");
                    // Returning true after Exit tells the caller the application is shutting down
                    // rather than continuing.
                    Application.Exit();
                    return true;
                }

                Logger.Info("User chose to skip the optional update.");
                return false;
            }

            return LaunchUpdate(updateType);
        }

        /// <summary>
        /// Looks up processes by file name in this session and waits briefly for one to end; more
        /// than one match in the session makes SingleOrDefault throw.
        /// </summary>
        private void WaitForApplicationToFinish(string executablePath)
        {
            var filename = Path.GetFileName(executablePath);
            
            // Only look in processes in the current session.
            var process = Process.GetProcessesByName(filename).SingleOrDefault(process1 => process1.SessionId == Process.GetCurrentProcess().SessionId);

            if (process == null)
            {
                // No matching process is running in this session.
                return;
            }

            // Waits at most five seconds; on timeout the process is left running and only a debug
            // line is logged.
            if (process.WaitForExit(5000))
            {
                // It already exited.
                return;
            }

            // Process didn't exit in time.
            Logger.Debug("Process didn't finish");
        }

        /// <summary>
        /// Gets the version available on the server.
        /// </summary>
        /// <exception cref="WebException">An error occurred reading the request</exception>
        private Version GetServerVersion()
        {
            // Get the server version
            var versionFileUrl = serverUrl + versionFileRelativePath + "?" + DateTime.Now.ToString("yyyyMMddHHmmss");
            // The query string is the current local time as 14 digits, so each second produces a
            // distinct URL that no cache can answer.
            Logger.Debug("Checking version file is at: {0}", versionFileUrl);
            var request = (HttpWebRequest)WebRequest.Create(versionFileUrl);
            request.UseDefaultCredentials = true;
            
            // Make sure we bypass any proxies cache since it may be out of date.
            // Note that HTTP requests don't cache by default, so the above is being overly cautious.
            request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
            request.Headers.Add("Pragma: no-cache");
            // A failed request or non-success status surfaces as a WebException from GetResponse.
            using (var response = request.GetResponse())
            {
                var responseStream = response.GetResponseStream();
                if (responseStream == null)
                {
                    throw new WebException(String.Format("Got response for URL {0}, but couldn't get response stream.", versionFileUrl));
                }

                using (var responseReader = new StreamReader(responseStream))
                {
                    var serverVersionString = responseReader.ReadToEnd().Replace("\r", "").Replace("\n", "").Trim();
                    return new Version(serverVersionString);
                }
            }
        }

        private bool LaunchUpdate(AutoUpdateType updateType)
        {
            var commandLineBuilder = new StringBuilder("msiexec.exe ");

            // User convenience logging for diagnostics
            var destinationFilename = Path.Combine(Path.GetTempPath(), "jalviNor.upgrade.log");
            // msiexec writes a verbose log to a temp file; the installer URL that follows has
            // quotes removed from serverUrl so its quoted argument stays intact, and it gets a
            // timestamp query for the same cache reason as the version file.
            commandLineBuilder.AppendFormat(" /l*v \"{0}\"", destinationFilename);

            // We add the time to bypass caching.
            commandLineBuilder.AppendFormat(" /i \"{0}{1}?{2}\"", (serverUrl ?? string.Empty).Replace("\"", string.Empty), installerRelativePath,
                                            DateTime.Now.ToString("yyyyMMddHHmmss"));

            // Only major upgrades run passively, showing progress without prompts; minor upgrades
            // show the installer's normal UI.
            if (updateType == AutoUpdateType.MajorUpgrade)
            {
                commandLineBuilder.Append(" /passive");
            }

            // jalviNor.exe will be closing, so start the update.
            var pi = new ProcessInformation();
            var saProcess = new SecurityAttributes();
            var saThread = new SecurityAttributes();
            // Win32 requires nLength to hold the structure's size.
            saProcess.nLength = Marshal.SizeOf(saProcess);
            saThread.nLength = Marshal.SizeOf(saThread);
            var si = new StartupInfo();

            // With no application name, the first token of the command line, msiexec.exe, is
            // located through the Windows search path.
            if (ProcessManager.CreateProcess(null, commandLineBuilder, saProcess, saThread, false, NormalPriorityClass,
                                             IntPtr.Zero, null, si, pi))
            {
                return true;
            }

            // Turns the last Win32 error into a managed exception instead of returning false.
            throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
        }

        public AutoUpdateType CompareVersions(Version local, Version server)
        {
            // Same  -> AutoUpdateType.None
            if (local.Equals(server))
                return AutoUpdateType.None;

            // Local older -> AutoUpdateType.MajorUpgrade or AutoUpdateType.MinorUpgrade
            if (local < server)
            {
                // if server version is greater in first or second digit (major or minor number)
                if ((server.Major > local.Major) || (server.Major == local.Major && server.Minor > local.Minor))
                    return AutoUpdateType.MajorUpgrade;
                else
                    return AutoUpdateType.MinorUpgrade;
            }

            // Local newer -> AutoUpdateType.Downgrade
            if (local > server)
                return AutoUpdateType.Downgrade;

            // Reached only if neither equality nor either ordering holds between the two versions.
            throw new InvalidOperationException(String.Format("Couldn't compare versions {0} and {1}.", local, server));
        }
    }
}
