/*
 * Holds the state shown by the main window: a name-sorted observable list of watcher
 * configurations, a modified flag and a four-state connection status. SetWatchers replaces the
 * list and sorts it by name, and ResortWatchersAndGetIndexOf re-sorts and then finds a watcher by
 * name, so positions in WatcherCollection hold only until the next sort. The status text, colour,
 * cursor and connecting flags are all computed from the one status field, and the ConnectionStatus
 * setter raises change events for all of them at once. Nested exception types give watcher
 * validation failures a common WatcherException base.
 */
using RalviVik.Common.Logging;
using RalviVik.UploadService.Configuration;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace RalviVik.UploadService.Gui.Configuration
{
    using StaticWatcher = RalviVik.UploadService.Configuration.StaticWatcher;
    using WebBasketDestination = RalviVik.UploadService.Configuration.WebBasketDestination;
    using FileCabinetDestination = RalviVik.UploadService.Configuration.FileCabinetDestination;

    public class MainWindowViewModel : INotifyPropertyChanged
    {
        private static readonly InstanceLogger Log = new InstanceLogger(nameof(MainWindowViewModel), true);
    	/// <summary>
    	/// The same collection instance lives for the whole object, so bindings to
    	/// WatcherCollection keep working. Its content is replaced in place with Clear and Add.
    	/// </summary>
    	private readonly ObservableCollection<StaticWatcher> _WatcherCollection = new ObservableCollection<StaticWatcher>();
        private PropertyChangedEventHandler _PropertyChanged;
        private ConnectionStatusType _ConnectionStatus;
        private bool _IsModified;

        /// <summary>
        /// Initializes a new instance of the MainWindowViewModel with the given watcher configurations.
        /// </summary>
        public MainWindowViewModel(IEnumerable<StaticWatcher> watchers)
        {
            // Disconnected is the first enum member and so already the field's default. This
            // assignment therefore finds no change and raises no events.
            ConnectionStatus = ConnectionStatusType.Disconnected;
            SetWatchers(watchers);
        }

        public void SetWatchers(IEnumerable<StaticWatcher> watchers)
        {
            // Clearing comes before the null check, so passing null leaves the list empty.
            // Replacing the watchers does not change IsModified.
            _WatcherCollection.Clear();
            if (watchers != null)
            {
                foreach (var w in watchers)
                {
                    _WatcherCollection.Add(w);
                }
                this.SortWatchers();
            }
        }

        /// <summary>
        /// Each watcher's first destination decides which lookup is used: a WebBasketDestination is
        /// named through GetWebBasketName and any other type through GetFileCabinetName, both keyed
        /// by that destination's Guid. A watcher with no destinations makes First throw
        /// InvalidOperationException.
        /// </summary>
        public void RefreshWatcherDestinationNames(IDocumentDestinationNameProvider nameProvider)
        {
            foreach (StaticWatcher stWatcher in WatcherCollection)
            {
                string realName = stWatcher.Destinations.First() is WebBasketDestination ? nameProvider.GetWebBasketName(stWatcher.Destinations.First().Guid) : nameProvider.GetFileCabinetName(stWatcher.Destinations.First().Guid);
                // A null name from the provider is replaced by the localized unknown-destination
                // text, while the log line below still records the null.
                stWatcher.Destinations.First().Name = realName ?? Resources.Strings.ViewModel_UnknownDestinationName;
                Log.Debug("refreshing watcher dest name name to {0}", realName);
            }
            // A single notification named "Destination.Name" is raised after all watchers are
            // updated, rather than one per watcher.
            this.SendPropertyChangedEvent("Destination.Name");
        }

        /// <summary>
        /// Sorts first so the returned index matches the order now in the collection. Returns the
        /// first position whose name String.Compare finds equal (culture-sensitive,
        /// case-sensitive), or -1 when none matches. Example: names B, A, C and a search for "C"
        /// sort to A, B, C and return 2.
        /// </summary>
        public int ResortWatchersAndGetIndexOf(string watcherName)
        {
            SortWatchers();
            for (int i = 0; i < WatcherCollection.Count(); i++)
            {
                if (String.Compare(WatcherCollection[i].Name, watcherName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Collection of current watcher configurations.
        /// </summary>
        public ObservableCollection<StaticWatcher> WatcherCollection
        {
            get { return this._WatcherCollection; }
        }

        /// <summary>
        /// Sorts a copy, then clears and refills the observable collection, so listeners see a
        /// reset followed by one add per watcher. List.Sort is not stable, so watchers with equal
        /// names may change places. CompareTo is called on the left watcher's Name, so a null Name
        /// there throws NullReferenceException.
        /// </summary>
        private void SortWatchers()
        {
            List<StaticWatcher> list = this._WatcherCollection.ToList();
            list.Sort((StaticWatcher el1, StaticWatcher el2) => el1.Name.CompareTo(el2.Name));
            _WatcherCollection.Clear();
            list.ForEach(_WatcherCollection.Add);
        }

        /// <summary>
        /// The index refers to the current sorted order. An index out of range throws
        /// ArgumentOutOfRangeException from the collection before IsModified is set.
        /// </summary>
        public void RemoveWatcherConfiguration(int index)
        {
            WatcherCollection.RemoveAt(index);
            IsModified = true;
        }

        /// <summary>
        /// Returns a new list of the current items, so adding to or removing from the result does
        /// not change WatcherCollection.
        /// </summary>
        public List<StaticWatcher> GetWatcherConfigurations()
        {
            return WatcherCollection.ToList();
        }

        /// <summary>
        /// This event is used by the GUI.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free update: the loop combines the handler with a snapshot of the field and
            // stores the result only if the field still holds that snapshot. If another thread
            // changed it meanwhile, CompareExchange returns the newer value and the loop retries
            // with it.
            add
            {
                PropertyChangedEventHandler current = this._PropertyChanged;
                PropertyChangedEventHandler initialValue;
                do
                {
                    initialValue = current;
                    var combinedValue = (PropertyChangedEventHandler)Delegate.Combine(initialValue, value);
                    current = Interlocked.CompareExchange(ref this._PropertyChanged, combinedValue, initialValue);
                }
                while (current != initialValue);
            }
            // Uses the same retry loop as add, but with Delegate.Remove. Removing a handler that
            // was never added leaves the delegate unchanged.
            remove
            {
                PropertyChangedEventHandler current = this._PropertyChanged;
                PropertyChangedEventHandler initialValue;
                do
                {
                    initialValue = current;
                    var combinedValue = (PropertyChangedEventHandler) Delegate.Remove(initialValue, value);
                    current = Interlocked.CompareExchange(ref this._PropertyChanged, combinedValue, initialValue);
                }
                while (current != initialValue);
            }
        }

        /// <summary>
        /// Returns a cursor name as a string for the view, with the wait cursor only while
        /// connecting or disconnecting. It has no setter, so its change event comes from
        /// ConnectionStatus.
        /// </summary>
        public string CursorShape
        {
            get
            {
                return (Connecting || Disconnecting)
                        ? "Wait"
                        : "Arrow";
            }
        }

        /// <summary>
        /// A change raises only ModificationStatusString; no event carries the name IsModified.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return _IsModified;
            }
            set
            {
                if (this._IsModified != value)
                {
                    _IsModified = value;
                    this.SendPropertyChangedEvent("ModificationStatusString");
                }
            }
        }

        /// <summary>
        /// Returns the localized modified text while the flag is set and an empty string otherwise.
        /// </summary>
        public string ModificationStatusString
        {
            get
            {
                if (_IsModified)
                    return Resources.Strings.ViewModel_StatusModified;
                return "";
            }
        }

        /// <summary>
        /// Write-only: the status is read only through the derived properties below. On a change it
        /// raises events for all eight of them, because each is computed from this one field. Any
        /// new derived property needs its name added here, or the view will not refresh it.
        /// </summary>
        public ConnectionStatusType ConnectionStatus
        {
            set
            {
                if (this._ConnectionStatus != value)
                {
                    _ConnectionStatus = value;
                    this.SendPropertyChangedEvent("Connected");
                    this.SendPropertyChangedEvent("Connecting");
                    this.SendPropertyChangedEvent("Disconnected");
                    this.SendPropertyChangedEvent("Disconnecting");
                    this.SendPropertyChangedEvent("ConnectionStatusString");
                    this.SendPropertyChangedEvent("ConnectionStatusStringColor");
                    this.SendPropertyChangedEvent("CursorShape");
                    this.SendPropertyChangedEvent("NotConnectingOrDisconnecting");
                }
            }
        }

        public bool Connected
        {
            get { return this._ConnectionStatus == ConnectionStatusType.Connected; }
        }

        public bool Disconnected
        {
            get { return this._ConnectionStatus == ConnectionStatusType.Disconnected; }
        }

        public bool Connecting
        {
            get { return this._ConnectionStatus == ConnectionStatusType.Connecting; }
        }

        public bool Disconnecting
        {
            get { return this._ConnectionStatus == ConnectionStatusType.Disconnecting; }
        }

        /// <summary>
        /// True in the Connected and Disconnected states and false in the two transitional ones.
        /// </summary>
        public bool NotConnectingOrDisconnecting
        {
            get
            {
                return !Disconnecting && !Connecting;
            }
        }

        /// <summary>
        /// Maps each status to its localized text. The final null is reached only by an enum value
        /// outside the four named members.
        /// </summary>
        public string ConnectionStatusString
        {
            get
            {
                switch (_ConnectionStatus)
                {
                    case ConnectionStatusType.Disconnected:
                        return Resources.Strings.ViewModel_NotConnected;
                    case ConnectionStatusType.Connected:
                        return Resources.Strings.ViewModel_Connected;
                    case ConnectionStatusType.Connecting:
                        return Resources.Strings.ViewModel_Connecting;
                    case ConnectionStatusType.Disconnecting:
                        return Resources.Strings.ViewModel_Disconnecting;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns colour names as strings: red when disconnected, green when connected, black
        /// during either transition, and null for any other value.
        /// </summary>
        public string ConnectionStatusStringColor
        {
            get
            {
                switch (_ConnectionStatus)
                {
                    case ConnectionStatusType.Disconnected:
                        return "Red";
                    case ConnectionStatusType.Connected:
                        return "Green";
                    case ConnectionStatusType.Connecting:
                        return "Black";
                    case ConnectionStatusType.Disconnecting:
                        return "Black";
                }

                return null;
            }
        }

        public enum ConnectionStatusType
        {
            Disconnected,
            Connected,
            Connecting,
            Disconnecting
        }

        /// <summary>
        /// Has no members of its own; it only groups the nested exception types.
        /// </summary>
        public class Watcher
        {
            /// <summary>
            /// Common base for the watcher exceptions, so one catch handles all of them. Each
            /// subclass only forwards the four standard Exception constructors.
            /// </summary>
            [Serializable]
            public class WatcherException : Exception
            {
                public WatcherException()
                    : base()
                {

                }

                public WatcherException(String message)
                    : base(message)
                {
                }

                public WatcherException(String message, Exception innerException)
                    : base(message, innerException)
                {
                }

                /// <summary>
                /// Deserialization constructor used by runtime serialization together with the
                /// Serializable attribute.
                /// </summary>
                protected WatcherException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
                {
                }
            }

            [Serializable]
            public class NameNotSetException : WatcherException
            {
                public NameNotSetException()
                    : base()
                {

                }

                public NameNotSetException(String message)
                    : base(message)
                {
                }

                public NameNotSetException(String message, Exception innerException)
                    : base(message, innerException)
                {
                }

                protected NameNotSetException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
                {
                }
            }

            [Serializable]
            public class InvalidSourcePathException : WatcherException
            {
                public InvalidSourcePathException()
                    : base()
                {

                }

                public InvalidSourcePathException(String message)
                    : base(message)
                {
                }

                public InvalidSourcePathException(String message, Exception innerException)
                    : base(message, innerException)
                {
                }

                protected InvalidSourcePathException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
                {
                }
            }

            [Serializable]
            public class DestinationNotSetException : WatcherException
            {
                public DestinationNotSetException()
                    : base()
                {

                }

                public DestinationNotSetException(String message)
                    : base(message)
                {
                }

                public DestinationNotSetException(String message, Exception innerException)
                    : base(message, innerException)
                {
                }

                protected DestinationNotSetException(SerializationInfo info, StreamingContext context)
                    : base(info, context)
                {
                }
            }

            [Serializable]
            public class CheckIntervalInvalid : WatcherException
            {
                public CheckIntervalInvalid()
                    : base()
                {

                }

                public CheckIntervalInvalid(String message)
                    : base(message)
                {
                }

                public CheckIntervalInvalid(String message, Exception innerException)
                    : base(message, innerException)
                {
                }

                protected CheckIntervalInvalid(SerializationInfo info, StreamingContext context)
                    : base(info, context)
                {
                }
            }
        }


        /// <summary>
        /// Raises PropertyChanged for one property name when at least one handler is attached; with
        /// none attached, the null check skips the call.
        /// </summary>
        private void SendPropertyChangedEvent(string propName)
        {
            if (null != _PropertyChanged)
                _PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
