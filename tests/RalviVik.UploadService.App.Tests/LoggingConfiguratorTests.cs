using System;
using System.IO;
using RalviVik.Common.Logging;
using Xunit;

namespace RalviVik.UploadService.App.Tests
{
    public class LoggingConfiguratorTests
    {
        /// <summary>
        /// A fresh folder per run, so files left from earlier runs can't satisfy the Contains
        /// checks.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "LoggingConfiguratorTests-" + Guid.NewGuid().ToString("N"));

        static LoggingConfiguratorTests()
        {
            // Options builds its default folders from LocalApplicationData once: point it (XDG_DATA_HOME under Mono) at a temp folder first.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
        }

        private static string Read(string path)
        {
            // FileShare.ReadWrite because the logger may still hold the file open for writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void DefaultLoggingAtDebugWritesInfoErrorAndDebugFilesAtTheirLevels()
        {
            // Shows that the static constructor ran before Options built its defaults, so all
            // files land under Root.
            Assert.StartsWith(Root, Options.DefaultInfoLogfile);

            string returned = new LoggingConfigurator(false).SetupLogging(2, null, 0, false);

            // With the default files, the returned path is the error log.
            Assert.Equal(Options.DefaultErrorLogfile, returned);
            Assert.Contains("Logging setup finished.", Read(Options.DefaultInfoLogfile));
            Assert.Contains("Logging setup finished.", Read(Options.DefaultDebugLogfile));
            // The setup message is written below error level, so it reaches the info and debug
            // files but not the error file.
            Assert.DoesNotContain("Logging setup finished.", Read(Options.DefaultErrorLogfile));
        }

        [Fact]
        public void CustomLogFileIsCreatedInItsNewFolderAtTheVerbosityLevel()
        {
            string logFile = Path.Combine(Root, "custom", "sub", "upload.log");

            // Both missing folders, custom and sub, are created, and the given path is returned.
            Assert.Equal(logFile, new LoggingConfigurator(false).SetupLogging(1, logFile, 10000, false));
            Assert.Contains("Logging setup finished.", Read(logFile));

            string errorsOnly = Path.Combine(Root, "custom", "errors.log");
            new LoggingConfigurator(false).SetupLogging(0, errorsOnly, 10000, false);
            // The file exists, since Read would throw otherwise, but at verbosity 0 the setup
            // message is filtered out.
            Assert.Equal(string.Empty, Read(errorsOnly));
        }

        [Fact]
        public void CustomLogFileGivenAsABareFileNameIsCreatedInTheCurrentFolder()
        {
            string folder = Path.Combine(Root, "bare");
            Directory.CreateDirectory(folder);
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                // A bare name is returned as given, not made absolute, and the file is resolved
                // against the current folder.
                Assert.Equal("bare.log", new LoggingConfigurator(false).SetupLogging(1, "bare.log", 10000, false));
                Assert.Contains("Logging setup finished.", Read(Path.Combine(folder, "bare.log")));
            }
            finally
            {
                // The current folder is process-wide, so it is put back for the other tests.
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void MessageWithBracesAndNoArgsIsLoggedAsItIs()
        {
            // 013 logs resource texts holding "{0}" without args (the quota message of the upload watcher).
            string logFile = Path.Combine(Root, "braces.log");
            // Root may not exist yet if this test runs first.
            Directory.CreateDirectory(Root);
            var publisher = new PublisherSettings { LogLevel = DWLogLevel.Info, Enabled = true, AssemblyName = "RalviVik.Common", TypeName = typeof(FilePublisher).FullName };
            publisher.AddOtherAttributes("fileName", logFile);
            var module = new LoggingModuleSettings { AssemblyName = typeof(LoggingConfiguratorTests).Assembly.GetName().Name, Enabled = true };
            module.Publishers.Add(publisher);
            var settings = new LoggingManagementSettings { Enabled = true };
            settings.Modules.Add(module);
            LoggingManager.GetInstance().InitializeSingleton(settings);

            // No arguments: string.Format would throw FormatException on "{0}", so the text must
            // be written as it stands.
            new InstanceLogger("Test", true).Info("Quota of {0} reached, pausing.");

            Assert.Contains("Quota of {0} reached, pausing.", Read(logFile));
        }
    }
}
