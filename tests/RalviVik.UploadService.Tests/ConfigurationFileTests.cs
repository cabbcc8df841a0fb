using System;
using System.IO;
using System.Linq;
using RalviVik.UploadService.Configuration;
using Xunit;
using Config = RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService.Tests
{
    /// <summary>The service's configuration file (XMLConfigurationFile with the Configuration model).</summary>
    public class ConfigurationFileTests
    {
        /// <summary>The sample configuration (Data/config.xml) with its source folders below the sandbox and the password set.</summary>
        public static string SampleConfiguration(Sandbox box, string scans)
        {
            // The configuration sits in a subfolder that doesn't exist yet, so the folder is
            // created before the file is written.
            string path = Path.Combine(box.Root, "config", "DWUploadService.config");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The quotes are part of the match, so only the quoted source path "SCANS" of the
            // sample is replaced, and the replacement keeps its quotes.
            File.WriteAllText(path, File.ReadAllText(Sandbox.DataFile("config.xml")).Replace("\"SCANS\"", "\"" + scans + "\""));
            var file = new XMLConfigurationFile(path);
            var configuration = file.Read();
            ((RalviVikLogin)configuration.Connection.Login).PasswordDecrypted = "secret";
            // Not forced: this object has just read the file, so it still counts as unchanged.
            file.Write(configuration, false);
            return path;
        }

        [Fact]
        public void WrittenConfigurationReadsBackWithThePasswordHidden()
        {
            using (var box = new Sandbox())
            {
                string path = SampleConfiguration(box, "/scans");

                var configuration = new XMLConfigurationFile(path).Read();

                var login = Assert.IsType<RalviVikLogin>(configuration.Connection.Login);
                Assert.Equal("uploader", login.Username);
                Assert.Equal("secret", login.PasswordDecrypted);
                Assert.DoesNotContain("secret", File.ReadAllText(path));
                Assert.Equal("127.0.0.1", configuration.Connection.AuthenticationServer.Host);
                Assert.Equal(1111, configuration.Connection.AuthenticationServer.Port);
                var watcher = Assert.IsType<Config.StaticWatcher>(configuration.Watchers.First());
                Assert.Equal(IntervalType.Seconds, watcher.CheckInterval.Type);
                Assert.Equal(30u, watcher.CheckInterval.Value);
                Assert.Equal("/scans", watcher.Source.Path);
                Assert.IsType<Config.FileCabinetDestination>(watcher.Destinations.Single());
                Assert.Equal(Sandbox.Cabinet, watcher.Destinations.Single().Guid);
                // The sample's second watcher goes to a web basket.
                Assert.IsType<Config.WebBasketDestination>(((Config.StaticWatcher)configuration.Watchers[1]).Destinations.Single());
            }
        }

        [Fact]
        public void AFileChangedOnDiskIsNoticedAndNotOverwritten()
        {
            using (var box = new Sandbox())
            {
                string path = SampleConfiguration(box, "/scans");
                var file = new XMLConfigurationFile(path);
                // A file object that has never read reports a change.
                Assert.True(file.HasChanged());
                var configuration = file.Read();
                Assert.False(file.HasChanged());

                // Both the size and the write time move, so the test holds whichever of them
                // HasChanged compares.
                File.AppendAllText(path, " ");
                File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));

                Assert.True(file.HasChanged());
                // An unforced write refuses to overwrite an outside change; a forced one
                // overwrites it and takes the new state as read.
                Assert.Throws<ConfigurationFile.FileChangedOnDiscException>(() => file.Write(configuration, false));
                file.Write(configuration, true);
                Assert.False(file.HasChanged());
            }
        }

        [Fact]
        public void PrepareCreatesTheDefaultConfigurationButKeepsABrokenFile()
        {
            using (var box = new Sandbox())
            {
                string path = Path.Combine(box.Root, "new", "DWUploadService.config");

                // The folder "new" doesn't exist, so PrepareConfigFile has to create it along with
                // the default configuration.
                var configuration = XMLConfigurationFile.PrepareConfigFile(path).Read();

                Assert.IsType<WindowsLogin>(configuration.Connection.Login);
                Assert.NotNull(configuration.Connection.AuthenticationServer);
                Assert.Empty(configuration.Watchers);

                File.WriteAllText(path, "<Configuration><Connection>");
                // A file that exists but doesn't parse is reported and left as it was, not
                // replaced by the default.
                Assert.Throws<ConfigurationFile.SyntaxErrorException>(() => XMLConfigurationFile.PrepareConfigFile(path));
                Assert.Equal("<Configuration><Connection>", File.ReadAllText(path));
            }
        }

        [Fact]
        public void MissingSectionsAndFilesAreReportedAsSuch()
        {
            using (var box = new Sandbox())
            {
                string path = Path.Combine(box.Root, "c.config");
                Assert.Throws<ConfigurationFile.FileDoesNotExistException>(() => new XMLConfigurationFile(path).Read());
                // A missing file is not a change.
                Assert.False(new XMLConfigurationFile(path).HasChanged());

                File.WriteAllText(path, "<Configuration />");
                // Each missing section has its own exception, checked in this order: Connection,
                // then its login, then its authentication server.
                Assert.Throws<ConfigurationFile.ConnectionConfigurationMissingException>(() => new XMLConfigurationFile(path).Read());
                File.WriteAllText(path, "<Configuration><Connection><AuthenticationServer host='h' port='1' organization='o' /></Connection></Configuration>");
                Assert.Throws<ConfigurationFile.ConnectionLoginConfigurationMissing>(() => new XMLConfigurationFile(path).Read());
                File.WriteAllText(path, "<Configuration><Connection><WindowsLogin /></Connection></Configuration>");
                Assert.Throws<ConfigurationFile.ConnectionASConfigurationMissing>(() => new XMLConfigurationFile(path).Read());
            }
        }

        [Fact]
        public void RenameMovesTheFileToTheFirstFreeBackupName()
        {
            using (var box = new Sandbox())
            {
                string path = Path.Combine(box.Root, "c.config");
                File.WriteAllText(path, "first");
                // The first rename takes ".old"; the second finds it taken and uses ".old.1".
                XMLConfigurationFile.RenameConfigFile(new XMLConfigurationFile(path));
                File.WriteAllText(path, "second");
                XMLConfigurationFile.RenameConfigFile(new XMLConfigurationFile(path));

                Assert.False(File.Exists(path));
                Assert.Equal("first", File.ReadAllText(path + ".old"));
                Assert.Equal("second", File.ReadAllText(path + ".old.1"));
            }
        }
    }
}
