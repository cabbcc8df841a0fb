// Example of 019 (DistClient_CustomActions): plays the part of the Windows installer host, which is not
// rebuilt here. It sets the installer's Context with the TARGETFOLDER an installer passes, calls Install
// and Commit, and raises Committing/Committed around Commit as the host does (Mono's Installer.Commit
// raises neither). The service program (DistClient.exe), net and sc are outside programs: plain stand-in
// scripts that only log their command line. A listener on 127.0.0.1:7007 plays the Distributer server,
// and the prompt for the server is answered like a user would, after a pause.
//
// Usage: DistClient_CustomActions.Example.exe [server] [answer-after-ms]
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
using Microsoft.Win32;

static class Program
{
    // The host's side of the commit: Committing, the commit itself, then Committed.
    class HostedInstaller : DistClient_Installer
    {
        public void HostCommit(IDictionary savedState)
        {
            OnCommitting(savedState);
            Commit(savedState);
            OnCommitted(savedState);
        }
    }

    [STAThread]
    static int Main(string[] args)
    {
        string sServer = args.Length > 0 ? args[0] : "127.0.0.1";
        int iAnswerAfter = args.Length > 1 ? int.Parse(args[1]) : 2000;

        // Everything lands in a temporary folder: Mono's file registry, the stand-ins and the target folder.
        string sRoot = Path.Combine(Path.GetTempPath(), "DistClientExample-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(sRoot);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(sRoot, "registry"));
        Environment.SetEnvironmentVariable("HOME", sRoot);
        string sLog = Path.Combine(sRoot, "commands.log");
        string sBin = Path.Combine(sRoot, "bin");
        WriteStandIn(Path.Combine(sBin, "net"), "net", sLog);
        WriteStandIn(Path.Combine(sBin, "sc"), "sc", sLog);
        // The installer copied the service program into the target folder; the code runs it from there.
        // Under Mono a path built with backslashes can't be started, so TARGETFOLDER is given relative to
        // the working folder.
        WriteStandIn(Path.Combine(sRoot, "DistClient", "DistClient.exe"), "DistClient.exe", sLog);
        Environment.SetEnvironmentVariable("PATH", sBin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        Environment.CurrentDirectory = sRoot;

        TcpListener oServer = new TcpListener(IPAddress.Loopback, 7007);
        oServer.Start();
        new Thread(() => { try { while (true) { oServer.AcceptTcpClient().Close(); } } catch (Exception) { } }) { IsBackground = true }.Start();

        // The user types the server into the prompt and presses Enter.
        System.Windows.Forms.Timer oAnswer = new System.Windows.Forms.Timer { Interval = iAnswerAfter };
        oAnswer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is dlgInfoPrompt oPrompt)
                {
                    oAnswer.Stop();
                    Console.WriteLine("Prompt \"" + oPrompt.Text + "\" answered with " + sServer);
                    oPrompt.Value = sServer;
                    oPrompt.AcceptButton.PerformClick();
                    break;
                }
            }
        };
        oAnswer.Start();

        HostedInstaller oInstaller = new HostedInstaller();
        oInstaller.Context = new InstallContext();
        oInstaller.Context.Parameters["TARGETFOLDER"] = "DistClient";
        Hashtable oState = new Hashtable();
        oInstaller.Install(oState);
        oInstaller.HostCommit(oState);
        oServer.Stop();

        // DistClient.exe and net are started without waiting for them: give them a moment to log.
        for (int i = 0; i < 50 && !(File.Exists(sLog) && File.ReadAllText(sLog).Contains("net start")); i++)
        {
            Thread.Sleep(100);
        }
        Console.WriteLine("Commands run:");
        Console.Write(File.Exists(sLog) ? File.ReadAllText(sLog) : "(none)\n");
        RegistryKey oAppPath = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\DistClient.exe");
        Console.WriteLine("App Paths\\DistClient.exe: " + oAppPath?.GetValue("") + " (Path " + oAppPath?.GetValue("Path") + ")");
        RegistryKey oDist = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\RenraFen\Manitou\Distributer");
        Console.WriteLine("Distributer: patch=" + oDist?.GetValue("patch") + " packages=\"" + oDist?.GetValue("packages") + "\"");
        Console.WriteLine("Registry and logs left in " + sRoot);
        return 0;
    }

    // A plain stand-in for an outside program: appends its name and arguments to the log.
    static void WriteStandIn(string sPath, string sName, string sLog)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(sPath));
        File.WriteAllText(sPath, "#!/bin/sh\necho \"" + sName + " $*\" >> '" + sLog + "'\n");
        Process.Start("chmod", "+x '" + sPath + "'").WaitForExit();
    }
}
