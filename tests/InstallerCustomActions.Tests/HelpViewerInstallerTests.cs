using System.Collections;
using System.Configuration.Install;
using Microsoft.Win32;
using TELTATRO.InstallHelpViewerKit;
using Xunit;

namespace InstallerCustomActions.Tests
{
    public class HelpViewerInstallerTests : TestFolder
    {
        [Fact]
        public void Commit_RegistersMchelpExtension_InstallDoesNot()
        {
            // Install is expected to leave .mchelp unregistered. Commit, given the same state
            // table, writes the extension and the class it points to.
            HelpViewerCustomInstaller oInstaller = new HelpViewerCustomInstaller();
            oInstaller.Context = new InstallContext();
            Hashtable oState = new Hashtable();

            oInstaller.Install(oState);
            Assert.Null(Registry.ClassesRoot.OpenSubKey(".mchelp"));

            oInstaller.Commit(oState);
            Assert.Equal("TELTATRO.DotNetHelpSystem", Registry.ClassesRoot.OpenSubKey(".mchelp").GetValue(""));
            Assert.Equal("DotNetHelp", Registry.ClassesRoot.OpenSubKey("TELTATRO.DotNetHelpSystem").GetValue(""));
        }
    }
}
