/*
 * Holds the settings of one watcher for an edit dialog. The constructor copies a StaticWatcher
 * into private fields, or fills in defaults when none is given. Bindable properties expose the
 * values, raise PropertyChanged and set IsModified on every real change. GetWatcherConfiguration
 * builds a new StaticWatcher from the current values. The source plugin is held by its display
 * name and mapped back through DocumentSourcePluginRepository when the watcher is built. The
 * destination is held as a Guid plus a web basket or file cabinet flag, and its names come from
 * the name provider and are cached until the flag changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RalviVik.UploadService.Configuration;
using RalviVik.UploadService.Gui.Resources;

namespace RalviVik.UploadService.Gui.Configuration
{
    using StaticWatcher = RalviVik.UploadService.Configuration.StaticWatcher;
    using WebBasketDestination = RalviVik.UploadService.Configuration.WebBasketDestination;
    using FileCabinetDestination = RalviVik.UploadService.Configuration.FileCabinetDestination;

    /// <summary>
    /// Bind a dialog to this object, then call GetWatcherConfiguration to read the result;
    /// IsModified tells whether any bound value changed.
    /// </summary>
    public class WatcherConfigurationDialogViewModel : INotifyPropertyChanged
    {
        #region Private Members

        private string _watcherName;
        private bool _watcherActive;
        private string _watcherSourcePath;
        private bool _watcherDestinationIsWebBasket;
        /// <summary>
        /// Cached destination list as (Guid, display name) pairs for the current destination kind;
        /// null means it is not loaded yet.
        /// </summary>
        private List<Tuple<Guid, String>> _watcherDestinations;
        private Guid _watcherDestinationGuid;
        private bool _watcherBreakOnErrorFlag;
        private bool _watcherEnhanceDocumentFlag;
        /// <summary>
        /// Stores the plugin's display name, not its type; GetWatcherConfiguration turns it back
        /// into a type name.
        /// </summary>
        private string _watcherSourceGuiName;
        private bool _isModified;
        private uint _watcherSourceMinimumAgeInMinutes;
        /// <summary>
        /// Counted in the unit held in _watcherCheckIntervalType, so 1 with Hours (the defaults) is
        /// one hour.
        /// </summary>
        private uint _watcherCheckIntervalValue;
        private IntervalType _watcherCheckIntervalType;

        /// <summary>
        /// Fixed table mapping each interval unit to its localized label, in the order the labels
        /// are offered. Both lookups below use First, which throws InvalidOperationException for a
        /// unit or label not in this table.
        /// </summary>
        private static readonly IEnumerable<Tuple<IntervalType, string>> WatcherCheckIntervalTypes = new List<Tuple<IntervalType, string>>
                                                                                                         {
                                                                                                             new Tuple<IntervalType, String>(IntervalType.Seconds, Strings.Second_s),
                                                                                                             new Tuple<IntervalType, String>(IntervalType.Minutes, Strings.Minute_s),
                                                                                                             new Tuple<IntervalType, String>(IntervalType.Hours, Strings.Hour_s)
                                                                                                         };

        #endregion

        #region Constructor

        public WatcherConfigurationDialogViewModel(StaticWatcher watcherConfiguration,
                                                   IDocumentDestinationNameProvider nameProvider)
        {
            DocumentDestinationNameProvider = nameProvider;
            if (watcherConfiguration != null)
            {
                // An existing watcher is copied straight into the fields, bypassing the setters,
                // so IsModified stays false and no events fire.
                _watcherName = watcherConfiguration.Name;
                _watcherActive = watcherConfiguration.Active;
                _watcherBreakOnErrorFlag = watcherConfiguration.BreakOnError;
                _watcherEnhanceDocumentFlag = watcherConfiguration.EnhanceDocument;
                _watcherCheckIntervalValue = watcherConfiguration.CheckInterval.Value;
                _watcherCheckIntervalType = watcherConfiguration.CheckInterval.Type;
                _watcherSourcePath = watcherConfiguration.Source.Path;
                try
                {
                    // If the plugin lookup throws for any reason, the source shows as an empty
                    // name instead of failing the dialog.
                    _watcherSourceGuiName = DocumentSourcePluginRepository.Find(watcherConfiguration.Source.Type).Name;
                }
                catch (Exception)
                {
                    _watcherSourceGuiName = "";
                }
                _watcherSourceMinimumAgeInMinutes = watcherConfiguration.Source.MinimumAgeInMinutes;
                // Only the first destination is read, and First throws if the list is empty.
                // GetWatcherConfiguration writes back a list holding just this one.
                _watcherDestinationGuid = watcherConfiguration.Destinations.First().Guid;
                _watcherDestinationIsWebBasket = watcherConfiguration.Destinations.First() is WebBasketDestination;
            }
            else
            {
                // For a new watcher the setters are used instead, so values that differ from the
                // field defaults (for example "" against null, or true against false) set
                // IsModified to true from the start.
                WatcherName = "";
                WatcherActive = true;
                WatcherBreakOnErrorFlag = false;
                WatcherEnhanceDocumentFlag = false;
                WatcherCheckIntervalType = IntervalType.Hours;
                // Goes through the string parser below and becomes the number 1.
                WatcherCheckIntervalValue = "1";
                WatcherSourcePath = "";
                try
                {
                    // Defaults to the first registered source plugin; the setter resolves it again
                    // with FindByName.
                    WatcherSourceGuiName = DocumentSourcePluginRepository.GetAll().First().Name;
                }
                catch (Exception)
                {
                    _watcherSourceGuiName = "";
                }

                WatcherSourceMinimumAgeInMinutes = 1;
                WatcherDestinationIsWebBasket = true;
                // The field already holds Guid.Empty, so this changes nothing; Guid.Empty means
                // that no destination is chosen.
                WatcherDestinationGuid = Guid.Empty;
            }
        }
        #endregion

        #region IWatcherConfigurationView Members

        /// <summary>
        /// Builds a fresh StaticWatcher on each call and shares no objects with the one passed to
        /// the constructor.
        /// </summary>
        public StaticWatcher GetWatcherConfiguration()
        {
            string destinationType = null;
            try
            {
                // Maps the display name back to the plugin's type name; if the lookup throws,
                // Source.Type is left null.
                destinationType = DocumentSourcePluginRepository.FindByName(_watcherSourceGuiName).TypeName;
            }
            catch (Exception)
            {
            }

            // The cast gives both branches of the conditional a common type.
            Destination destination = WatcherDestinationIsWebBasket
                                          ? (Destination) new WebBasketDestination {Guid = WatcherDestinationGuid}
                                          : new FileCabinetDestination {Guid = WatcherDestinationGuid};

            return new StaticWatcher
                       {
                           Active = WatcherActive,
                           BreakOnError = WatcherBreakOnErrorFlag,
                           EnhanceDocument = WatcherEnhanceDocumentFlag,
                           CheckInterval = new Interval
                                               {
                                                   Type = WatcherCheckIntervalType,
                                                   Value = _watcherCheckIntervalValue
                                               },
                           Destinations = new List<Destination>
                                              {
                                                  destination
                                              },
                           Name = WatcherName,
                           Source = new Source
                                        {
                                            Type = destinationType,
                                            Path = WatcherSourcePath.Trim(),
                                            MinimumAgeInMinutes = WatcherSourceMinimumAgeInMinutes
                                        }
                       };
        }

        #endregion

        #region IWatcherPropertiesViewModel Members

        /// <summary>
        /// Only outside code can reset this to false; every other setter only sets it true, and an
        /// event fires only on an actual change.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
            set
            {
                if (_isModified != value)
                {
                    _isModified = value;
                    SendPropertyChangedEvent("IsModified");
                }
            }
        }

        public string WatcherName
        {
            get { return _watcherName; }
            set
            {
                if (_watcherName != value)
                {
                    _watcherName = value;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherName");
                }
            }
        }

        public bool WatcherActive
        {
            get { return _watcherActive; }
            set
            {
                if (_watcherActive != value)
                {
                    _watcherActive = value;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherActive");
                }
            }
        }

        public bool WatcherBreakOnErrorFlag
        {
            get { return _watcherBreakOnErrorFlag; }
            set
            {
                if (_watcherBreakOnErrorFlag != value)
                {
                    _watcherBreakOnErrorFlag = value;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherBreakOnErrorFlag");
                }
            }
        }

        public bool WatcherEnhanceDocumentFlag
        {
            get { return _watcherEnhanceDocumentFlag; }
            set
            {
                if (_watcherEnhanceDocumentFlag != value)
                {
                    _watcherEnhanceDocumentFlag = value;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherEnhanceDocumentFlag");
                }
            }
        }

        /// <summary>
        /// Used only by WatcherDestinations to load destination names.
        /// </summary>
        private IDocumentDestinationNameProvider DocumentDestinationNameProvider { get; set; }

        public string WatcherCheckIntervalTypeName
        {
            // Turns the stored unit into its label, for example IntervalType.Hours gives
            // Strings.Hour_s.
            get { return WatcherCheckIntervalTypes.First(entry => entry.Item1 == _watcherCheckIntervalType).Item2; }
            set
            {
                // The label must be one from WatcherCheckIntervalTypeNames. The change event is
                // raised here even when the unit stays the same, because the private setter below
                // raises none.
                IntervalType type = WatcherCheckIntervalTypes.First(entry => entry.Item2 == value).Item1;
                WatcherCheckIntervalType = type;
                SendPropertyChangedEvent("WatcherCheckIntervalTypeName");
            }
        }

        public IntervalType WatcherCheckIntervalType
        {
            get { return _watcherCheckIntervalType; }
            // Private, so changes arrive only through WatcherCheckIntervalTypeName, which raises
            // the event.
            private set
            {
                if (_watcherCheckIntervalType != value)
                {
                    _watcherCheckIntervalType = value;
                    IsModified = true;
                }
            }
        }

        public string WatcherCheckIntervalValue
        {
            get { return _watcherCheckIntervalValue.ToString(); }
            set
            {
                // Spaces are removed before parsing, so "1 0" becomes 10.
                string value2 = value.Replace(" ", "");
                uint data;
                try
                {
                    // Base 10 parse into an unsigned 32-bit value. Non-digit text such as "abc",
                    // or a value above 4294967295, throws and is replaced by 1.
                    data = Convert.ToUInt32(value2, 10);
                }
                catch (Exception)
                {
                    data = 1;
                }
                // No event fires when the parsed number equals the stored one, for example typing
                // "01" over 1.
                if (_watcherCheckIntervalValue != data)
                {
                    _watcherCheckIntervalValue = data;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherCheckIntervalValue");
                }
            }
        }

        /// <summary>
        /// Labels in table order, to fill the unit choice list.
        /// </summary>
        public static IEnumerable<string> WatcherCheckIntervalTypeNames
        {
            get { return WatcherCheckIntervalTypes.Select(entry => entry.Item2); }
        }

        #region Watcher Source

        public string WatcherSourcePath
        {
            get { return _watcherSourcePath; }
            set
            {
                if (_watcherSourcePath != value)
                {
                    _watcherSourcePath = value;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherSourcePath");
                }
            }
        }

        public static IEnumerable<string> WatcherSourceGuiNames
        {
            // Queries the repository on every read; nothing is cached.
            get { return DocumentSourcePluginRepository.GetAll().Select(p => p.Name); }
        }

        public string WatcherSourceGuiName
        {
            get { return _watcherSourceGuiName; }
            set
            {
                // The stored name is the one the repository returns for the given value, not the
                // value itself.
                var gui = DocumentSourcePluginRepository.FindByName(value);
                if (_watcherSourceGuiName != gui.Name)
                {
                    _watcherSourceGuiName = gui.Name;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherSourceGuiName");
                }
            }
        }

        /// <summary>
        /// Gets or sets if only data older than the given threshold is imported,
        /// e.g. two minutes MinimumAgeInMinutes means that only files which are
        /// older than now-2minutes are uploaded
        /// </summary>
        public uint WatcherSourceMinimumAgeInMinutes
        {
            get { return _watcherSourceMinimumAgeInMinutes; }
            set
            {
                if (_watcherSourceMinimumAgeInMinutes != value)
                {
                    _watcherSourceMinimumAgeInMinutes = value;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherSourceMinimumAgeInMinutes");
                }
            }
        }

        #endregion Watcher Source

        #region Destination

        public bool WatcherDestinationIsWebBasket
        {
            get { return _watcherDestinationIsWebBasket; }
            set
            {
                if (_watcherDestinationIsWebBasket != value)
                {
                    _watcherDestinationIsWebBasket = value;
                    // Dropping the cache makes the next read load the names of the newly chosen
                    // kind. The chosen Guid is kept, so if it is not in the new list,
                    // WatcherDestinationName reads as empty.
                    _watcherDestinations = null;
                    IsModified = true;
                    SendPropertyChangedEvent("WatcherDestinationIsWebBasket");
                    // Both derived properties are announced because they depend on this flag.
                    SendPropertyChangedEvent("WatcherDestinationIsFileCabinet");
                    SendPropertyChangedEvent("WatcherDestinationNames");
                }
            }
        }

        public bool WatcherDestinationIsFileCabinet
        {
            // Inverse view of the flag, so a radio button pair can bind one each; setting this to
            // false selects web basket.
            get { return !WatcherDestinationIsWebBasket; }
            set { WatcherDestinationIsWebBasket = !value; }
        }

        /// <summary>
        /// The web baskets or, when the choice is File cabinet, the file cabinets. Loaded on first use
        /// and kept until the choice changes, so later changes in the provider are not seen.
        /// </summary>
        private List<Tuple<Guid, String>> WatcherDestinations()
        {
            if (_watcherDestinations == null)
            {
                // ToList stores the result, so the provider is queried once per kind selection.
                _watcherDestinations = (WatcherDestinationIsWebBasket ? DocumentDestinationNameProvider.GetWebBasketNames()
                                                                      : DocumentDestinationNameProvider.GetFileCabinetNames()).ToList();
            }
            return _watcherDestinations;
        }

        public Guid WatcherDestinationGuid
        {
            get { return _watcherDestinationGuid; }
            // Private, so changes arrive only through WatcherDestinationName, which raises the
            // event.
            private set
            {
                if (_watcherDestinationGuid != value)
                {
                    _watcherDestinationGuid = value;
                    IsModified = true;
                }
            }
        }

        public IEnumerable<string> WatcherDestinationNames
        {
            get
            {
                var watcherDestinations = WatcherDestinations().Select(entry => entry.Item2).ToList();
                // The empty entry at index 0 lets the user choose no destination. Choosing it
                // matches no entry in the setter and stores Guid.Empty.
                watcherDestinations.Insert(0, "");
                return watcherDestinations;
            }
        }

        public string WatcherDestinationName
        {
            get
            {
                var watcherDestinationName = "";
                // Guid.Empty stands for no destination and reads as an empty name without
                // consulting the list.
                if (WatcherDestinationGuid != Guid.Empty)
                {
                    var serverConfigurations =
                        WatcherDestinations().Where(entry => entry.Item1 == WatcherDestinationGuid);
                    // If more than one entry shares the Guid, the first one's name is shown.
                    if (serverConfigurations.Count() > 0)
                    {
                        watcherDestinationName = serverConfigurations.First().Item2;
                    }
                }
                return watcherDestinationName;
            }
            set
            {
                // Matching is by display text, so when names repeat, the first entry's Guid wins.
                var serverConfigurations = WatcherDestinations().Where(entry => entry.Item2 == value);
                if (serverConfigurations.Count() > 0)
                {
                    WatcherDestinationGuid = serverConfigurations.First().Item1;
                }
                else
                {
                    WatcherDestinationGuid = Guid.Empty;
                }
                // Raised even when the Guid did not change.
                SendPropertyChangedEvent("WatcherDestinationName");
            }
        }

        #endregion Destination

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing when there are no subscribers. Callers pass property names as plain
        /// strings, which must match the property names exactly for bindings to update.
        /// </summary>
        private void SendPropertyChangedEvent(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        #endregion
    }
}
