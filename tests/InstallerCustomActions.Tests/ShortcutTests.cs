using System.IO;
using ManitouClient_Setup_CustomActions.RenraFen.Shortcuts;
using Microsoft.Win32;
using Xunit;

namespace InstallerCustomActions.Tests
{
    // Shortcut folders are single names under the working folder: the helpers turn '/' into '\',
    // which is no path separator under Mono.
    public class ShortcutTests : TestFolder
    {
        // The key as modShortcuts builds it (its BuildPath joins with Path.Combine).
        private static string ShortcutsKey(string sDescr)
        {
            return Path.Combine(@"SOFTWARE\RenraFen\Installations\Shortcuts\", sDescr);
        }

        [Fact]
        public void CreateTwoShortcuts_ThenDeleteThemWithTheirKey()
        {
            Assert.True(modShortcuts.CreateBoldShortcut("Desktop", "Client", "App/Client.exe", "$Client", "-x"));
            Assert.True(modShortcuts.CreateBoldShortcut("Programs", "Client", "App/Client.exe", "$Client", "-x"));
            // The shortcut written here is a text file whose first line names the target path.
            Assert.Equal("TargetPath=App/Client.exe", File.ReadAllLines("Desktop/Client.lnk")[0]);
            // The value is named by the shortcut's relative path and holds that same path. One key
            // per target ("$Client") therefore collects every shortcut made for it.
            Assert.Equal("Programs/Client.lnk", Registry.LocalMachine.OpenSubKey(ShortcutsKey("$Client")).GetValue("Programs/Client.lnk"));

            modShortcuts.DeleteBoldShortcuts("$Client");

            Assert.False(File.Exists("Desktop/Client.lnk"));
            Assert.False(File.Exists("Programs/Client.lnk"));
            // Deleting by target removes both files and the whole key, not just its values.
            Assert.Null(Registry.LocalMachine.OpenSubKey(ShortcutsKey("$Client")));
        }

        [Fact]
        public void DeleteUnknownTarget_LeavesOtherShortcuts()
        {
            Assert.True(modShortcuts.CreateBoldShortcut("Desktop", "Admin", "App/Admin.exe", "$Admin", ""));

            // Deleting a target that was never installed must leave other targets' files and keys
            // in place.
            modShortcuts.DeleteBoldShortcuts("$NeverInstalled");

            Assert.True(File.Exists("Desktop/Admin.lnk"));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(ShortcutsKey("$Admin")));
        }
    }
}
