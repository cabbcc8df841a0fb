using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using ImUpdate.Core;
using imUpdate;
using Xunit;

namespace ImUpdate.Tests
{
    public class LicenceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "imUpdateTests-" + Guid.NewGuid().ToString("N"));

        public LicenceTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static Licence NewLicence()
        {
            // The unlock code is 260 characters long, so saving and loading must keep a long field
            // whole.
            return new Licence { LicenceKey = "KEY-1", ComputerCode = "MACHINE-A", UnlockCode = new string('7', 256) + "CODE", Email = "user@example.org" };
        }

        [Fact]
        public void SavedLicenceLoadsBackWithItsFields()
        {
            var path = Path.Combine(folder, "licence.dat");
            var saved = NewLicence();

            Assert.True(saved.Save(path));
            var loaded = Licence.Load(path);

            Assert.NotNull(loaded);
            Assert.Equal(saved.LicenceKey, loaded.LicenceKey);
            Assert.Equal(saved.ComputerCode, loaded.ComputerCode);
            Assert.Equal(saved.UnlockCode, loaded.UnlockCode);
            Assert.Equal(saved.Email, loaded.Email);
        }

        [Fact]
        public void LoadRefusesAFileWhoseFieldsWereChangedAfterSaving()
        {
            var path = Path.Combine(folder, "licence.dat");
            Assert.True(NewLicence().Save(path));

            string xml;
            // The saved file is gzip-compressed XML. Here one field is rewritten and nothing else,
            // so Load must refuse it with null, just as for a missing file.
            using (var zip = new GZipStream(File.OpenRead(path), CompressionMode.Decompress))
            using (var reader = new StreamReader(zip))
                xml = reader.ReadToEnd();
            using (var zip = new GZipStream(File.Create(path), CompressionMode.Compress))
            {
                var bytes = Encoding.UTF8.GetBytes(xml.Replace("MACHINE-A", "MACHINE-B"));
                zip.Write(bytes, 0, bytes.Length);
            }

            Assert.Null(Licence.Load(path));
            Assert.Null(Licence.Load(Path.Combine(folder, "missing.dat")));
        }

        [Fact]
        public void IsLicenceValidRefusesAnUnlockCodeForAnotherMachine()
        {
            var licence = NewLicence();
            // The unlock code was not made for MACHINE-B, so IsLicenceValid must refuse it.
            licence.ComputerCode = "MACHINE-B";

            Assert.False(licence.IsLicenceValid());
        }

        [Fact]
        public void BuildUnlockCodeIsTheSameOnEveryRunOnOneMachine()
        {
            // BuildUnlockCode reads the product file beside the program's start, so it runs in a
            // child process started from a folder that holds that file (here a copy of imUpdate.exe).
            var programFolder = Path.Combine(folder, "program");
            Directory.CreateDirectory(programFolder);
            var updater = typeof(Licence).Assembly.Location;
            var self = typeof(LicenceTests).Assembly.Location;
            File.Copy(updater, Path.Combine(programFolder, Path.GetFileName(updater)));
            File.Copy(self, Path.Combine(programFolder, Path.GetFileName(self)));
            // The product file is a copy of the updater, so the unlock code must start with the
            // updater's FileVersion.
            File.Copy(updater, Path.Combine(programFolder, StringTable.Get(57230)));

            var first = RunUnlockCodeProgram(Path.Combine(programFolder, Path.GetFileName(self)));
            var second = RunUnlockCodeProgram(Path.Combine(programFolder, Path.GetFileName(self)));

            Assert.StartsWith(FileVersionInfo.GetVersionInfo(updater).FileVersion, first);
            // After the version there must be more than 32 characters.
            Assert.True(first.Length > FileVersionInfo.GetVersionInfo(updater).FileVersion.Length + 32);
            // Two separate processes on one machine must print the same code.
            Assert.Equal(first, second);
        }

        private static string RunUnlockCodeProgram(string exe)
        {
            // The child runs under mono. Its error output becomes the failure message when the
            // exit code is not 0.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                // Standard output is read to its end before the wait, so a full pipe cannot block
                // the child.
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
                return output.Trim();
            }
        }
    }

    /// <summary>Prints this machine's unlock code; started by BuildUnlockCodeIsTheSameOnEveryRunOnOneMachine.</summary>
    public static class UnlockCodeProgram
    {
        public static void Main()
        {
            Console.WriteLine(new Licence().BuildUnlockCode());
        }
    }
}
