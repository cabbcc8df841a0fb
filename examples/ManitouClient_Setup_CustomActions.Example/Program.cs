// Example of 030 (ManitouClient_Setup_CustomActions): what a setup custom action does with the shortcut
// helpers. It makes two shortcuts to one program (desktop and start menu), each recorded under
// HKLM\SOFTWARE\RenraFen\Installations\Shortcuts\<descr>, then deletes them with their key, as an
// uninstall does. Mono's registry and the shortcut folders are in a temporary folder, made the working
// folder: the helpers turn '/' into '\', which is no path separator under Mono, so the shortcut
// folders are given as single names relative to it. The Windows Script Host is the stand-in in stubs/.
using System;
using System.IO;
using ManitouClient_Setup_CustomActions.RenraFen.Shortcuts;
using Microsoft.Win32;

static class Program
{
    const string K_S_SHORTCUTS = @"SOFTWARE\RenraFen\Installations\Shortcuts\";

    // The key as modShortcuts builds it (BuildPath joins with Path.Combine).
    static string ShortcutsKey(string sDescr)
    {
        return Path.Combine(K_S_SHORTCUTS, sDescr);
    }

    static int Main()
    {
        string sRoot = Path.Combine(Path.GetTempPath(), "ShortcutsExample-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(sRoot);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(sRoot, "registry"));
        Environment.SetEnvironmentVariable("HOME", sRoot);
        Environment.CurrentDirectory = sRoot;

        const string sDescr = "$ManitouClient";
        bool bDesktop = modShortcuts.CreateBoldShortcut("Desktop", "Manitou Client", "Manitou/ManitouClient.exe", sDescr, "-server 127.0.0.1");
        bool bMenu = modShortcuts.CreateBoldShortcut("Programs", "Manitou Client", "Manitou/ManitouClient.exe", sDescr, "-server 127.0.0.1");
        Console.WriteLine("Created: " + bDesktop + ", " + bMenu);
        foreach (string sLink in Directory.GetFiles(sRoot, "*.lnk", SearchOption.AllDirectories))
        {
            Console.WriteLine(sLink.Substring(sRoot.Length + 1) + ": " + File.ReadAllLines(sLink)[0]);
        }
        RegistryKey oKey = Registry.LocalMachine.OpenSubKey(ShortcutsKey(sDescr));
        Console.WriteLine("Recorded under HKLM\\" + ShortcutsKey(sDescr) + ": " + string.Join(" | ", oKey?.GetValueNames() ?? new string[0]));

        modShortcuts.DeleteBoldShortcuts(sDescr);
        Console.WriteLine("After DeleteBoldShortcuts: " + Directory.GetFiles(sRoot, "*.lnk", SearchOption.AllDirectories).Length + " shortcuts left, key "
            + (Registry.LocalMachine.OpenSubKey(ShortcutsKey(sDescr)) == null ? "removed" : "still there"));
        return 0;
    }
}
