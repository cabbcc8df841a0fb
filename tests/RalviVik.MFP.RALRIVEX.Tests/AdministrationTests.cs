using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Administration;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.WebServiceHost;
using Xunit;
using Proxies = RalviVik.MFP.RALRIVEX.ChannelFactory.ChannelFactory;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// The administration program's load and Settings tab, from behind its logon, through its real
    /// panels, binders and actions against the host on 127.0.0.1 and the document server stand-in.
    /// </summary>
    [Collection("connector host")]
    public class AdministrationTests
    {
        private readonly ConnectorHost m_host;

        public AdministrationTests(ConnectorHost host, DocumentServer documentServer)
        {
            m_host = host;
        }

        /// <summary>Stores the operative user op/pw123 (and whatever fill adds) in the host's data file.</summary>
        internal static void StoreOnHost(Action<IXDARELDataSet> fill)
        {
            // The program later logs in with this op/pw123 pair; Settings_TestTriesTheTypedUser
            // checks the session still holds it.
            IXDARELDataSet dataSet = new IXDARELDataSet();
            SettingDataRow setting = dataSet.SettingData.newSettingRow();
            setting.Guid = Guid.NewGuid();
            setting.Organization = "Org";
            setting.ASName = "DocServer";
            setting.ASAddress = "127.0.0.1";
            setting.ASPort = 9123;
            setting.DWUsername = "op";
            setting.DWPassword = "pw123";
            setting.UniqueIDName = "DocId";
            dataSet.SettingData.addSettingRow(setting);
            // fill runs after the setting row is added, so its rows go into the same data set and
            // the same single write.
            if (fill != null) fill(dataSet);
            // true means the host stored the data set.
            Assert.True(Proxies.creteProxy().writeDataSet(dataSet));
        }

        internal static IXDARELDataSet ReadFromHost()
        {
            return Proxies.creteProxy().readDataSet();
        }

        [Fact]
        public void Load_BindsTheStoredSettingsAndStopsAtTheOperativeUsersLicence()
        {
            // One folder row, so the folder grid shows exactly one row after loading.
            StoreOnHost(d =>
            {
                FolderDataRow folder = d.FolderData.newFolderRow();
                folder.Guid = Guid.NewGuid();
                folder.FolderName = "scans";
                folder.FolderPath = "/tmp";
                d.FolderData.addFolderRow(folder);
            });
            Ui.Run(() =>
            {
                using (AdminProgram admin = new AdminProgram())
                using (Dialogs dialogs = new Dialogs())
                {
                    // Load logs in the stored operative user, who passes the login but has no
                    // licence, hence the single licence message.
                    admin.Load.execute();

                    Assert.Equal(new[] { Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE }, dialogs.Messages);
                    Assert.Equal("op", admin.Settings.UsernameBox.Text);
                    Assert.Equal("Org", admin.Settings.OrganisationBox.Text);
                    Assert.Equal("DocServer", admin.Settings.AuthenticationServerBox.Text);
                    Assert.Equal("9123", admin.Settings.PortBox.Text);
                    Assert.Equal("DocId", admin.Settings.UniqueIDElementBox.Text);
                    // The stored password is never shown back in the form.
                    Assert.Equal(string.Empty, admin.Settings.PasswordBox.Text);
                    Assert.Equal(1, admin.Folders.FolderGridPanel.Grid.Rows.Count);
                    // the licence refusal leaves only the settings page
                    Assert.Equal(new[] { admin.Tabs.SettingsTabPage }, admin.Tabs.TabPages.Cast<TabPage>());
                }
            });
        }

        [Fact]
        public void Load_WithoutOperativeUserAsksForTheSettings()
        {
            // Without a data file the host reads no setting row, so Load asks for the
            // configuration.
            File.Delete(m_host.DataFile);
            Ui.Run(() =>
            {
                using (AdminProgram admin = new AdminProgram())
                using (Dialogs dialogs = new Dialogs())
                {
                    admin.Load.execute();

                    Assert.Equal(new[] { Resources.OPERATIVE_USER_CONFIGURATION_MISSING }, dialogs.Messages);
                    Assert.Equal(string.Empty, admin.Settings.UsernameBox.Text);
                    Assert.Equal(new[] { admin.Tabs.SettingsTabPage }, admin.Tabs.TabPages.Cast<TabPage>());
                }
            });
        }

        [Fact]
        public void Settings_TestTriesTheTypedUserAndLeavesTheSessionAsItWas()
        {
            StoreOnHost(null);
            Ui.Run(() =>
            {
                using (AdminProgram admin = new AdminProgram())
                using (Dialogs dialogs = new Dialogs())
                {
                    admin.Load.execute();
                    // Drops the licence message of the load, so the counts below cover only the
                    // two tests.
                    dialogs.Messages.Clear();

                    // Test: a wrong password is refused by the document server, another user's right
                    // one passes the login and stops at the licence
                    admin.Select(admin.Tabs.SettingsTabPage);
                    // Password and confirmation get the same text; only the password itself is
                    // meant to be wrong.
                    admin.Settings.PasswordBox.Text = admin.Settings.ConfirmPasswordBox.Text = "wrong";
                    admin.Settings.TestButton.PerformClick();
                    admin.Settings.UsernameBox.Text = "anna";
                    admin.Settings.PasswordBox.Text = admin.Settings.ConfirmPasswordBox.Text = "secret";
                    admin.Settings.TestButton.PerformClick();
                    // First the document server's refusal of the wrong password, then the licence
                    // message for the second user's correct login.
                    Assert.Equal(2, dialogs.Messages.Count);
                    Assert.StartsWith(Resources.OPERATIVE_USER_NOT_AUTHORISED_MESSAGE, dialogs.Messages[0]);
                    Assert.Equal(Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE, dialogs.Messages[1]);

                    // the program's own session is still the stored operative user's
                    Assert.True(DataProvider.GapiWrapper.isLogged);
                    Assert.Equal("op", DataProvider.GapiWrapper.LoggedUserName);
                    Assert.Equal("pw123", DataProvider.GapiWrapper.LoggedUserPass);
                }
            });
        }

        [Fact]
        public void Settings_SaveAndRefreshThroughTheMenu()
        {
            StoreOnHost(null);
            Ui.Run(() =>
            {
                using (AdminProgram admin = new AdminProgram())
                using (Dialogs dialogs = new Dialogs())
                {
                    admin.Load.execute();
                    dialogs.Messages.Clear();

                    // Settings > Save: a new operative user
                    admin.Select(admin.Tabs.SettingsTabPage);
                    admin.Settings.UsernameBox.Text = "anna";
                    admin.Settings.PasswordBox.Text = admin.Settings.ConfirmPasswordBox.Text = "secret";
                    admin.Settings.UniqueIDElementBox.Text = "Barcode";
                    admin.Menu.SaveSettingsMenu.PerformClick();
                    // IsCancelled false means the save went through.
                    Assert.False(admin.SaveAll.IsCancelled);

                    SettingDataRow stored = ReadFromHost().SettingData.getSettingDataRow();
                    Assert.Equal("anna", stored.DWUsername);
                    // Read back in plain text through the proxy, though the host's file holds it
                    // encrypted.
                    Assert.Equal("secret", stored.DWPassword);
                    Assert.Equal("Barcode", stored.UniqueIDName);

                    // View > Refresh (its question answered OK) reads the host's data back into the panel
                    admin.Settings.UsernameBox.Text = "edited";
                    // Refresh first asks whether unsaved changes may be lost; the dialogs answer
                    // OK by default.
                    admin.Menu.RefreshMenu.PerformClick();
                    Assert.False(admin.Refresh.IsCancelled);
                    Assert.Equal(new[] { Resources.ChangesWillBeLost }, dialogs.Messages);
                    Assert.Equal("anna", admin.Settings.UsernameBox.Text);
                    Assert.Equal("Barcode", admin.Settings.UniqueIDElementBox.Text);
                    // As after loading, the password box stays blank.
                    Assert.Equal(string.Empty, admin.Settings.PasswordBox.Text);
                }
            });
        }

        [Fact]
        public void Settings_EmptyRequiredFieldStopsTheSave()
        {
            StoreOnHost(null);
            Ui.Run(() =>
            {
                using (AdminProgram admin = new AdminProgram())
                using (Dialogs dialogs = new Dialogs())
                {
                    admin.Load.execute();
                    dialogs.Messages.Clear();

                    // Whitespace only counts as empty: the save is cancelled and the host keeps
                    // the old user.
                    admin.Settings.UsernameBox.Text = "   ";
                    admin.SaveAll.execute();

                    Assert.True(admin.SaveAll.IsCancelled);
                    Assert.Equal(new[] { Resources.CannotSaveDataValidationError }, dialogs.Messages);
                    Assert.Equal("op", ReadFromHost().SettingData.getSettingDataRow().DWUsername);
                }
            });
        }

        [Fact]
        public void ResetService_TheHostGetsTheReset()
        {
            StoreOnHost(null);
            int resetsBefore = CountResets();
            Ui.Run(() =>
            {
                using (AdminProgram admin = new AdminProgram())
                using (Dialogs dialogs = new Dialogs(DialogResult.OK, DialogResult.Yes, DialogResult.OK))
                {
                    admin.Load.execute();
                    admin.ResetService.execute();

                    // The last message only: earlier dialogs of the reset vary with its steps.
                    Assert.Equal(Resources.ServiceResetOK, dialogs.Messages[dialogs.Messages.Count - 1]);
                }
            });
            // The reset reaches the host later than the dialog closes, so its output is polled for
            // up to 10 s.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (CountResets() == resetsBefore && DateTime.Now < end) System.Threading.Thread.Sleep(50);
            Assert.Equal(resetsBefore + 1, CountResets());
        }

        private int CountResets()
        {
            // Counts in the host's whole output so far; comparing with the count before isolates
            // this test's reset.
            return System.Text.RegularExpressions.Regex.Matches(m_host.Output, "Service reset requested").Count;
        }
    }
}
