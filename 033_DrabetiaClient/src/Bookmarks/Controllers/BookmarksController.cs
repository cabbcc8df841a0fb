/*
 * Keeps one audio job's bookmark list in step with a properties view, an add/edit dialog and the
 * job's audio handler, driven by events from a Prism event aggregator. Initialize subscribes the
 * handler methods to each bookmark event and, if the view holds no list yet, reads the job's
 * bookmarks; Uninitialize unsubscribes and drops the list. Each handler checks that a list exists,
 * then calls a public method that changes the list on propertiesView.Bookmarks, whose
 * CurrentSelected and CurrentPlaying indexes use -1 for none. Selecting, seeking and playing call
 * one another: GotoBookmark seeks and then selects, SelectBookmark may seek or switch playback,
 * and each change publishes an event. WriteBookmarks saves only when the list's hash code differs
 * from the one taken at the last read.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using Drabetia.Client.Bookmarks.Views;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client;
using DrabeTia.Client.Bookmarks;
using Drabetia.Client.Bookmarks.IO;
using DrabeTia.Client.ControllerIndependent;
using DrabeTia.Client.Playbar.Properties.Views;
using DrabeTia.Client.SRSynching;
using DrabeTia.Libraries.Diagnostics;


namespace Drabetia.Client.Bookmarks.Controllers
{
    /// <summary>
    /// The controller holds no bookmark data of its own. The list lives on
    /// propertiesView.Bookmarks, and ReadBookmarks hands the same reference to editAddView, so the
    /// views and every method here read and change one shared list.
    /// </summary>
    public class BookmarksController : IBookmarksController
    {
        /// <summary>
        /// Owner of the bookmark list model. Nearly every method reads propertiesView.Bookmarks,
        /// and any that runs while it is null either returns early or raises a
        /// NullReferenceException.
        /// </summary>
        private IPropertiesView propertiesView;
        /// <summary>
        /// Add/edit dialog. It is always prepared with Initialize(model) before ShowAddEditDialog
        /// is called.
        /// </summary>
        private IBookmarkEditDiagueBoxView editAddView;
        /// <summary>
        /// Stays null when the constructor gets no aggregator, until InitializeEvents creates a new
        /// one. From then on only events published on that instance reach the handlers.
        /// </summary>
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Supplies the audio position, the job length in seconds and the audio commands, and fires
        /// integration events through MainForm.
        /// </summary>
        private DrabeTia.Client.TypistCurrentJob currentJob;

        /// <summary>
        /// Each event object is fetched from the aggregator on first use and kept, so a later
        /// unsubscribe works on the same instance that was subscribed to.
        /// </summary>
        private BookmarkUpdateEvent updateBookmarkEvent;
        private BookmarkDeleteEvent deleteBookmarkEvent;
        private DeleteSelectedBookmarkEvent deleteSelectedBookmarkEvent;
        private DeleteAllBookmarksEvent deleteAllBookmarksEvent;
        private PlayBookmarkStartEvent playBookmarkStartEvent;
        private PlaySelectedBookmarkStartEvent playSelectedBookmarkStartEvent;
        private PlayVoxStopEvent playVoxStopEvent;
        private GotoPreviousBookmarkEvent gotoPreviousBookmarkEvent;
        private GotoNextBookmarkEvent gotoNextBookmarkEvent;
        private GotoBookmarkEvent gotoBookmarkEvent;
        private ReadBookmarksEvent readBookmarksEvent;
        private WriteBookmarkEvent writeBookmarkEvent;
        private ShowAddBookmarkDialogEvent showAddBookmarkDialogEvent;
        private ShowEditBookmarkDialogEvent showEditBookmarkDialogEvent;
        private ShowEditSelectedBookmarkDialogEvent showEditSelectedBookmarkDialogEvent;
        private CurrentSelectedBookmarkChangedEvent currentSelectedBookmarkChangedEvent;
        private SelectClosestBookmarkEvent selectClosestBookmarkEvent;
        private CachedVoxPositionChangedEvent cachedVoxPositionChangedEvent;

        /// <summary>
        /// Marks "no index" in CurrentSelected and CurrentPlaying. It is also the Id of the
        /// placeholder bookmarks built by the GetClosest methods, which GotoBookmark turns into a
        /// selection of no index.
        /// </summary>
        private const int NO_BOOKMARK = -1;
        /// <summary>
        /// These two flags decide whether next/previous navigation with no bookmark beyond the
        /// cursor returns a placeholder or null.
        /// </summary>
        private bool _EnableGotoEndOnNextBookmark;
        private bool _EnableGotoStartOnPreviousBookmark;

        /// <summary>
        /// When true, GetClosestNextBookmark returns a placeholder with Id -1 and PositionSecs
        /// equal to JobLength instead of null when no later bookmark exists.
        /// </summary>
        public bool EnableGotoEndOnNextBookmark
        {
            get
            {
                return _EnableGotoEndOnNextBookmark;
            }
            set
            {
                _EnableGotoEndOnNextBookmark = value;
            }
        }

        /// <summary>
        /// When true, GetClosestPreviousBookmark returns a placeholder with Id -1 and PositionSecs
        /// 0 instead of null when no earlier bookmark exists.
        /// </summary>
        public bool EnableGotoStartOnPreviousBookmark
        {
            get
            {
                return _EnableGotoStartOnPreviousBookmark;
            }
            set
            {
                _EnableGotoStartOnPreviousBookmark = value;
            }
        }

        /// <summary>
        /// Hash code of the bookmark list, recorded only in ReadBookmarks and used as the baseline
        /// for RequiresSave.
        /// </summary>
        private int _InitialHashSignature;
        /// <summary>
        /// True when the list's current hash code differs from the baseline taken at the last read.
        /// Which changes alter the hash depends on the list type's GetHashCode. Reading this with a
        /// null list raises a NullReferenceException.
        /// </summary>
        public bool RequiresSave
        {
            get
            {
                return _InitialHashSignature != propertiesView.Bookmarks.GetHashCode();
            }
        }

        /// <summary>
        /// The aggregator is optional. A missing view is replaced by a concrete one built with the
        /// aggregator argument as passed, which may be null. Nothing is subscribed here; Initialize
        /// must be called before any event is handled.
        /// </summary>
        public BookmarksController(DrabeTia.Client.TypistCurrentJob currentJob, IPropertiesView propertiesView, Drabetia.Client.Bookmarks.views.IBookmarkEditDiagueBoxView editAddView, IEventAggregator eventAggregator = null)
        {
            if (eventAggregator != null) { 
                this.eventAggregator = eventAggregator;
            }

            if (propertiesView == null)
            {
                propertiesView = new PropertiesView(eventAggregator);
            }
            if (editAddView == null)
            {
                editAddView = new BookmarkEditDiagueBoxView(eventAggregator);
            }

            // The fields are assigned only after the null substitutions above, so they always hold
            // usable views.
            this.propertiesView = propertiesView;
            this.editAddView = editAddView;
            this.currentJob = currentJob;
        }

        /// <summary>
        /// Run by the garbage collector's finalizer, not by Uninitialize. It detaches the list from
        /// both views, drops every reference and logs the instance's hash code.
        /// </summary>
        ~BookmarksController()
        {
            // Set rid of models
            propertiesView.Bookmarks = null;
            editAddView.Bookmarks = null;

            propertiesView = null;
            editAddView = null;
            currentJob = null;
            eventAggregator = null;
            Logger.Debug("BookmarksController " + this.GetHashCode() + " has been disposed");
        }

        /// <summary>
        /// Reverses Initialize: it unsubscribes every handler, then detaches the list from the
        /// properties view. InitializeEvents logs its own per-event failures, so the catch here
        /// only sees errors raised outside those blocks, such as from the property setter, and
        /// wraps them in a BookmarksException.
        /// </summary>
        public void Uninitialize()
        {
            try
            {
                InitializeEvents(false);
                propertiesView.Bookmarks = null;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.Uninitialize() " + ex.Message);
                throw new BookmarksException("Controller was unable to Uninitialize correctly", ex);
            }
        }

        /// <summary>
        /// Does nothing at all when the audio handler reports no bookmark support: no handlers are
        /// subscribed and no list is read. Otherwise it subscribes first, so the handlers are in
        /// place before ReadBookmarks runs.
        /// </summary>
        public void Initialize()
        {
            if (!currentJob.audioMethodHandler.SupportsBookmarks)
            {
                return;
            }
            try
            {
                InitializeEvents(true);
                // A list that another holder has already set on the view is kept. Only a missing
                // list triggers a read, which also sets the dialog's list and the save baseline.
                if (propertiesView.Bookmarks == null)
                {
                    ReadBookmarks();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.Initialize() " + ex.Message);
                throw new BookmarksException("Controller was unable to Initialize correctly", ex);
            }
        }

        /// <summary>
        /// The same routine serves both subscribe and unsubscribe, chosen by isSubscribing. Each
        /// event has its own try block, so one failed event does not stop the rest. Failures are
        /// logged one by one and end in a single summary warning.
        /// </summary>
        private void InitializeEvents(bool isSubscribing)
        {
            bool Error = false;
            // Used only to word the log messages.
            string IsSubAction = "Subscribe";
            if (!isSubscribing)
            {
                IsSubAction = "Unsubscribe";
            }

            // Creates a private aggregator when none was supplied, so GetEvent below always has an
            // instance to call.
            if (eventAggregator == null)
            {
                eventAggregator = new EventAggregator();
            }

            try
            { // Initialize events from the event aggregator
                // Lazy fetch that is repeated for every event below. A null result is turned into
                // an exception, so it is logged and counted as a failure like any other error.
                if (updateBookmarkEvent == null)
                {
                    updateBookmarkEvent = eventAggregator.GetEvent<BookmarkUpdateEvent>();
                    if (updateBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get BookmarkUpdateEvent from the aggregator");
                    }
                }
                // The handler is passed as a method group, so unsubscribing in Uninitialize
                // matches the same delegate target as the subscribe did.
                updateBookmarkEvent.SubscribeOrUnsubscribe<BookmarkUpdateEventArgs>(this.OnUpdateBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to BookmarkUpdateEvent", ex);
                Error = true;
            }
            try
            {
                if (deleteBookmarkEvent == null)
                {
                    deleteBookmarkEvent = eventAggregator.GetEvent<BookmarkDeleteEvent>();
                    if (deleteBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get BookmarkDeleteEvent from the aggregator");
                    }
                }
                deleteBookmarkEvent.SubscribeOrUnsubscribe<BookmarkDeleteEventArgs>(this.OnDeleteBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to BookmarkDeleteEvent", ex);
                Error = true;
            }
            try
            {
                if (deleteAllBookmarksEvent == null)
                {
                    deleteAllBookmarksEvent = eventAggregator.GetEvent<DeleteAllBookmarksEvent>();
                    if (deleteAllBookmarksEvent == null)
                    {
                        throw new BookmarksException("Could not get DeleteAllBookmarksEvent from the aggregator");
                    }
                }
                deleteAllBookmarksEvent.SubscribeOrUnsubscribe<DeleteAllBookmarksEventArgs>(this.OnDeleteAllBookmarksEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to DeleteAllBookmarksEvent", ex);
                Error = true;
            }
            try
            {
                if (deleteSelectedBookmarkEvent == null)
                {
                    deleteSelectedBookmarkEvent = eventAggregator.GetEvent<DeleteSelectedBookmarkEvent>();
                    if (deleteSelectedBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get DeleteSelectedBookmarkEvent from the aggregator");
                    }
                }
                deleteSelectedBookmarkEvent.SubscribeOrUnsubscribe<DeleteSelectedBookmarkEventArgs>(this.OnDeleteSelectedBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to DeleteSelectedBookmarkEvent", ex);
                Error = true;
            }
            try
            {
                if (playBookmarkStartEvent == null)
                {
                    playBookmarkStartEvent = eventAggregator.GetEvent<PlayBookmarkStartEvent>();
                    if (playBookmarkStartEvent == null)
                    {
                        throw new BookmarksException("Could not get PlayBookmarkStartEvent from the aggregator");
                    }
                }
                playBookmarkStartEvent.SubscribeOrUnsubscribe<PlayBookmarkStartEventArgs>(this.OnPlayBookmarkStartEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to PlayBookmarkStartEvent", ex);
                Error = true;
            }
            try
            {
                if (playSelectedBookmarkStartEvent == null)
                {
                    playSelectedBookmarkStartEvent = eventAggregator.GetEvent<PlaySelectedBookmarkStartEvent>();
                    if (playSelectedBookmarkStartEvent == null)
                    {
                        throw new BookmarksException("Could not get PlaySelectedBookmarkStartEvent from the aggregator");
                    }
                }
                playSelectedBookmarkStartEvent.SubscribeOrUnsubscribe<PlaySelectedBookmarkStartEventArgs>(this.OnPlaySelectedBookmarkStartEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to PlaySelectedBookmarkStartEvent", ex);
                Error = true;
            }
            try
            {
                if (playVoxStopEvent == null)
                {
                    playVoxStopEvent = eventAggregator.GetEvent<PlayVoxStopEvent>();
                    if (playVoxStopEvent == null)
                    {
                        throw new BookmarksException("Could not get PlayVoxStopEvent from the aggregator");
                    }
                }
                playVoxStopEvent.SubscribeOrUnsubscribe<PlayVoxStopEventArgs>(this.OnPlayVoxStopEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to PlayVoxStopEvent", ex);
                Error = true;
            }

            // Module wide Events
            try
            {
                if (readBookmarksEvent == null)
                {
                    readBookmarksEvent = eventAggregator.GetEvent<ReadBookmarksEvent>();
                    if (readBookmarksEvent == null)
                    {
                        throw new BookmarksException("Could not get ReadBookmarksEvent from the aggregator");
                    }
                }
                readBookmarksEvent.SubscribeOrUnsubscribe<ReadBookmarksEventArgs>(this.OnReadBookmarksEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to ReadBookmarksEvent", ex);
                Error = true;
            }
            try
            {
                if (writeBookmarkEvent == null)
                {
                    writeBookmarkEvent = eventAggregator.GetEvent<WriteBookmarkEvent>();
                    if (writeBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get WriteBookmarkEvent from the aggregator");
                    }
                }
                writeBookmarkEvent.SubscribeOrUnsubscribe<WriteBookmarkEventArgs>(this.OnWriteBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to WriteBookmarkEvent", ex);
                Error = true;
            }
            try
            {
                if (showAddBookmarkDialogEvent == null)
                {
                    showAddBookmarkDialogEvent = eventAggregator.GetEvent<ShowAddBookmarkDialogEvent>();
                    if (showAddBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowAddBookmarkDialogEvent from the aggregator");
                    }
                }
                showAddBookmarkDialogEvent.SubscribeOrUnsubscribe<ShowAddBookmarkDialogEventArgs>(this.OnShowAddBookmarkDialogEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to ShowAddBookmarkDialogEvent", ex);
                Error = true;
            }
            try
            {
                if (showEditBookmarkDialogEvent == null)
                {
                    showEditBookmarkDialogEvent = eventAggregator.GetEvent<ShowEditBookmarkDialogEvent>();
                    if (showEditBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowEditBookmarkDialogEvent from the aggregator");
                    }
                }
                showEditBookmarkDialogEvent.SubscribeOrUnsubscribe<ShowEditBookmarkDialogEventArgs>(this.OnShowEditBookmarkDialogEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to ShowEditBookmarkDialogEvent", ex);
                Error = true; ;
            }
            try
            {
                if (showEditSelectedBookmarkDialogEvent == null)
                {
                    showEditSelectedBookmarkDialogEvent = eventAggregator.GetEvent<ShowEditSelectedBookmarkDialogEvent>();
                    if (showEditSelectedBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException("Could not get ShowEditSelectedBookmarkDialogEvent from the aggregator");
                    }
                }
                // Uses ShowAddBookmarkDialogEventArgs as the payload type, to match
                // OnShowEditSelectedBookmarkDialogEvent's parameter. That handler passes the same
                // args on to OnShowAddBookmarkDialogEvent when nothing is selected.
                showEditSelectedBookmarkDialogEvent.SubscribeOrUnsubscribe<ShowAddBookmarkDialogEventArgs>(this.OnShowEditSelectedBookmarkDialogEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to ShowEditSelectedBookmarkDialogEvent", ex);
                Error = true; ;
            }
            try
            {
                if (currentSelectedBookmarkChangedEvent == null)
                {
                    currentSelectedBookmarkChangedEvent = eventAggregator.GetEvent<CurrentSelectedBookmarkChangedEvent>();
                    if (currentSelectedBookmarkChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get CurrentSelectedBookmarkChangedEvent from the aggregator");
                    }
                }
                currentSelectedBookmarkChangedEvent.SubscribeOrUnsubscribe<CurrentSelectedBookmarkChangedEventArgs>(this.OnCurrentSelectedBookmarkChangedEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to CurrentSelectedBookmarkChangedEvent", ex);
                Error = true;
            }
            try
            {
                if (gotoPreviousBookmarkEvent == null)
                {
                    gotoPreviousBookmarkEvent = eventAggregator.GetEvent<GotoPreviousBookmarkEvent>();
                    if (gotoPreviousBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get GotoPreviousBookmarkEvent from the aggregator");
                    }
                }
                gotoPreviousBookmarkEvent.SubscribeOrUnsubscribe<GotoPreviousBookmarkEventArgs>(this.OnGotoPreviousBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to GotoPreviousBookmarkEvent", ex);
                Error = true;
            }
            try
            {
                if (gotoNextBookmarkEvent == null)
                {
                    gotoNextBookmarkEvent = eventAggregator.GetEvent<GotoNextBookmarkEvent>();
                    if (gotoNextBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get GotoNextBookmarkEvent from the aggregator");
                    }
                }
                gotoNextBookmarkEvent.SubscribeOrUnsubscribe<GotoNextBookmarkEventArgs>(this.OnGotoNextBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to GotoNextBookmarkEvent", ex);
                Error = true;
            }
            try
            {
                if (gotoBookmarkEvent == null)
                {
                    gotoBookmarkEvent = eventAggregator.GetEvent<GotoBookmarkEvent>();
                    if (gotoBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get GotoBookmarkEvent from the aggregator");
                    }
                }
                gotoBookmarkEvent.SubscribeOrUnsubscribe<GotoBookmarkEventArgs>(this.OnGotoBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to GotoBookmarkEvent", ex);
                Error = true;
            }
            try
            {
                if (selectClosestBookmarkEvent == null)
                {
                    selectClosestBookmarkEvent = eventAggregator.GetEvent<SelectClosestBookmarkEvent>();
                    if (selectClosestBookmarkEvent == null)
                    {
                        throw new BookmarksException("Could not get SelectClosestBookmarkEvent from the aggregator");
                    }
                }
                selectClosestBookmarkEvent.SubscribeOrUnsubscribe<SelectClosestBookmarkEventArgs>(this.OnSelectClosestBookmarkEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to SelectClosestBookmarkEvent", ex);
                Error = true;
            }
            try
            {
                if (cachedVoxPositionChangedEvent == null)
                {
                    cachedVoxPositionChangedEvent = eventAggregator.GetEvent<CachedVoxPositionChangedEvent>();
                    if (cachedVoxPositionChangedEvent == null)
                    {
                        throw new BookmarksException("Could not get CachedVoxPositionChangedEvent from the aggregator");
                    }
                }
                cachedVoxPositionChangedEvent.SubscribeOrUnsubscribe<CachedVoxPositionChangedEventArgs>(this.OnCachedVoxPositionChangedEvent, isSubscribing);
            }
            catch (Exception ex)
            {
                Logger.Error("BookmarksController.InitializeEvents() Was unable to " + IsSubAction + " to CachedVoxPositionChangedEvent", ex);
                Error = true;
            }

            // Subscription failures never throw to the caller. They only reduce which events the
            // controller reacts to.
            if (Error)
            {
                Logger.Warning("One or more bookmark controller events could not be Subscribed to, Bookmark controller may have reduced functionality ");
            }

        }

        #region Handlers
        /// <summary>
        /// Ignored while no list is loaded. WriteBookmarks then skips the actual write when
        /// RequiresSave is false.
        /// </summary>
        internal void OnWriteBookmarkEvent(WriteBookmarkEventArgs writeBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to write a bookmarks to file while model is null, Attempt will be ignored");
                return;
            }
            WriteBookmarks();
        }

        /// <summary>
        /// Has no null guard, because ReadBookmarks replaces the list in any case.
        /// </summary>
        internal void OnReadBookmarksEvent(ReadBookmarksEventArgs readBookmarksEventArgs)
        {
            ReadBookmarks();
        }

        /// <summary>
        /// The null guard keeps UpdateBookmark's Where/IndexOf calls from running on a missing
        /// list.
        /// </summary>
        internal void OnUpdateBookmarkEvent(BookmarkUpdateEventArgs bookmarkUpdateEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to update a bookmark while model is null, Attempt will be ignored");
                return;
            }
            UpdateBookmark(bookmarkUpdateEventArgs.Model);
        }

        internal void OnDeleteBookmarkEvent(BookmarkDeleteEventArgs bookmarkDeleteEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to delete a bookmark while model is null, Attempt will be ignored");
                return;
            }
            DeleteBookmark(bookmarkDeleteEventArgs.Model);
        }

        /// <summary>
        /// With nothing selected, it first selects the bookmark nearest the audio position. For
        /// example, with bookmarks at 10000 and 40000 ms and the position at 35000 ms, the
        /// distances are 25000 and 5000, so index 1 is selected and the 40000 ms bookmark is
        /// deleted. An empty list leaves the selection at -1, and nothing is deleted.
        /// </summary>
        internal void OnDeleteSelectedBookmarkEvent(DeleteSelectedBookmarkEventArgs deleteSelectedBookmarksEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to update a bookmark while model is null, Attempt will be ignored");
                return;
            }
            try
            {
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    SelectClosestBookmark(false);
                    if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                    {
                        return;
                    }
                }
                DeleteBookmark(propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentSelected]);
            }
            catch (IndexOutOfRangeException ex)
            {
                Logger.Error("Error in BookmarkController.OnDeleteSelectedBookmarkEvent(DeleteSelectedBookmarksEventArgs) " + ex.Message);
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    throw new BookmarksException("No bookmark selected to delete", ex);
                }
                throw new BookmarksException("Unable to delete selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
            }

        }

        /// <summary>
        /// Fires as the cached audio position moves. The selection is recomputed only when the
        /// position differs from the last one seen. Passing true limits the match to bookmarks
        /// within 2000 ms of the position, as set out in GetClosestBookmark.
        /// </summary>
        internal void OnCachedVoxPositionChangedEvent(CachedVoxPositionChangedEventArgs voxPositionChangedEventArgs)
        {
            if (propertiesView.Bookmarks == null)
            {
                return;
            }
            int CurrentVoxPos = voxPositionChangedEventArgs.CurrentVoxPosition;
            // lastKnownPosition starts at -1, so the first reported position of 0 or more always
            // triggers a reselect.
            if (lastKnownPosition != CurrentVoxPos)
            {
                lastKnownPosition = CurrentVoxPos;
                SelectClosestBookmark(true);
            }
        }
        /// <summary>
        /// Limit on bookmarks per job file. BookmarkChecks applies it to new bookmarks only, so
        /// editing still works when the list is full.
        /// </summary>
        private const int MAXIMUM_NUMBER_OF_BOOKMARKS_PER_FILE = 50;
        /// <summary>
        /// Last audio position seen by OnCachedVoxPositionChangedEvent. It reuses the -1 constant
        /// to mean that no position has been seen yet.
        /// </summary>
        private int lastKnownPosition = NO_BOOKMARK;

        internal void OnDeleteAllBookmarksEvent(DeleteAllBookmarksEventArgs deleteAllBookmarksEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to delete all bookmarks while model is null, Attempt will be ignored");
                return;
            }
            DeleteAllBookmarks();
        }

        internal void OnPlayBookmarkStartEvent(PlayBookmarkStartEventArgs playSelectedBookmarkStartEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                return;
            }
            PlayBookmarkStart(playSelectedBookmarkStartEventArgs.Model);
        }

        /// <summary>
        /// With nothing selected, it selects the nearest bookmark with no 2000 ms limit. An empty
        /// list leaves nothing to play, and the handler returns.
        /// </summary>
        internal void OnPlaySelectedBookmarkStartEvent(PlaySelectedBookmarkStartEventArgs playSelectedBookmarkStartEventArgs)
        {

            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                return;
            }
            try
            {
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    SelectClosestBookmark();
                    if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                    {
                        return;
                    }
                }
                PlayBookmarkStart(propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentSelected]);
            }
            catch (IndexOutOfRangeException ex)
            {
                Logger.Error("Error in BookmarkController.OnPlaySelectedBookmarkStartEvent(PlaySelectedBookmarkStartEventArgs) " + ex.Message);
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    throw new BookmarksException("No bookmark selected to play", ex);
                }
                throw new BookmarksException("Unable to Play selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
            }
        }
        internal void OnPlayVoxStopEvent(PlayVoxStopEventArgs playBookmarkStopEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to stop playing a bookmark while model is null, Attempt will be ignored");
                return;
            }
            PlayBookmarkStop();
        }

        /// <summary>
        /// The index comes straight from the event and goes to SelectBookmark. Any failure there
        /// comes back wrapped as a BookmarksException.
        /// </summary>
        internal void OnCurrentSelectedBookmarkChangedEvent(CurrentSelectedBookmarkChangedEventArgs currentSelectedBookmarkChangedEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to select a bookmark while model is null, Attempt will be ignored");
                return;
            }
            try
            {
                SelectBookmark(currentSelectedBookmarkChangedEventArgs.Index);
            }
            catch (IndexOutOfRangeException ex)
            {
                if (propertiesView.Bookmarks.CurrentSelected != NO_BOOKMARK)
                {
                    Logger.Error("Error in BookmarkController.OnCurrentSelectedBookmarkChangedEvent(CurrentSelectedBookmarkChangedEventArgs) " + ex.Message);
                    throw new BookmarksException("Unable to selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
                }
            }
        }

        /// <summary>
        /// The new bookmark takes the next free Id and the current audio position. For example, a
        /// position of 83500 ms gives PositionMilliseconds 83500 and PositionSecs 83, because
        /// integer division truncates. It is not added to the list here: ShowEditAdd validates it
        /// and opens the dialog.
        /// </summary>
        internal void OnShowAddBookmarkDialogEvent(ShowAddBookmarkDialogEventArgs showAddBookmarkDialogEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to add a bookmark while model is null, Attempt will be ignored");
                return;
            }
            PlayBookmarkStop(); //Stop playing audio while in the add/edit dialog
            IJobBookmark bookmarkModel = new JobBookmark(propertiesView.Bookmarks.NextBookmarkId)
            {
                PositionMilliseconds = this.currentJob.audioMethodHandler.Position,
                PositionSecs = this.currentJob.audioMethodHandler.Position / 1000,
            };
            ShowEditAdd(bookmarkModel);
        }

        /// <summary>
        /// Falls back to the add dialog when nothing is selected, so this one command serves both
        /// adding and editing.
        /// </summary>
        internal void OnShowEditSelectedBookmarkDialogEvent(ShowAddBookmarkDialogEventArgs showAddBookmarkDialogEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to edit a bookmark while model is null, Attempt will be ignored");
                return;
            }
            try
            {
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    OnShowAddBookmarkDialogEvent(showAddBookmarkDialogEventArgs);
                }
                else
                {
                    // The stored bookmark object itself is handed to the dialog.
                    ShowEditAdd(propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentSelected]);
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                Logger.Error("Error in BookmarkController.OnShowEditSelectedBookmarkDialogEvent(ShowAddBookmarkDialogEventArgs) " + ex.Message);
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    throw new BookmarksException("No bookmark selected to edit", ex);
                }
                throw new BookmarksException("Unable to Play selected item with index " + propertiesView.Bookmarks.CurrentSelected, ex);
            }
        }

        internal void OnShowEditBookmarkDialogEvent(ShowEditBookmarkDialogEventArgs showEditBookmarkDialogEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to edit a bookmark while model is null, Attempt will be ignored");
                return;
            }
            ShowEditAdd(showEditBookmarkDialogEventArgs.Model);
        }

        internal void OnGotoPreviousBookmarkEvent(GotoPreviousBookmarkEventArgs gotoPreviousBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to previous bookmark while model is null, Attempt will be ignored");
                return;
            }
            GotoPreviousBookmark();
        }

        internal void OnGotoNextBookmarkEvent(GotoNextBookmarkEventArgs gotoNextBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to next bookmark while model is null, Attempt will be ignored");
                return;
            }
            GotoNextBookmark();
        }

        /// <summary>
        /// Events may carry either a model or only an Id. For an Id, a bookmark with no match is
        /// ignored, while duplicate Ids make SingleOrDefault throw an InvalidOperationException.
        /// </summary>
        internal void OnGotoBookmarkEvent(GotoBookmarkEventArgs gotoBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to a bookmark while model is null, Attempt will be ignored");
                return;
            }
            if (gotoBookmarkEventArgs.Model == null)
            {
                var Item = propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(gotoBookmarkEventArgs.Id)).SingleOrDefault();
                if (Item != null)
                {
                    GotoBookmark(Item.value);
                }
            }
            else
            {
                GotoBookmark(gotoBookmarkEventArgs.Model);
            }
        }

        internal void OnSelectClosestBookmarkEvent(SelectClosestBookmarkEventArgs selectClosestBookmarkEventArgs)
        {
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                Logger.Warning("Attempting to go to the closest bookmark while model is null, Attempt will be ignored");
                return;
            }
            SelectClosestBookmark();
        }
        #endregion Handlers

        #region Public Methods
        /// <summary>
        /// Writes only when RequiresSave reports a change, then sets FileChangesMade. The hash
        /// baseline is not reset here; only ReadBookmarks sets it.
        /// </summary>
        public void WriteBookmarks()
        {
            try
            {
                if (RequiresSave)
                {
                    BookmarksIO.Write(currentJob, propertiesView.Bookmarks);
                    propertiesView.Bookmarks.FileChangesMade = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.WriteBookmarks() " + ex.Message);
                throw new BookmarksException("Controller was unable to write bookmarks to current job", ex);
            }
        }

        /// <summary>
        /// Replaces the list on both views with one freshly read instance. The hash is taken after
        /// the assignment, so the baseline matches the list exactly as read. FileChangesMade is
        /// cleared to match.
        /// </summary>
        public void ReadBookmarks()
        {
            try
            {
                propertiesView.Bookmarks = BookmarksIO.Read(currentJob);
                editAddView.Bookmarks = propertiesView.Bookmarks;
                _InitialHashSignature = propertiesView.Bookmarks.GetHashCode();
                propertiesView.Bookmarks.FileChangesMade = false;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.ReadBookmarks() " + ex.Message);
                throw new BookmarksException("Controller was unable to read bookmarks from current job", ex);
            }
        }

        /// <summary>
        /// Adds a new bookmark or replaces an existing one, matched by Id. BookmarkChecks runs
        /// before any change, so a rejected bookmark leaves the list as it was. Either path then
        /// selects the affected index, which may seek the audio through SelectBookmark.
        /// </summary>
        public void UpdateBookmark(IJobBookmark bookmarkModel)
        {
            bool Edit = false;
            if (bookmarkModel == null)
            {
                Logger.Warning("UpdateBookmark(IJobBookmark bookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }
            try
            {
                // Matching is by Id, not by reference. Two stored bookmarks with the same Id make
                // SingleOrDefault throw, and the general catch below reports that error.
                var BookmarkExists = propertiesView.Bookmarks.Where(s => s.Id.Equals(bookmarkModel.Id)).SingleOrDefault();
                BookmarkChecks(bookmarkModel);
                if (BookmarkExists != null)
                {
                    // In an edit, the caller's object replaces the stored one at the same index.
                    // IndexOf is applied to the old reference before the replacement, so it finds
                    // the slot being replaced.
                    int existingIndex = propertiesView.Bookmarks.IndexOf(BookmarkExists);
                    propertiesView.Bookmarks[existingIndex] = bookmarkModel;
                    SelectBookmark(existingIndex);
                }
                else
                {
                    // A new bookmark is stored as a field-by-field copy under a freshly issued Id.
                    // The caller's object and Id are not kept, so later changes to that object do
                    // not reach the list.
                    propertiesView.Bookmarks.AddBookmark(new JobBookmark(propertiesView.Bookmarks.NextBookmarkId)
                    {
                        PlayState = bookmarkModel.PlayState,
                        AttachedFiles = bookmarkModel.AttachedFiles,
                        Text = bookmarkModel.Text,
                        PositionSecs = bookmarkModel.PositionSecs,
                        PositionMilliseconds = bookmarkModel.PositionMilliseconds,
                        VoiceNote = bookmarkModel.VoiceNote
                    });
                    // Selects the last index in the list, which AddBookmark has just grown by one.
                    SelectBookmark(propertiesView.Bookmarks.Count - 1);
                    // The integration event is fired for adds only, not for edits.
                    currentJob.MainForm.FireIntegrationEvent(eTypistEvents.tActionBookmarkAdd, string.Empty);
                }
                propertiesView.RefreshBookmarkBindings();
            }
            catch (BookmarkOutSideOfAudioException ex)
            {
                try
                {
                    Logger.Info(ex.Message);
                    if (bookmarkModel.PositionSecs < 0)
                    {
                        Logger.Info("Adjusting bookmark to vox byte position 0, beginning of vox file");
                        bookmarkModel.PositionSecs = 0;
                        UpdateBookmark(bookmarkModel);
                    }
                    if (bookmarkModel.PositionSecs > currentJob.JobLength)
                    {
                        Logger.Info(string.Format("Adjusting bookmark to seconds position {0}, end of vox file", currentJob.JobLength));
                        bookmarkModel.PositionSecs = currentJob.JobLength;
                        UpdateBookmark(bookmarkModel);
                    }

                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
            }
            catch (MaximumAllowedBookmarksExceededException ex)
            {
                Logger.Info(string.Format("Maximum Allowed bookmarks reached, Unable to added more than {0} bookmarks", Utility.GetSafeString(MAXIMUM_NUMBER_OF_BOOKMARKS_PER_FILE)));
                throw ex;
            }
            catch (BookmarksException ex)
            {
                if (Edit)
                {
                    NotifyError(DrabeTia.Client.Resources.LangStrings.ErrorEditingBookmark);
                }
                else
                {
                    NotifyError(DrabeTia.Client.Resources.LangStrings.ErrorAddingBookmark);
                }
                Logger.Error("Bookmark Error in BookmarkController.UpdateBookmark(IBookmarkModel) " + ex.Message);
                throw new BookmarksException("Controller was unable to update bookmark", ex);
            }
            catch (Exception ex)
            {
                if (Edit)
                {
                    NotifyError(DrabeTia.Client.Resources.LangStrings.ErrorEditingBookmark);
                }
                else
                {
                    NotifyError(DrabeTia.Client.Resources.LangStrings.ErrorAddingBookmark);
                }
                Logger.Error("Unknown Error in BookmarkController.UpdateBookmark(IBookmarkModel) " + ex.Message);
                throw new Exception("Controller was unable to update bookmark", ex);
            }
        }

        /// <summary>
        /// Removes the given bookmark and then moves the selection to the nearest remaining one.
        /// With nothing selected, it first tries to select the closest bookmark. Because
        /// GetClosestBookmark returns a placeholder only for an empty list, this early return
        /// happens only when there is nothing to delete.
        /// </summary>
        public void DeleteBookmark(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                Logger.Warning("DeleteBookmark(IJobBookmark BookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }
            try
            {
                // Playback is stopped before removal only when this bookmark's index equals
                // CurrentPlaying. CurrentPlaying holds an index elsewhere in this class.
                if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK && propertiesView.Bookmarks.CurrentPlaying == propertiesView.Bookmarks.IndexOf(bookmarkModel))
                {
                    PlayBookmarkStop();
                }
                if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                {
                    SelectClosestBookmark();
                    if (propertiesView.Bookmarks.CurrentSelected == NO_BOOKMARK)
                    {
                        return;
                    }
                }
                // The selection is cleared before Remove, so it never points past the end of the
                // shorter list. The following SelectClosestBookmark then sees a changed index and
                // publishes it. If the list is now empty, the selection stays at -1.
                propertiesView.Bookmarks.CurrentSelected = NO_BOOKMARK;
                propertiesView.Bookmarks.Remove(bookmarkModel);
                SelectClosestBookmark(false);
                propertiesView.RefreshBookmarkBindings();
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.tActionBookmarkDelete, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.DeleteBookmark(IBookmarkModel) " + ex.Message);
                throw new BookmarksException(DrabeTia.Client.Resources.LangStrings.ErrorDeletingBookmark, ex);
            }
        }

        /// <summary>
        /// Playback is stopped by calling the job's stop command directly, and no
        /// CurrentPlayingBookmarkHasChanged event is published here. Both indexes are reset after
        /// Clear, since no index is valid in an empty list.
        /// </summary>
        public void DeleteAllBookmarks()
        {
            try
            {
                if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                {
                    currentJob.AudioMethods(audioFunction.tStop);
                }
                propertiesView.Bookmarks.Clear();
                propertiesView.Bookmarks.CurrentPlaying = NO_BOOKMARK;
                propertiesView.Bookmarks.CurrentSelected = NO_BOOKMARK;
                propertiesView.RefreshBookmarkBindings();
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.tActionBookmarkDeleteAll, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.DeleteAllBookmarks() " + ex.Message);
                throw new BookmarksException(DrabeTia.Client.Resources.LangStrings.ErrorDeletingBookmark, ex);
            }
        }

        /// <summary>
        /// Picks a bookmark through GetClosestBookmark and makes it the selection. Unlike
        /// SelectBookmark, it does not seek the audio. A placeholder (empty list) or null result
        /// leaves everything unchanged.
        /// </summary>
        public void SelectClosestBookmark(bool audioPositionChanging = false)
        {
            try
            {
                IJobBookmark ClosestPreviousBookmark = GetClosestBookmark(audioPositionChanging);
                if (ClosestPreviousBookmark == null || ClosestPreviousBookmark.Id == NO_BOOKMARK)
                {
                    return;
                }
                // The index is found again by Id. A bookmark that is missing, or duplicated, makes
                // Single throw, and the catch below wraps that error.
                var Item = propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(ClosestPreviousBookmark.Id)).Single();
                int ClosestBookmarkIndex = Item.Index;

                // The change event is published only when the index really changes, so repeated
                // position updates near one bookmark do not flood subscribers.
                if (propertiesView.Bookmarks.CurrentSelected != ClosestBookmarkIndex)
                {
                    propertiesView.Bookmarks.CurrentSelected = ClosestBookmarkIndex;
                    SelectedBookmarkHasChangedEvent selectedBookmarkChanged = eventAggregator.GetEvent<SelectedBookmarkHasChangedEvent>();

                    if (selectedBookmarkChanged == null)
                    {
                        throw new BookmarksException("Could not get SelectedBookmarkChanged from the aggregator");
                    }
                    selectedBookmarkChanged.Publish(new SelectedBookmarkHasChangedEventArgs(ClosestBookmarkIndex));
                }
                // While audio is playing, only the play markers move to follow the position: the
                // old bookmark is marked Stop and the new one Play. No audio command is issued
                // here.
                if (propertiesView.Bookmarks.CurrentPlaying != ClosestBookmarkIndex && currentJob.AudioState == AudioStates.playing)
                {
                    if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                    {
                        propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentPlaying].PlayState = PlayState.Stop;
                    }
                    propertiesView.Bookmarks.CurrentPlaying = ClosestBookmarkIndex;
                    propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentPlaying].PlayState = PlayState.Play;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.SelectClosestBookmark() " + ex.Message);
                throw new BookmarksException("Controller was unable to select the Closest Bookmark", ex);
            }
        }

        /// <summary>
        /// Sets the selection and, when it changes, publishes the change and seeks to the bookmark.
        /// GotoBookmark calls back into this method with the same index. By then CurrentSelected
        /// already equals index, so the inner call skips this block and the recursion ends. An
        /// index of -1 clears the selection and publishes -1 without seeking.
        /// </summary>
        public void SelectBookmark(int index)
        {
            try
            {
                if (propertiesView.Bookmarks.CurrentSelected != index)
                {
                    propertiesView.Bookmarks.CurrentSelected = index;
                    SelectedBookmarkHasChangedEvent selectedBookmarkChanged = eventAggregator.GetEvent<SelectedBookmarkHasChangedEvent>();
                    if (selectedBookmarkChanged == null)
                    {
                        throw new BookmarksException("Could not get SelectedBookmarkChanged from the aggregator");
                    }
                    selectedBookmarkChanged.Publish(new SelectedBookmarkHasChangedEventArgs(index));
                    if (propertiesView.Bookmarks.CurrentSelected != NO_BOOKMARK)
                    {
                        GotoBookmark(propertiesView.Bookmarks[index]);
                    }
                }
                // If some bookmark is playing and another is selected, playback moves to the
                // selected one. A NO_BOOKMARK index leaves playback as it is.
                if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK && index != NO_BOOKMARK && propertiesView.Bookmarks.CurrentPlaying != index)
                {
                    // PlayBookmarkStart stops the current bookmark before starting this one.
                    PlayBookmarkStart(propertiesView.Bookmarks[index]);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.SelectBookmark(int) " + ex.Message);
                throw new BookmarksException("Controller was unable to select bookmark", ex);
            }
        }

        /// <summary>
        /// Does nothing unless the audio handler is initialised. It stops any bookmark that is
        /// playing, sets the start position from PositionSecs, starts audio, and then records and
        /// publishes the new playing index.
        /// </summary>
        public void PlayBookmarkStart(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                Logger.Warning("PlayBookmarkStart(IJobBookmark BookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }
            try
            {
                if (this.currentJob.audioMethodHandler.IsInitialised())
                {
                    if (propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                    {
                        PlayBookmarkStop();
                    }
                    // Clamps the start into the audio, in milliseconds. For example, with
                    // JobLength 120, PositionSecs 75 gives 75000, 130 gives 120000, and -3 gives
                    // 0. The 1000L factor makes the multiplication 64-bit before the cast to int.
                    if (bookmarkModel.PositionSecs < 0 )
                    {
                        currentJob.PlayVoxPosition = 0;
                    }
                    else if ((int)bookmarkModel.PositionSecs > currentJob.JobLength)
                    {
                        currentJob.PlayVoxPosition = currentJob.JobLength * 1000;
                    }
                    else
                    {
                        currentJob.PlayVoxPosition = (int)(bookmarkModel.PositionSecs * 1000L);
                    }

                    currentJob.AudioMethods(audioFunction.tPlaySetStop);
                    // The bookmark must already be in the list. A model that is not in it makes
                    // Single throw, after audio has already started, and the error is wrapped.
                    var Item = propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(bookmarkModel.Id)).Single();
                    int BookmarkIndex = Item.Index;

                    // The model state and CurrentPlaying are updated before the event is
                    // published, so subscribers read the new index.
                    propertiesView.Bookmarks[BookmarkIndex].PlayState = PlayState.Play;
                    propertiesView.Bookmarks.CurrentPlaying = BookmarkIndex;
                    CurrentPlayingBookmarkHasChangedEvent currentPlayingBookmarkChanged = eventAggregator.GetEvent<CurrentPlayingBookmarkHasChangedEvent>();
                    if (currentPlayingBookmarkChanged == null)
                    {
                        throw new BookmarksException("Could not get currentPlayingBookmarkChangedEvent from the aggregator");
                    }
                    currentPlayingBookmarkChanged.Publish(new CurrentPlayingBookmarkHasChangedEventArgs(propertiesView.Bookmarks.CurrentPlaying));
                    propertiesView.RefreshBookmarkBindings();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.PlayBookmarkStart(IBookmarkModel) " + ex.Message);
                throw new BookmarksException("Controller was unable to start playing bookmark", ex);
            }
        }

        /// <summary>
        /// A no-op unless audio is initialised and a bookmark is marked as playing. The model is
        /// cleared before the stop command and the event, so the event carries -1.
        /// </summary>
        public void PlayBookmarkStop()
        {
            try
            {
                if (this.currentJob.audioMethodHandler.IsInitialised() && propertiesView.Bookmarks.CurrentPlaying != NO_BOOKMARK)
                {
                    propertiesView.Bookmarks[propertiesView.Bookmarks.CurrentPlaying].PlayState = PlayState.Stop;
                    propertiesView.Bookmarks.CurrentPlaying = NO_BOOKMARK;
                    currentJob.AudioMethods(audioFunction.tStop);
                    CurrentPlayingBookmarkHasChangedEvent currentPlayingBookmarkChanged = eventAggregator.GetEvent<CurrentPlayingBookmarkHasChangedEvent>();
                    if (currentPlayingBookmarkChanged == null)
                    {
                        throw new BookmarksException("Could not get currentPlayingBookmarkChangedEvent from the aggregator");
                    }
                    currentPlayingBookmarkChanged.Publish(new CurrentPlayingBookmarkHasChangedEventArgs(propertiesView.Bookmarks.CurrentPlaying));
                    propertiesView.RefreshBookmarkBindings();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.PlayBookmarkStop() " + ex.Message);
                throw new BookmarksException("Controller was unable to stop playing bookmark", ex);
            }
        }

        /// <summary>
        /// Seeks by PositionMilliseconds, then selects the bookmark's index. A placeholder with Id
        /// -1 from the navigation methods seeks but selects no index, which clears the selection.
        /// Nothing happens while audio is not initialised.
        /// </summary>
        public void GotoBookmark(IJobBookmark BookmarkModel)
        {
            try
            {
                if (BookmarkModel == null)
                {
                    return;
                }
                if (this.currentJob.audioMethodHandler.IsInitialised())
                {
                    currentJob.PlayVoxPosition = (int)BookmarkModel.PositionMilliseconds;
                    int index;
                    if (BookmarkModel.Id != NO_BOOKMARK)
                    {
                        // The index is found by Id, because the bookmark passed in may be a copy,
                        // not the stored reference.
                        var Item = propertiesView.Bookmarks.Select((value, Index) => new { value, Index }).Where(s => s.value.Id.Equals(BookmarkModel.Id)).Single();
                        index = Item.Index;
                    }
                    else
                    {
                        index = NO_BOOKMARK;
                    }
                    SelectBookmark(index);
                    propertiesView.RefreshBookmarkBindings();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.GotoBookmark(IBookmarkModel) " + ex.Message);
                throw new BookmarksException("Controller was unable to Goto Bookmark", ex);
            }
        }

        /// <summary>
        /// When no later bookmark exists and the end placeholder is disabled, GotoBookmark gets
        /// null and does nothing. The integration event still fires.
        /// </summary>
        public void GotoNextBookmark()
        {
            try
            {
                IJobBookmark _NextBookmark = GetClosestNextBookmark();
                GotoBookmark(_NextBookmark);
                currentJob.MainForm.FireIntegrationEvent(eTypistEvents.tActionBookmarkNext, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.GotoNextBookmark() " + ex.Message);
                throw new BookmarksException("Controller was unable to Goto Next Bookmark", ex);
            }
        }

        public void GotoPreviousBookmark()
        {
            try
            {
                IJobBookmark prevBookmark = GetClosestPreviousBookmark();
                GotoBookmark(prevBookmark);
                this.currentJob.MainForm.FireIntegrationEvent(eTypistEvents.tActionBookmarkPrevious, string.Empty);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarkController.GotoPreviousBookmark() " + ex.Message);
                throw new BookmarksException("Controller was unable to Goto Previous Bookmark", ex);
            }
        }

        /// <summary>
        /// Returns the bookmark whose millisecond position is nearest the audio position, using a
        /// linear scan. With &lt;=, a tie goes to the later bookmark in the list: at 50000 ms,
        /// bookmarks at 40000 and 60000 ms are both 10000 away, and 60000 wins. An empty list gives
        /// a placeholder with Id -1.
        /// </summary>
        public IJobBookmark GetClosestBookmark(bool audioPositionChanging)
        {
            IJobBookmark ClosestBookmark = new JobBookmark(NO_BOOKMARK) { PositionSecs = 0 };
            if (propertiesView.Bookmarks.Count == 0)
            {
                return ClosestBookmark;
            }
            ClosestBookmark = propertiesView.Bookmarks[0];
            int CurSelBookmark = propertiesView.Bookmarks.CurrentSelected;
            int CurPos = currentJob.audioMethodHandler.Position;

            foreach (IJobBookmark Bookmark in propertiesView.Bookmarks)
            {
                if (Math.Abs(CurPos - Bookmark.PositionMilliseconds) <= Math.Abs(CurPos - ClosestBookmark.PositionMilliseconds))
                {
                    ClosestBookmark = Bookmark;
                }
            }
            // During position changes, the nearest bookmark counts only when it is within 2000 ms.
            // Otherwise the current selection is kept, or index 0 when there is none. For example,
            // at 91500 ms a bookmark at 90000 ms is returned, but at 95000 ms it is not.
            if(audioPositionChanging)
            {
                if (Math.Abs(CurPos - ClosestBookmark.PositionMilliseconds) <= 2000L)
                {
                    return ClosestBookmark;
                }
                if (CurSelBookmark != NO_BOOKMARK)
                {
                    return propertiesView.Bookmarks[CurSelBookmark];
                }
                else
                {
                    return propertiesView.Bookmarks[0];
                }
            }
            if (CurSelBookmark != NO_BOOKMARK && propertiesView.Bookmarks[CurSelBookmark].PositionMilliseconds == ClosestBookmark.PositionMilliseconds)
            { //this is to ensure that when doing a previous/Next Bookmark, if only one bookmark at a position, the cursor wont get stuck there.
                return propertiesView.Bookmarks[CurSelBookmark];
            }
            return ClosestBookmark;
        }

        /// <summary>
        /// Returns the latest bookmark strictly before the audio position, comparing whole seconds
        /// rounded by GetSecondsFromMilliseconds. For example, at 65400 ms (65 s), a bookmark at
        /// 64600 ms also rounds to 65 and is skipped, so one at 30000 ms wins. Ties go to the later
        /// bookmark in the list. With nothing earlier, it returns the start placeholder or null.
        /// </summary>
        public IJobBookmark GetClosestPreviousBookmark()
        {
            // initialise previous Bookmark here, with 0 seconds on the cursor.
            IJobBookmark PreviousBookmark = new JobBookmark(NO_BOOKMARK) { PositionSecs = 0 };
            if (propertiesView.Bookmarks.Count == 0)
            {
                if (EnableGotoStartOnPreviousBookmark)
                {
                    return PreviousBookmark;
                }
                else
                {
                    return null;
                }
            }
            int CurrentPosition = GetSecondsFromMilliseconds(currentJob.audioMethodHandler.Position);
            foreach (IJobBookmark Bookmark in propertiesView.Bookmarks)
            {
                int BookmarkPositionSecs = GetSecondsFromMilliseconds(Bookmark.PositionMilliseconds);
                if (BookmarkPositionSecs < CurrentPosition && BookmarkPositionSecs >= PreviousBookmark.PositionSecs)
                {
                    PreviousBookmark = Bookmark; // set previous to Bookmark before our current position
                }
            }
            if (!EnableGotoStartOnPreviousBookmark && PreviousBookmark.Id == NO_BOOKMARK)
            {
                return null;
            }
            return PreviousBookmark;
        }
        /// <summary>
        /// Rounds using decimal Math.Round, whose default midpoint rule rounds to the nearest even
        /// number: 2500 ms gives 2 and 3500 ms gives 4.
        /// </summary>
        private static int GetSecondsFromMilliseconds(long milliseconds)
        {
            return (int)Math.Round(milliseconds / 1000m);
        }

        /// <summary>
        /// Returns the earliest bookmark strictly after the audio position. The position is
        /// truncated to seconds here, not rounded, and compared with each bookmark's stored
        /// PositionSecs. For example, at 83999 ms (83 s), bookmarks at 84 and 90 s give 84.
        /// Starting the search from JobLength excludes bookmarks past the end of the job.
        /// </summary>
        public IJobBookmark GetClosestNextBookmark()
        {
            IJobBookmark NextBookmark = new JobBookmark(NO_BOOKMARK) { PositionSecs = currentJob.JobLength };
            if (propertiesView.Bookmarks.Count == 0)
            {
                if (EnableGotoEndOnNextBookmark)
                {
                    return NextBookmark;
                }
                else
                {
                    return null;
                }
            }
            int CurrentPosition = currentJob.audioMethodHandler.Position / 1000;
            foreach (IJobBookmark Bookmark in propertiesView.Bookmarks)
            {
                if (Bookmark.PositionSecs > CurrentPosition && Bookmark.PositionSecs <= NextBookmark.PositionSecs)
                {
                    NextBookmark = Bookmark;
                }
            }
            if (!EnableGotoEndOnNextBookmark && NextBookmark.Id == NO_BOOKMARK)
            {
                return null;
            }
            return NextBookmark;
        }

        /// <summary>
        /// Validates the model, then opens the dialog on it. A bookmark whose Id is already in the
        /// list skips the limit and duplicate checks, so editing goes straight to the dialog.
        /// </summary>
        public void ShowEditAdd(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                Logger.Warning("ShowEditAdd(IJobBookmark bookmarkModel) was passed a null bookmark, request will be ignored  ");
                return;
            }
            try
            {
                BookmarkChecks(bookmarkModel);
                ShowAddNewBookmark(bookmarkModel);
            }
            catch (BookmarksAlreadyAtPositionException ex)
            {
                try
                {
                    Logger.Info(ex.Message);
                    ShowEditExistingBookmark(bookmarkModel.PositionSecs);
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
            }
            catch (BookmarkOutSideOfAudioException ex)
            {
                try
                {
                    Logger.Info(ex.Message);
                    if (bookmarkModel.PositionSecs < 0)
                    {
                        Logger.Info("Adjusting bookmark to vox byte position 0, beginning of vox file");
                        bookmarkModel.PositionSecs = 0;
                        ShowAddNewBookmark(bookmarkModel);
                    }
                    if (bookmarkModel.PositionSecs > currentJob.JobLength)
                    {
                        Logger.Info(string.Format("Adjusting bookmark to vox byte position {0}, end of vox file", currentJob.JobLength));
                        bookmarkModel.PositionSecs = currentJob.JobLength;
                        ShowAddNewBookmark(bookmarkModel);
                    }

                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
            }
            catch (MaximumAllowedBookmarksExceededException ex)
            {
                Logger.Info(string.Format("Maximum Allowed bookmarks reached, Unable to added more than {0} bookmarks", Utility.GetSafeString(MAXIMUM_NUMBER_OF_BOOKMARKS_PER_FILE)));
                throw ex;
            }
            catch (BookmarksException ex)
            {
                Logger.Error("Bookmark Error in BookmarkController.ShowEditAdd(IBookmarkModel)) " + ex.Message);
                throw new BookmarksException("Controller was unable to ShowEditAdd Dialog", ex);
            }
            catch (Exception ex)
            {
                Logger.Error("Unknown Error in BookmarkController.ShowEditAdd(IBookmarkModel)) " + ex.Message);
                throw new BookmarksException("Controller was unable to ShowEditAdd Dialog", ex);
            }
        }

        /// <summary>
        /// Finds the stored bookmark whose PositionSecs equals the given second. No match shows
        /// nothing, and more than one match makes SingleOrDefault throw.
        /// </summary>
        private void ShowEditExistingBookmark(long positionSecs)
        {
            IJobBookmark bookmarkAtPosition = propertiesView.Bookmarks.Where(b => b.PositionSecs == positionSecs).SingleOrDefault();
            if (bookmarkAtPosition != null)
            {
                Logger.Info("Attempting to edit pre-existing bookmark");
                editAddView.Initialize(bookmarkAtPosition);
                editAddView.ShowAddEditDialog();
            }
        }

        /// <summary>
        /// Initialize must come before ShowAddEditDialog so the dialog opens on this model.
        /// </summary>
        private void ShowAddNewBookmark(IJobBookmark bookmarkModel)
        {
            editAddView.Initialize(bookmarkModel);
            editAddView.ShowAddEditDialog();
        }
        #endregion Public Methods

        /// <summary>
        /// Checks run in a fixed order: null model, missing list, no audio (zero length or a manual
        /// job), then a position range of 0 to JobLength inclusive. For new Ids only, it then
        /// checks the count limit and a duplicate second. For example, with 50 stored bookmarks, 50
        /// &lt;= 50 rejects a 51st. Callers catch the specific exception types to clamp or
        /// redirect.
        /// </summary>
        private void BookmarkChecks(IJobBookmark bookmarkModel)
        {
            if (bookmarkModel == null)
            {
                throw new BookmarkModeNullException("Passed parameter Bookmark model found to be null");
            }
            if (propertiesView == null || propertiesView.Bookmarks == null)
            {
                throw new BookmarkModeNullException("Controllers Bookmarks model found to be null");
            }
            if (currentJob.JobLength == 0 || currentJob.isManualJob)
            {
                throw new NoAudioToAddBookmarkException("Can not add bookmark to length is 0 vox file");
            }
            if (bookmarkModel.PositionSecs < 0 || bookmarkModel.PositionSecs > currentJob.JobLength)
            {
                throw new BookmarkOutSideOfAudioException(string.Format("Can not add bookmark at {0} vox bytes, as it is out side of Vox file with length {1}", bookmarkModel.PositionSecs, currentJob.JobLength));
            }
            bool Edit = propertiesView.Bookmarks.Any(s => s.Id.Equals(bookmarkModel.Id));
            if (!Edit)
            {
                if (MAXIMUM_NUMBER_OF_BOOKMARKS_PER_FILE <= propertiesView.Bookmarks.Count)
                {
                    throw new MaximumAllowedBookmarksExceededException(DrabeTia.Client.Resources.LangStrings.MaximumNumberOfBookmarksReachedFormat(MAXIMUM_NUMBER_OF_BOOKMARKS_PER_FILE));
                }
                var BookmarkAtPosition = propertiesView.Bookmarks.Where(b => b.PositionSecs == bookmarkModel.PositionSecs).SingleOrDefault();
                if (BookmarkAtPosition != null)
                {
                    throw new BookmarksAlreadyAtPositionException("Bookmark already exists at position " + bookmarkModel.PositionSecs);
                }
            }
        }

        /// <summary>
        /// Shows a modal message box, which blocks the calling thread until the user dismisses it.
        /// UpdateBookmark calls it before rethrowing.
        /// </summary>
        public void NotifyError(string message)
        {
            //Display some sort of notification to the user'
            System.Windows.Forms.MessageBox.Show(message, DrabeTia.Client.Resources.LangStrings.Notification, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
    }
}
