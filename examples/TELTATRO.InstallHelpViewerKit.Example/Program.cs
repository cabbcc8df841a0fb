// Example of 025 (TELTATRO.InstallHelpViewerKit): plays the part of the Windows installer host, which is
// not rebuilt here. It gives the HelpViewer installer a Context and calls Install and then Commit, as the
// host does; the commit registers the .mchelp file extension. Mono's registry lands in a temporary folder.
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Microsoft.Win32;
using TELTATRO.InstallHelpViewerKit;

static class Program
{
    static int Main()
    {
        string sRoot = Path.Combine(Path.GetTempPath(), "HelpViewerKitExample-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(sRoot);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(sRoot, "registry"));
        Environment.SetEnvironmentVariable("HOME", sRoot);

        HelpViewerCustomInstaller oInstaller = new HelpViewerCustomInstaller();
        oInstaller.Context = new InstallContext();
        Hashtable oState = new Hashtable();
        oInstaller.Install(oState);
        Console.WriteLine("After Install: HKCR\\.mchelp " + (Registry.ClassesRoot.OpenSubKey(".mchelp") == null ? "absent" : "present"));
        oInstaller.Commit(oState);

        string sProgId = (string)Registry.ClassesRoot.OpenSubKey(".mchelp")?.GetValue("");
        Console.WriteLine("After Commit: HKCR\\.mchelp = " + sProgId);
        Console.WriteLine("HKCR\\" + sProgId + " = " + Registry.ClassesRoot.OpenSubKey(sProgId ?? "")?.GetValue(""));
        Console.WriteLine("Registry left in " + sRoot);
        return sProgId == null ? 1 : 0;
    }
}
