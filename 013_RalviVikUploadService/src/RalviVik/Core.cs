/*
 * Keeps a set of watchers in step with the configuration file, using one background thread. Start
 * launches _Loop, which sleeps for the requested delay. On its first pass, and afterwards whenever
 * the file reports a change, it stops the current watchers, reads the configuration, has
 * WatcherFactory build new watchers and starts them, then checks again every 30 seconds. Stop sets
 * the shared ManualResetEvent, which ends the loop's wait so that it stops the watchers and
 * returns; the thread is aborted if that takes over a minute. Configuration errors are logged and
 * then rethrown or retried, depending on ThrowOnConfigurationError.
 */
namespace RalviVik
{
    namespace UploadService
    {
        using RalviVik.UploadService;
        using RalviVik.UploadService.Configuration;
        using Logging = RalviVik.Common.Logging;
        using System;
        using System.Linq;
        using System.Threading;

        /// <summary>
        /// The central class of RalviVik upload service. It takes care of monitoring
        /// the configuration file and - depending on the file's contents - to start, stop
        /// or restart the service itself and it's watchers.
        /// </summary>
        public class Core
        {
            /// <summary>
            /// Defaults ThrowOnConfigurationError to true, so the first missing, unreadable or
            /// malformed configuration ends the background thread.
            /// </summary>
            public Core( IConfigurationFile configurationFile, IWatcherFactory watcherFactory )
                : this( configurationFile, watcherFactory, true )
            { }

            /// <summary>
            /// Only stores dependencies; no thread exists and the configuration file is not touched
            /// until Start.
            /// </summary>
            public Core( IConfigurationFile configurationFile, IWatcherFactory watcherFactory, bool throwOnConfigurationError )
            {
                ThrowOnConfigurationError = throwOnConfigurationError;
                WatcherFactory = watcherFactory;
                ConfigurationFile = configurationFile;
                // Starts unsignalled; setting it is the stop signal the loop waits on between
                // checks.
                ManualEvent = new ManualResetEvent( false );
                BgThread = null;
                CheckIntervall = CONFIGURATION_CHECK_INTERVALL;
            }

            /// <summary>
            /// Starts to monitor the configuration file and watchers.
            /// </summary>
            public void Start( TimeSpan delayStartFor )
            {
                // Calls while a thread reference exists are ignored, so repeated Start calls
                // create one thread until Stop clears BgThread.
                if( BgThread == null )
                {
                    // Clears a signal left by an earlier Stop; otherwise the new loop's first wait
                    // would return true and it would end after one pass.
                    ManualEvent.Reset( );

                    BgThread = Threading.CulturedThreadHelper.CreateThread(
                        ( ) =>
                        {
                            // The delay is applied on the new thread, so Start returns without
                            // waiting for it.
                            _Loop( delayStartFor );
                        }
                    );

                    BgThread.Start( );

                    Log.Debug( "Started service thread." );
                }
            }

            public void Start( )
            {
                Start( TimeSpan.FromSeconds( 0 ) );
            }

            /// <summary>
            /// Stops monitoring the configuration file and watchers.
            /// </summary>
            public void Stop( )
            {
                if( BgThread != null )
                {
                    Log.Debug( "Notifying service thread to shutdown ..." );
                    // Ends the loop's WaitOne at once rather than after up to 30 seconds; the loop
                    // then stops the watchers before returning.
                    ManualEvent.Set( );

                    // The event does not interrupt the Thread.Sleep at the start of _Loop, so a
                    // Stop during a start delay longer than one minute ends in the abort below.
                    BgThread.Join( MAX_THREAD_WAITING_TIME );

                    if( BgThread.IsAlive )
                    {
                        Log.Debug( "Aborting service thread ..." );
                        BgThread.Abort( );
                    }

                    // Clearing the reference lets a later Start create a fresh thread.
                    BgThread = null;

                    Log.Debug( "Stopped service thread." );
                }
                else
                {
                    Log.Debug( "Service thread not running." );
                }
            }

            private IConfigurationFile
                ConfigurationFile
            { get; set; }

            /// <summary>
            /// Null until the first successful factory call; StartWatchers and StopWatchers do
            /// nothing while it is null.
            /// </summary>
            private System.Collections.Generic.IEnumerable< IWatcher >
                Watchers
            { get; set; }

            private Thread
                BgThread
            { get; set; }

            private ManualResetEvent
                ManualEvent
            { get; set; }

