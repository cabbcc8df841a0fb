using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DistClient_CustomActions;
using DistClient_CustomActions.RenraFen.Enumerations;
using DistClient_CustomActions.RenraFen.InstallHelpers;
using Microsoft.Win32;
using Xunit;

namespace InstallerCustomActions.Tests
{
    public class DistClientInstallerTests : TestFolder
    {
        // The installer host's commit: Committing, Commit, Committed (Mono's Commit raises neither event).
        private class HostedInstaller : DistClient_Installer
        {
            /// <summary>
            /// The installer host commits in this order: Committing, then Commit, then Committed.
            /// </summary>
            public void HostCommit(IDictionary savedState)
            {
                OnCommitting(savedState);
                Commit(savedState);
                OnCommitted(savedState);
            }
        }

        [Fact]
        public void Commit_InstallsAndStartsServiceForEnteredServer()
        {
            // Stand-ins for the service program and net: they log their command line.
            string sLog = Path.Combine(Root, "commands.log");
            string sBin = Path.Combine(Root, "bin");
            WriteStandIn(Path.Combine(sBin, "net"), "net", sLog);
            WriteStandIn(Path.Combine(Root, "DistClient", "DistClient.exe"), "DistClient.exe", sLog);
            string sOldPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", sBin + Path.PathSeparator + sOldPath);

            // The test listens on loopback at the fixed port and records whether the installer
            // connects. Errors raised after Stop are swallowed.
            TcpListener oServer = new TcpListener(IPAddress.Loopback, K_DISTCLIENT_PORT);
            oServer.Start();
            bool bConnected = false;
            oServer.BeginAcceptTcpClient(ar => { try { oServer.EndAcceptTcpClient(ar).Close(); bConnected = true; } catch (Exception) { } }, null);

            string sPromptCaption = null;
            // A Windows Forms timer ticks on this thread's message loop, which the modal prompt
            // keeps running, so it can answer the prompt. It stops after the first prompt.
            System.Windows.Forms.Timer oAnswer = new System.Windows.Forms.Timer { Interval = 200 };
            oAnswer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is dlgInfoPrompt oPrompt)
                    {
                        oAnswer.Stop();
                        sPromptCaption = oPrompt.Text;
                        oPrompt.Value = "127.0.0.1";
                        oPrompt.AcceptButton.PerformClick();
                        break;
                    }
                }
            };
            oAnswer.Start();

            try
            {
                HostedInstaller oInstaller = new HostedInstaller();
                oInstaller.Context = new InstallContext();
                // TARGETFOLDER is relative. The App Paths values checked below are this folder
                // joined by '/'.
                oInstaller.Context.Parameters["TARGETFOLDER"] = "DistClient";
                Hashtable oState = new Hashtable();
                oInstaller.Install(oState);
                oInstaller.HostCommit(oState);
            }
            finally
            {
                oAnswer.Dispose();
                oServer.Stop();
                Environment.SetEnvironmentVariable("PATH", sOldPath);
            }

            // Poll for up to 50 x 100 ms = 5 s until "net start" appears in the log.
            for (int i = 0; i < 50 && !(File.Exists(sLog) && File.ReadAllText(sLog).Contains("net start")); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("Distributer Server Information", sPromptCaption);
            Assert.True(bConnected);
            // The service must be installed for the entered server before "net start" runs.
            Assert.Equal(new[] { "DistClient.exe -install 127.0.0.1", "net start BOLD_DISTCLIENT" }, File.ReadAllLines(sLog));
            RegistryKey oAppPath = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\DistClient.exe");
            Assert.Equal("DistClient/DistClient.exe", oAppPath.GetValue(""));
            Assert.Equal("DistClient", oAppPath.GetValue("Path"));
            RegistryKey oDist = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\RenraFen\Manitou\Distributer");
            Assert.Equal("-1", oDist.GetValue("patch"));
            Assert.Equal("", oDist.GetValue("packages"));
        }

        [Fact]
        public void MissingTargetFolder_RaisesInstallException()
        {
            // As the Committing handler reads it, from a host's context that lacks TARGETFOLDER.
            InstallContext oContext = new InstallContext();
            InstallException oError = Assert.Throws<InstallException>(() => modInstallHelpers.GetContextParameterValue(ref oContext, "TARGETFOLDER", true));
            Assert.Equal("TARGETFOLDER argument not specified.", oError.Message);
        }

        [Fact]
        public void SetServiceStartupType_WritesTheStartValue()
        {
            string sKey = @"SYSTEM\CurrentControlSet\Services\StartupTypeTest";
            // Start begins at 2, and SERVICE_STARTUP_MANUAL must change it to 3.
            Registry.LocalMachine.CreateSubKey(sKey).SetValue("Start", 2, RegistryValueKind.DWord);
            modInstallHelpers.SetServiceStartupType("StartupTypeTest", modEnums.enServiceStartupTypes.SERVICE_STARTUP_MANUAL);
            Assert.Equal(3, Registry.LocalMachine.OpenSubKey(sKey).GetValue("Start"));
        }

        // The Distributer server's port, fixed in the code (modInstallHelpers.K_S_DISTCLIENT_PORT).
        private const int K_DISTCLIENT_PORT = 7007;

        private static void WriteStandIn(string sPath, string sName, string sLog)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sPath));
            File.WriteAllText(sPath, "#!/bin/sh\necho \"" + sName + " $*\" >> '" + sLog + "'\n");
            Process.Start("chmod", "+x '" + sPath + "'").WaitForExit();
        }
    }
}
