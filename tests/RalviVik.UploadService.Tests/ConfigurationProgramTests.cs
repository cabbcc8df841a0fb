using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RalviVik.UploadService.Configuration;
using RalviVik.UploadService.Gui;
using RalviVik.UploadService.Gui.Configuration;
using Xunit;
using Config = RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService.Tests
{
    /// <summary>
    /// The view models of the configuration program (015), headless: its WPF windows don't run under
    /// Mono, the view models load without them.
    /// </summary>
    public class ConfigurationProgramTests
    {
        /// <summary>
        /// A 5-minute directory watcher that stores into the Inbox web basket.
        /// </summary>
        private static Config.StaticWatcher Watcher(string name)
        {
            return new Config.StaticWatcher
            {
                Name = name,
                Active = true,
                CheckInterval = new Interval { Type = IntervalType.Minutes, Value = 5 },
                Source = new Source { Type = "DirectorySource", Path = "/scans/" + name },
                Destinations = { new Config.WebBasketDestination { Guid = Sandbox.Inbox } }
            };
        }

        private static Connection ServerConnection(string password)
        {
            return new Connection
            {
                AuthenticationServer = new AuthenticationServer { Host = "127.0.0.1", Port = 1111, Organization = "TestOrg" },
                Login = new RalviVikLogin { Username = "uploader", PasswordDecrypted = password }
            };
        }

        [Fact]
        public void TheWatchersOfAConfigurationFileAreListedSortedAndSavedForTheService()
        {
            using (var box = new Sandbox())
            {
                // The plugins must be registered before the service's factory builds watchers from
                // the saved file.
                WatcherFactoryTests.RegisterPlugins();
                string path = Path.Combine(box.Root, "DWUploadService.config");
                // PrepareConfigFile writes the default configuration, so Read has a file to load.
                var file = XMLConfigurationFile.PrepareConfigFile(path);
                var configuration = file.Read();
                configuration.Connection = ServerConnection("secret");
                configuration.Watchers.AddRange(new[] { Watcher("Scans"), Watcher("Archive"), Watcher("Mail") });
                file.Write(configuration, false);

                // A fresh file object reads back what was written, so the view model gets parsed
                // watchers, not the objects added above.
                var viewModel = new MainWindowViewModel(new XMLConfigurationFile(path).Read().Watchers.Cast<Config.StaticWatcher>());
                // The list is sorted by name, whatever order the file holds.
                Assert.Equal(new[] { "Archive", "Mail", "Scans" }, viewModel.WatcherCollection.Select(w => w.Name));
                Assert.False(viewModel.IsModified);

                var changed = new List<string>();
                viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
                // The index counts in the sorted list, so 1 removes "Mail", not the second watcher
                // written, "Archive".
                viewModel.RemoveWatcherConfiguration(1);
                Assert.Equal(new[] { "Archive", "Scans" }, viewModel.WatcherCollection.Select(w => w.Name));
                Assert.True(viewModel.IsModified);
                Assert.Equal("Modified", viewModel.ModificationStatusString);
                // The status text raises its own change, so a bound label updates when the
                // watchers change.
                Assert.Contains("ModificationStatusString", changed);

                // Saving as the main window does: the service's factory reads what was written.
                configuration.Watchers = viewModel.GetWatcherConfigurations().Cast<Config.Watcher>().ToList();
                // Not forced: the same file object wrote last, and nothing has touched the file
                // since.
                file.Write(configuration, false);
                var watchers = new WatcherFactory().CreateWatchers(new XMLConfigurationFile(path).Read());
                Assert.Equal(new[] { "Archive", "Scans" }, watchers.Select(w => w.Name()));
            }
        }

        [Fact]
        public void TheConnectionDialogNamesWhatIsMissing()
        {
            var dialog = new ConnectionConfigurationDialogViewModel(ServerConnection("secret"));
            Assert.True(dialog.IsComplete);
            Assert.False(dialog.IsModified);

            dialog.Hostname = "";
            // Port 0 counts as invalid.
            dialog.Port = 0;
            dialog.Password = "";
            Assert.True(dialog.IsModified);
            Assert.False(dialog.IsComplete);
            // The messages come in a fixed order: host, then port, then password.
            Assert.Equal(new[] { "The name of the authentication server is missing.", "The port of the authentication server is invalid.", "The password is missing." },
                dialog.GetErrorMessages());

            dialog.WindowsLogin = true;
            Assert.IsType<WindowsLogin>(dialog.GetConnectionConfiguration().Login);
            // With Windows login the password isn't needed, so only the host and port messages
            // remain.
            Assert.Equal(2, dialog.GetErrorMessages().Count());
        }

        [Fact]
        public void TheWatcherDialogOffersThePluginsAndIntervalUnitsAndBuildsTheWatcher()
        {
            WatcherFactoryTests.RegisterPlugins();
            // Six source kinds exist once the plugins are registered.
            Assert.Equal(6, WatcherConfigurationDialogViewModel.WatcherSourceGuiNames.Count());
            Assert.Contains("Kyocera PanelPlus Directory", WatcherConfigurationDialogViewModel.WatcherSourceGuiNames);
            Assert.Equal(new[] { "Second(s)", "Minute(s)", "Hour(s)" }, WatcherConfigurationDialogViewModel.WatcherCheckIntervalTypeNames);

            // No name provider is given: this dialog needs no server.
            var dialog = new WatcherConfigurationDialogViewModel(Watcher("Scans"), null);
            Assert.False(dialog.IsModified);
            Assert.Equal("Directory", dialog.WatcherSourceGuiName);
            Assert.Equal("Minute(s)", dialog.WatcherCheckIntervalTypeName);

            dialog.WatcherSourceGuiName = "HP OXPd Directory";
            dialog.WatcherCheckIntervalTypeName = "Second(s)";
            // A non-numeric interval falls back to 1 instead of failing.
            dialog.WatcherCheckIntervalValue = "abc";
            var watcher = dialog.GetWatcherConfiguration();

            Assert.True(dialog.IsModified);
            // The GUI name "HP OXPd Directory" maps to the plugin type "HPOXPdSource".
            Assert.Equal("HPOXPdSource", watcher.Source.Type);
            Assert.Equal(IntervalType.Seconds, watcher.CheckInterval.Type);
            Assert.Equal(1u, watcher.CheckInterval.Value);
            // The destination of the edited watcher is kept.
            Assert.IsType<Config.WebBasketDestination>(watcher.Destinations.Single());
            Assert.Equal(Sandbox.Inbox, watcher.Destinations.Single().Guid);
        }

        /// <summary>Logs in as the main window does and sets the status it shows.</summary>
        private static MainWindowViewModel LoginAsTheMainWindow(Model model, Connection connection, out string errorMessage)
        {
            var viewModel = new MainWindowViewModel(new[] { Watcher("Scans") });
            // Login runs asynchronously and reports through LoginFinishedEventHandler, so the
            // handler is attached before Login is called.
            var finished = new ManualResetEvent(false);
            string error = null;
            model.LoginFinishedEventHandler += (s, e) =>
            {
                error = e.ErrorMessage;
                finished.Set();
            };
            // While connecting, the window shows the wait cursor.
            viewModel.ConnectionStatus = MainWindowViewModel.ConnectionStatusType.Connecting;
            Assert.Equal("Wait", viewModel.CursorShape);
            model.Login(connection);
            // Waits at most 10 s for the login to finish.
            Assert.True(finished.WaitOne(10000));
            // A null error message means the login succeeded.
            viewModel.ConnectionStatus = error == null ? MainWindowViewModel.ConnectionStatusType.Connected : MainWindowViewModel.ConnectionStatusType.Disconnected;
            errorMessage = error;
            return viewModel;
        }

        [Fact]
        public void LoginShowsConnectedAndTheDestinationNames()
        {
            using (var box = new Sandbox())
            {
                WatcherFactoryTests.RegisterPlugins();
                var model = new Model(new RalviVikDocumentDestinationNameProvider());
                var viewModel = LoginAsTheMainWindow(model, ServerConnection("secret"), out string error);

                Assert.Null(error);
                Assert.Equal("Connected", viewModel.ConnectionStatusString);
                Assert.Equal("Green", viewModel.ConnectionStatusStringColor);
                Assert.Equal("Arrow", viewModel.CursorShape);
                viewModel.RefreshWatcherDestinationNames(model.DocumentDestinationNameProvider);
                Assert.Equal("Inbox", viewModel.WatcherCollection.Single().Destinations.Single().Name);
                var dialog = new WatcherConfigurationDialogViewModel(null, model.DocumentDestinationNameProvider);
                // The list starts with an empty entry, meaning no destination chosen.
                Assert.Equal(new[] { "", "Inbox" }, dialog.WatcherDestinationNames);

                var loggedOut = new ManualResetEvent(false);
                model.LogoutFinishedEventHandler += (s, e) => loggedOut.Set();
                // Logout also finishes through an event, awaited here so the test doesn't end with
                // it still running.
                model.Logout();
                Assert.True(loggedOut.WaitOne(10000));
            }
        }

        [Fact]
        public void AFileCabinetWatcherMadeInTheDialogIsStoredByTheServiceIntoThatCabinet()
        {
            using (var box = new Sandbox())
            {
                WatcherFactoryTests.RegisterPlugins();
                var model = new Model(new RalviVikDocumentDestinationNameProvider());
                LoginAsTheMainWindow(model, ServerConnection("secret"), out string error);
                Assert.Null(error);
                string scans = box.Folder("scans");
                Sandbox.OldFile(Path.Combine(scans, "letter.txt"), "Dear customer");

                var dialog = new WatcherConfigurationDialogViewModel(null, model.DocumentDestinationNameProvider);
                dialog.WatcherName = "Letters";
                dialog.WatcherSourceGuiName = "Directory";
                dialog.WatcherSourcePath = scans;
                Assert.Equal(new[] { "", "Inbox" }, dialog.WatcherDestinationNames);
                dialog.WatcherDestinationIsFileCabinet = true;
                // Choosing a file cabinet swaps the web basket names for the cabinet names.
                Assert.Equal(new[] { "", "Invoices" }, dialog.WatcherDestinationNames);
                dialog.WatcherDestinationName = "Invoices";

                // saved as the main window saves it, then run by the service's factory
                string path = Path.Combine(box.Root, "DWUploadService.config");
                var file = XMLConfigurationFile.PrepareConfigFile(path);
                var configuration = file.Read();
                configuration.Connection = ServerConnection("secret");
                configuration.Watchers.Add(dialog.GetWatcherConfiguration());
                file.Write(configuration, false);
                // Single: this is the only watcher configured.
                var watcher = (StaticWatcher)new WatcherFactory().CreateWatchers(new XMLConfigurationFile(path).Read()).Single();
                watcher.ProcessOnce();

                Assert.Equal("letter.txt", Sandbox.Field(box.Stored(Sandbox.Cabinet).Single(), "DOCNAME"));
                // The document went only to the chosen cabinet, none to the Inbox basket.
                Assert.Empty(box.Stored(Sandbox.Inbox));
            }
        }

        [Fact]
        public void AFailedLoginShowsNotConnectedWithTheServersMessage()
        {
            using (var box = new Sandbox())
            {
                var viewModel = LoginAsTheMainWindow(new Model(new RalviVikDocumentDestinationNameProvider()), ServerConnection("wrong"), out string error);

                // The server's own message is passed on as the error.
                Assert.Contains("wrong user name or password", error);
                Assert.Equal("Not connected", viewModel.ConnectionStatusString);
                Assert.Equal("Red", viewModel.ConnectionStatusStringColor);
            }
        }
    }
}
