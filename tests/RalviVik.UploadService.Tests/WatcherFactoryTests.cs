using System;
using System.IO;
using System.Linq;
using RalviVik.UploadService.Configuration;
using Xunit;
using Config = RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService.Tests
{
    /// <summary>The plugin registry filled from the settings and the factory that builds watchers from a configuration.</summary>
    public class WatcherFactoryTests
    {
        /// <summary>
        /// Clears first because registering a type already in the registry throws, so each test
        /// starts from the registry the settings fill.
        /// </summary>
        public static void RegisterPlugins()
        {
            DocumentSourcePluginRepository.Clear();
            DocumentSourcePluginRepository.RegisterFromConfigFile();
        }

        [Fact]
        public void TheSixSourcePluginsOfTheSettingsAreRegistered()
        {
            RegisterPlugins();

            // The expected names are sorted because GetAll comes back ordered by type name.
            Assert.Equal(new[] { "DW5BasketSource", "DirectorySource", "HPOXPdSource", "KyoceraPanelPlusSource", "RicohGSNXSource", "eCopySource" }.OrderBy(n => n),
                DocumentSourcePluginRepository.GetAll().Select(p => p.TypeName));
            // FindByName takes the short name, without the "Source" ending of the type name.
            Assert.IsType<DirectoryDocumentSourcePlugin>(DocumentSourcePluginRepository.FindByName("Directory"));
            // A type already registered, a type name that does not resolve and a type that is not
            // a plugin are all refused with the repository's exception.
            Assert.Throws<DocumentSourcePluginRepository.DocumentSourcePluginRepositoryException>(
                () => DocumentSourcePluginRepository.Register(typeof(DirectoryDocumentSourcePlugin)));
            Assert.Throws<DocumentSourcePluginRepository.DocumentSourcePluginRepositoryException>(
                () => DocumentSourcePluginRepository.Register("RalviVik.UploadService.NoPlugin, RalviVik.UploadService"));
            Assert.Throws<DocumentSourcePluginRepository.DocumentSourcePluginRepositoryException>(
                () => DocumentSourcePluginRepository.Register(typeof(StorageFlags)));
        }

        [Fact]
        public void OnlyActiveCompleteWatchersOfTheSampleConfigurationAreBuilt()
        {
            using (var box = new Sandbox())
            {
                RegisterPlugins();
                string path = ConfigurationFileTests.SampleConfiguration(box, box.Folder("scans"));

                var watchers = new WatcherFactory().CreateWatchers(new XMLConfigurationFile(path).Read()).ToList();

                // Only the active, complete watcher "Scans" is built from the sample.
                Assert.Equal(new[] { "Scans" }, watchers.Select(w => w.Name()));
                Assert.IsType<StaticWatcher>(watchers[0]);
            }
        }

        [Fact]
        public void ConnectionAndLoginAreRequired()
        {
            var factory = new WatcherFactory();
            // An empty configuration fails on the connection. A connection with an authentication
            // server but no login fails on the login.
            Assert.Throws<WatcherFactory.ConnectionConfigurationMissingException>(() => factory.CreateWatchers(new Config.Configuration()));
            Assert.Throws<WatcherFactory.ConnectionLoginConfigurationMissingException>(
                () => factory.CreateWatchers(new Config.Configuration { Connection = new Connection { AuthenticationServer = new AuthenticationServer() } }));
        }

        [Fact]
        public void DestinationsMapToTheirRuntimeKindsAndAWrongSourceIsRefused()
        {
            RegisterPlugins();
            var storage = new RalviVikServerStorage("127.0.0.1", 1111, "TestOrg");
            // A complete watcher around one destination, so each case below changes only the
            // destination or the source.
            Func<Destination, Config.StaticWatcher> watcher = d => new Config.StaticWatcher
            {
                Name = "w",
                Active = true,
                CheckInterval = new Interval { Type = IntervalType.Hours, Value = 2 },
                Source = new Source { Type = "DirectorySource", Path = "/scans" },
                Destinations = { d }
            };

            Assert.NotNull(WatcherFactory._CreateWatcher(storage, watcher(new Config.WebBasketDestination { Guid = Sandbox.Inbox })));
            Assert.NotNull(WatcherFactory._CreateWatcher(storage, watcher(new Config.FileCabinetDestination { Guid = Sandbox.Cabinet })));
            // A destination type the factory does not map is refused rather than skipped.
            Assert.Throws<WatcherFactory.InvalidDestinationTypeException>(() => WatcherFactory._CreateWatcher(storage, watcher(new OtherDestination())));
            var noSource = watcher(new Config.WebBasketDestination());
            noSource.Source = null;
            Assert.Throws<WatcherFactory.MissingSourceException>(() => WatcherFactory._CreateWatcher(storage, noSource));
            var badSource = watcher(new Config.WebBasketDestination());
            badSource.Source.Type = "NoSuchSource";
            // "NoSuchSource" is not among the registered plugins.
            Assert.Throws<WatcherFactory.InvalidSourceTypeException>(() => WatcherFactory._CreateWatcher(storage, badSource));
        }

        private class OtherDestination : Destination
        {
        }
    }
}
