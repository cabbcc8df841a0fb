/*
 * Builds watcher objects from the service configuration. The instance CreateWatchers checks the
 * connection and login settings, sets up one RalviVikServerStorage with the chosen login, and
 * hands it to the static CreateWatchers, which builds each active watcher. Each watcher gets a
 * document source found through a plugin by source type, its first configured destination, and a
 * check interval. A watcher that fails with a WatcherFactoryException is logged and skipped, while
 * other exceptions stop the whole build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.Common.Logging;
using RalviVik.UploadService.Configuration;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
    public partial class WatcherFactory : IWatcherFactory
    {
        #region Static Fields
        #region Private

        private static readonly InstanceLogger Log = new InstanceLogger("WatcherFactory", true);

        #endregion
        #endregion


        #region Public
        #region Static Methods

        public static IEnumerable<IWatcher> CreateWatchers(IServerStorage serverStorage, IEnumerable<Configuration.StaticWatcher> watchers)
        {
            var createdWatchers = new List<IWatcher>();

            foreach (var staticWatcher in watchers)
            {
                try
                {
                    // Inactive watchers are only logged, and no source or destination is created
                    // for them.
                    if (staticWatcher.Active)
                    {
                        createdWatchers.Add(_CreateWatcher(serverStorage, staticWatcher));
                        // For a Configuration.StaticWatcher, the type-name expression gives
                        // "StaticWatcher", the part after the last dot.
                        Log.Debug("Created {1} \"{0}\".", staticWatcher.Name, staticWatcher.GetType().ToString().Split('.').Last());
                    }
                    else
                    {
                        Log.Debug("Ignored inactive {1} \"{0}\".", staticWatcher.Name, staticWatcher.GetType().ToString().Split('.').Last());
                    }
                }
                catch (WatcherFactoryException wfex)
                {
                    // Only WatcherFactoryException is skipped here, so the plain Exception for an
                    // unknown interval type, or a failed cast, still propagates.
                    Log.Error("Ignored {2} \"{0}\": {1}", staticWatcher.Name, wfex.Message, staticWatcher.GetType().ToString().Split('.').Last());
                }
            }

            return createdWatchers;
        }


        public static IWatcher _CreateWatcher(IServerStorage serverStorage, Configuration.StaticWatcher watcher)
        {
            // A null list and an empty list are both rejected before any source is built.
            if (watcher.Destinations == null || watcher.Destinations.Count == 0)
            {
                throw new MissingDestinationException();
            }

            // Only the first destination is used, and any others in the list are ignored.
            var destination     = CreateDestination(serverStorage, watcher.Destinations.First());
            var documentSource  = CreateSource(watcher.Source);

            // One minute applies when the configuration has no check interval.
            var dcDefaultInterval = TimeSpan.FromMinutes(1);

            if (watcher.CheckInterval != null) 
            {

                // Value is read in the chosen unit, so Type Seconds with Value 30 gives a
                // 30-second TimeSpan and Type Hours with Value 2 gives two hours.
                if (watcher.CheckInterval.Type == IntervalType.Hours)
                {
                    dcDefaultInterval = TimeSpan.FromHours(watcher.CheckInterval.Value);
                }
                else if (watcher.CheckInterval.Type == IntervalType.Minutes)
                {
                    dcDefaultInterval = TimeSpan.FromMinutes(watcher.CheckInterval.Value);
                }
                else if (watcher.CheckInterval.Type == IntervalType.Seconds)
                {
                    dcDefaultInterval = TimeSpan.FromSeconds(watcher.CheckInterval.Value);
                }
                else 
                {
                    // This is a plain Exception rather than a WatcherFactoryException, so
                    // CreateWatchers does not catch it.
                    throw new Exception(string.Format("INTERNAL ERROR - unknown check interval type \"{0}\"", watcher.CheckInterval.Type));
                }
            }
            else 
            {
                Log.Debug("Watcher has no check interval set!");
            }

            var watcherInstance = new StaticWatcher(watcher.Name, dcDefaultInterval, watcher.BreakOnError, watcher.EnhanceDocument, documentSource, destination);

            return watcherInstance;
        }


        [Serializable]
        public class WatcherFactoryException : Exception
        {
            protected WatcherFactoryException(string localizedMessage) : base(localizedMessage) { }
            protected WatcherFactoryException(Exception innerException) : base(innerException.Message, innerException) { }
        }


        [Serializable]
        public class InvalidDestinationTypeException : WatcherFactoryException
        {
            public InvalidDestinationTypeException(Type destinationType) : base(string.Format(Strings.WatcherFactory_InvalidDestinationTypeException, destinationType)) { }
        }


        [Serializable]
        public class InvalidSourceException : WatcherFactoryException
        {
            public InvalidSourceException(Exception innerException) : base(innerException) { }
            protected InvalidSourceException(string localizedMessage) : base(localizedMessage) { }
        }


        [Serializable]
        public class InvalidSourceTypeException : InvalidSourceException
        {
            public InvalidSourceTypeException(string sourceType) : base(string.Format(Strings.WatcherFactory_InvalidSourceTypeException, sourceType)) { }
        }


        [Serializable]
        public class MissingSourceException : WatcherFactoryException
        {
            public MissingSourceException() : base(Strings.WatcherFactory_MissingSourceException) { }
        }
        #endregion


        #endregion


        #region Private

        #region Static Methods

        /// <summary>
        /// Returns the source from the plugin registered for source.Type. A missing plugin ends in
        /// InvalidSourceTypeException below.
        /// </summary>
        private static IDocumentSource CreateSource(Configuration.Source source)
        {
            try
            {
                if (source == null)
                {
                    // MissingSourceException is not a DocumentSourceException, so the catch below
                    // lets it through.
                    throw new WatcherFactory.MissingSourceException();
                }

                IDocumentSourcePlugin sourcePlugin = DocumentSourcePluginRepository.Find(source.Type);

                if (sourcePlugin != null)
                {
                    // The configured minimum age in minutes becomes the TimeSpan that the source
                    // passes to the basket.
                    return sourcePlugin.CreateDocumentSource(source.Path, TimeSpan.FromMinutes(source.MinimumAgeInMinutes));
                }
            }
            catch (DocumentSource.DocumentSourceException invalidSourceException)
            {
                // GetBaseException returns the innermost cause, so the watcher error shows the
                // root error rather than the DocumentSource wrapper.
                throw new WatcherFactory.InvalidSourceException(invalidSourceException.GetBaseException());
            }

            // Reached only when no plugin matches source.Type, since a null source has already
            // thrown above.
            throw new WatcherFactory.InvalidSourceTypeException(source.Type);
        }


        [Serializable]
        public class InvalidLoginConfigurationTypeException : WatcherFactoryException
        {
            public InvalidLoginConfigurationTypeException() : base(Strings.WatcherFactory_InvalidLoginConfigurationTypeException) { }
        }


        [Serializable]
        public class ConnectionConfigurationMissingException : WatcherFactoryException
        {
            public ConnectionConfigurationMissingException() : base(Strings.WatcherFactory_ConnectionConfigurationMissingException) { }
        }


        [Serializable]
        public class ConnectionLoginConfigurationMissingException : WatcherFactoryException
        {
            public ConnectionLoginConfigurationMissingException() : base(Strings.WatcherFactory_ConnectionLoginConfigurationMissingException) { }
        }


        [Serializable]
        public class MissingDestinationException : WatcherFactoryException
        {
            public MissingDestinationException() : base(Strings.WatcherFactory_MissingDestinationException) { }
        }

        #endregion
        #endregion


        #region Public

        #region Methods

        public IEnumerable<IWatcher> CreateWatchers(Configuration.Configuration configuration)
        {
            if (configuration.Connection == null)
            {
                throw new ConnectionConfigurationMissingException();
            }

            if (configuration.Connection.Login == null)
            {
                throw new ConnectionLoginConfigurationMissingException();
            }

            // Exactly one login type must match; RalviVikLogin is checked first, so it wins if both
            // casts succeed.
            var dwl = configuration.Connection.Login as RalviVikLogin;
            var wl = configuration.Connection.Login as WindowsLogin;

            // Built before the login type is checked, so a login of neither type throws only after
            // the storage object exists.
            var serverStorage = new RalviVikServerStorage(
                configuration.Connection.AuthenticationServer.Host,
                configuration.Connection.AuthenticationServer.Port,
                configuration.Connection.AuthenticationServer.Organization);

            if (dwl != null)
            {
                Log.Debug("Setting up RalviVik login type (user '{0}') ...", dwl.Username);

                serverStorage.SetupRalviVikLogin(dwl.Username, dwl.PasswordDecrypted);
            }
            else if (wl != null)
            {
                Log.Debug("Setting up Windows login type ...");

                serverStorage.SetupWindowsLogin();
            }
            else
            {
                throw new InvalidLoginConfigurationTypeException();
            }

            // Cast is deferred, so an entry that is not a StaticWatcher throws
            // InvalidCastException during the foreach in CreateWatchers, outside its
            // WatcherFactoryException catch.
            var createdWatchers = CreateWatchers(serverStorage, 
                                                 configuration.Watchers.Cast<Configuration.StaticWatcher>());

            return createdWatchers;
        }

        #endregion

        #endregion
    }
}