            /// <summary>
            /// Set from CONFIGURATION_CHECK_INTERVALL in the constructor and not reassigned
            /// elsewhere in this class.
            /// </summary>
            private TimeSpan
                CheckIntervall
            { get; set; }

            public IWatcherFactory
                WatcherFactory
            { get; set; }

            public bool
                ThrowOnConfigurationError
            { get; set; }

            private static readonly Logging.InstanceLogger
                Log = new Logging.InstanceLogger( typeof( Core ).Name, true );

            private static readonly TimeSpan
                CONFIGURATION_CHECK_INTERVALL = TimeSpan.FromSeconds( 30 );

            private static readonly TimeSpan
                MAX_THREAD_WAITING_TIME = TimeSpan.FromMinutes( 1 );

            private void StartWatchers( )
            {
                if( Watchers != null )
                {
                    Log.Debug( "Starting {0} watcher(s) ...", Watchers.Count( ) );

                    foreach( var watcher in Watchers )
                    {
                        Log.Debug( "Starting watcher \"{0}\" ...", watcher.Name( ) );

                        // Watchers start one after another on the loop thread; an exception here
                        // is not among the types _Loop catches, so it ends the thread.
                        watcher.Start( );
                    }

                    Log.Debug( "Started {0} watcher(s).", Watchers.Count( ) );
                }
            }

            private void StopWatchers( )
            {
                if( Watchers != null )
                {
                    Log.Debug( "Stopping {0} watcher(s) ...", Watchers.Count( ) );

                    foreach( var watcher in Watchers )
                    {
                        Log.Debug( "  Stopping watcher \"{0}\" ...", watcher.Name( ) );

                        watcher.Stop( );
                    }

                    Log.Debug( "Stopped {0} watcher(s).", Watchers.Count( ) );
                }
            }

            public void _Loop( TimeSpan delayFor )
            {
                // Not interruptible by ManualEvent; Stop has to wait out or abort this sleep.
                Thread.Sleep( delayFor );

                var firstCheck = true;

                do
                {
                    try
                    {
                        // HasChanged is evaluated first, even on the first pass. firstCheck stays
                        // true until a reload completes, so after a logged error every pass
                        // retries the full reload whatever HasChanged says.
                        if( ConfigurationFile.HasChanged( ) || firstCheck )
                        {
                            Log.Debug( "Configuration changed. Stopping watchers ..." );

                            // Old watchers stop before the configuration is read, so if Read fails
                            // no watchers run until a later reload succeeds; Watchers still holds
                            // the stopped ones, which get Stop again on the next reload or at
                            // exit.
                            StopWatchers( );

                            var configuration = ConfigurationFile.Read( );
                            // Replaces the collection; later Start and Stop calls only reach the
                            // new watchers.
                            Watchers = WatcherFactory.CreateWatchers( configuration );

                            StartWatchers( );

                            Log.Info( firstCheck ?
                                Resources.Strings.Core_MessageSuccessfullyStarted :
                                Resources.Strings.Core_MessageSuccessfullyRestarted
                            );

                            // From here on only HasChanged triggers reloads.
                            firstCheck = false;
                        }
                    }
                    catch( ConfigurationFile.FileDoesNotExistException )
                    {
                        // The configuration file object is formatted into the message through its
                        // string form.
                        Log.Error( string.Format(
                            Resources.Strings.Core_MessageConfigurationFileDoesNotExist,
                            ConfigurationFile
                        ) );

                        if( ThrowOnConfigurationError )
                        {
                            // Rethrowing leaves _Loop uncaught, ending the background thread
                            // without reaching the final StopWatchers.
                            throw;
                        }
                    }
                    catch( ConfigurationFile.ReadException ex )
                    {
                        Log.Error( string.Format(
                            Resources.Strings.Core_MessageUnableToReadConfigurationFile,
                            ConfigurationFile,
                            ex.Message
                        ) );

                        if( ThrowOnConfigurationError )
                        {
                            throw;
                        }
                    }
                    catch( ConfigurationFile.SyntaxErrorException ex )
                    {
                        Log.Error( string.Format(
                            Resources.Strings.Core_MessageSyntaxErrorInConfigurationFile,
                            ConfigurationFile,
                            ex.Message
                        ) );

                        if( ThrowOnConfigurationError )
                        {
                            throw;
                        }
                    }

                } while( ManualEvent.WaitOne( CheckIntervall ) == false );

                // Reached only after the event was set; stops whichever watchers the last reload
                // started.
                StopWatchers( );
            }
        }
    }
}
