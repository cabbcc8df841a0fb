using System;
using System.Threading;
using RalviVik.Common.Logging;
using RalviVik.Threading;
using RalviVik.UploadService.Configuration;

namespace RalviVik.UploadService.App
{
    /// <summary>
    /// Console start of the upload service: DWUploadService [configuration file]. Runs the engine until
    /// Enter or Ctrl+C.
    /// </summary>
    public static class Program
    {
        private static readonly InstanceLogger Log = new InstanceLogger("DWUploadService", true);

        public static int Main(string[] args)
        {
            string configurationFilename = args.Length > 0 ? args[0] : Options.DefaultConfigurationFilename;

            // Logging is set up before the mutex is taken, so a refused second start is still
            // logged.
            new LoggingConfigurator(false).SetupLogging(1, null, 0, true);

            try
            {
                // Only one instance may run. A refused start returns before the try below, so its
                // finally never releases a mutex this process does not hold.
                ApplicationMutex.AcquireOrThrow();
            }
            catch (ApplicationMutexException ex)
            {
                Log.Error(ex.Message);
                return 1;
            }

            try
            {
                DocumentSourcePluginRepository.RegisterFromConfigFile();
                var core = new Core(XMLConfigurationFile.PrepareConfigFile(configurationFilename), new WatcherFactory());
                core.Start();

                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    // Cancelling the termination keeps the process alive, so core.Stop and the
                    // mutex release still run after Ctrl+C.
                    e.Cancel = true;
                    stop.Set();
                };
                // Enter stops; a closed input (no console) leaves only Ctrl+C.
                new Thread(() =>
                {
                    if (Console.ReadLine() != null)
                        stop.Set();
                }) { IsBackground = true }.Start();
                Console.WriteLine("Upload service running on \"{0}\". Press Enter or Ctrl+C to stop.", configurationFilename);

                stop.WaitOne();
                core.Stop();
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                Log.DebugExceptionStack(ex);
                return 1;
            }
            finally
            {
                // Runs on every path after the mutex was acquired, including an exception thrown
                // while starting the engine.
                ApplicationMutex.Release();
            }
        }
    }
}
