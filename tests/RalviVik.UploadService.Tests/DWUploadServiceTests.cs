using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RalviVik.UploadService.Configuration;
using Xunit;

namespace RalviVik.UploadService.Tests
{
    /// <summary>The console start DWUploadService (014), run as its users run it: mono DWUploadService.exe &lt;config&gt;.</summary>
    public class DWUploadServiceTests
    {
        [Fact]
        public void TheServiceUploadsFromItsConfigurationRestartsOnAChangeAndStopsOnEnter()
        {
            using (var box = new Sandbox())
            {
                string scans = box.Folder("scans");
                string config = ConfigurationFileTests.SampleConfiguration(box, scans);
                Sandbox.OldFile(Path.Combine(scans, "letter.txt"), "Dear customer");
                // CodeBase is a URI; LocalPath turns it into the folder of the test assembly,
                // where the service executable is.
                string bin = Path.GetDirectoryName(new Uri(typeof(DWUploadServiceTests).Assembly.CodeBase).LocalPath);

                // Both paths are quoted, so spaces in the sandbox path survive.
                var start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "DWUploadService.exe") + "\" \"" + config + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = box.Root
                };
                // MONO_IOMAP=all makes Mono map Windows-style paths onto the file system.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                // The service's server data goes to the sandbox's server folder, where box.Stored
                // looks.
                start.EnvironmentVariables["RALVIVIK_GAPI_DATA"] = box.ServerFolder;
                // XDG_DATA_HOME puts the service's log under the sandbox (see the log path below).
                start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(box.Root, "data");
                var output = new StringBuilder();
                using (var process = Process.Start(start))
                {
                    // The output events run on other threads, so every access to the shared
                    // builder is locked, waitFor's included.
                    process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    try
                    {
                        Func<string, int, bool> waitFor = (text, seconds) =>
                        {
                            // Polls every 100 ms and gives up early once the process has exited.
                            for (var end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end && !process.HasExited; Thread.Sleep(100))
                                lock (output)
                                    if (output.ToString().Contains(text))
                                        return true;
                            return false;
                        };

                        // The collected output is the failure message, so a failed wait shows what
                        // the service printed.
                        Assert.True(waitFor("Successfully started", 30), output.ToString());
                        Assert.True(waitFor("\"Scans\": 1 documents uploaded", 20), output.ToString());
                        Assert.Equal("letter.txt", Sandbox.Field(box.Stored(Sandbox.Cabinet).Single(), "DOCNAME"));
                        string log = Path.Combine(box.Root, "data", "RalviVik", "UploadService", "DWUploadService.log");
                        Assert.Contains("Successfully started", File.ReadAllText(log));

                        // Core reads the file again within its 30 s polling interval.
                        File.AppendAllText(config, " ");
                        // A write time a minute ahead makes the change visible even if the append
                        // lands within the same timestamp.
                        File.SetLastWriteTime(config, DateTime.Now.AddMinutes(1));
                        Assert.True(waitFor("Successfully restarted", 40), output.ToString());

                        // An empty line on standard input stops the service, which exits with 0.
                        process.StandardInput.WriteLine();
                        Assert.True(process.WaitForExit(30000), output.ToString());
                        Assert.Equal(0, process.ExitCode);
                    }
                    finally
                    {
                        // A failed assertion must not leave the service running.
                        if (!process.HasExited)
                            process.Kill();
                    }
                }
            }
        }
    }
}
