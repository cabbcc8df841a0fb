/*
 * Connects a properties side panel view and a bookmark edit dialog view to Prism events published
 * through an event aggregator. The constructor stores the views and aggregator, builds a
 * BookmarksController that shares the same job, views and aggregator, and hides the bookmarks
 * area. No handlers run until Initialize is called, which subscribes to eight events. The
 * initialize and uninitialize handlers clear both views' bookmark lists, start or stop the
 * bookmarks controller, and show or hide the bookmarks area. The other handlers pass show, hide,
 * save, playback start/stop and binding refresh requests straight to the properties view.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Drabetia.Client.Bookmarks.Controllers;
using Drabetia.Client.Bookmarks.views;
using DrabeTia.Client.Playbar.Properties.Views;
using DrabeTia.Client.ControllerIndependent;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Playbar.Properties
{
    /// <summary>
    /// Controller for the Properties sidenav area 
    /// </summary>
    internal class PropertiesController : IPropertiesController
    {
        /// <summary>
        /// Each event field is assigned before its Subscribe call, so a non-null field makes a
        /// later InitializeEvents pass skip that event and not subscribe it a second time.
        /// </summary>
        private ShowPropertiesEvent showEvent;
        private HidePropertiesEvent hideEvent;
        private SavePropertiesEvent saveEvent;
        private PlayVoxStartEvent playVoxStart;
        private PlayVoxStopEvent playVoxStop;
        private RefreshPropertiesBindingsEvent refreshPropertiesBindings;
        private InitializePropertiesEvent initializeEvent;
        private UninitializePropertiesEvent uninitializeEvent;

        /// <summary>
        /// If this is null when InitializeEvents runs, it is replaced with a new EventAggregator;
        /// the BookmarksController keeps the reference that was passed to the constructor.
        /// </summary>
        private IEventAggregator eventAggregator;

        private IPropertiesView propertiesView;

        //Bookmarks
        private IBookmarkEditDiagueBoxView bookmarkEditAddView;

        /// <summary>
        /// Created once in the constructor, then started and stopped by OnInitializeProperties and
        /// OnUninitializeProperties.
        /// </summary>
        private BookmarksController bookmarksController;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="currentJob"></param>
        /// <param name="propertiesView"></param>
        /// <param name="bookmarkEditAddView"></param>
        public PropertiesController(IEventAggregator eventAggregator, TypistCurrentJob currentJob, IPropertiesView propertiesView, IBookmarkEditDiagueBoxView bookmarkEditAddView)
        {
            this.eventAggregator = eventAggregator;
            this.propertiesView = propertiesView;
            this.bookmarkEditAddView = bookmarkEditAddView;

            // The BookmarksController receives the same view instances, so its changes show up in
            // the panel this controller manages.
            bookmarksController = new BookmarksController(currentJob, propertiesView, bookmarkEditAddView, eventAggregator);
            // The bookmarks area stays hidden until an InitializePropertiesEvent reaches
            // OnInitializeProperties.
            propertiesView.BookmarksViewVisible = false;

        }

        /// <summary>
        /// The finalizer only writes a debug line with the object's hash code; it releases nothing
        /// and does not unsubscribe from any event.
        /// </summary>
        ~PropertiesController()
        {
            Logger.Debug("PropertiesView" + this.GetHashCode() + " has been disposed");
        }

        #region Prism event Initialization

        /// <summary>
        /// Each of the eight subscriptions has its own try block, so one failure is logged and the
        /// remaining events are still subscribed. Failures only set a flag, and one warning is
        /// logged at the end instead of an exception reaching Initialize's caller.
        /// </summary>
        private void InitializeEvents()
        {
            // This flag is set by any failing block and is read only for the final warning.
            bool initializationFailure = false;

            if (eventAggregator == null)
            {
                eventAggregator = new EventAggregator();

            }//if

            try //1
            {
                if (showEvent == null)
                {
                    showEvent = eventAggregator.GetEvent<ShowPropertiesEvent>();
                    // A null result from GetEvent is thrown as an exception so the catch block
                    // below logs it the same way as a Subscribe failure.
                    if (showEvent == null)
                    {
                        throw new PropertiesException("Could not get ShowPropertiesEvent from the aggregator");
                    }
                    // Subscribing with default options means the handler runs on whichever thread
                    // publishes the event.
                    showEvent.Subscribe(OnShowProperties);
                }//if
            }//try 1
            catch (Exception err)
            {
                Logger.Error("PropertiesController.InitializeEvents() Was unable to Subscribe to ShowPropertiesEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////


            try //2
            {
                if (hideEvent == null)
                {
                    hideEvent = eventAggregator.GetEvent<HidePropertiesEvent>();
                    if (hideEvent == null)
                    {
                        throw new PropertiesException("Could not get hideEvent from the aggregator");
                    }
                    hideEvent.Subscribe(OnHideProperties);
                }//if
            }//try 2
            catch (Exception err)
            {
                Logger.Error("PropertiesController.InitializeEvents() Was unable to Subscribe to hideEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////

            try //3
            {
                if (saveEvent == null)
                {
                    saveEvent = eventAggregator.GetEvent<SavePropertiesEvent>();
                    if (saveEvent == null)
                    {
                        throw new PropertiesException("Could not get saveEvent from the aggregator");
                    }
                    saveEvent.Subscribe(OnSaveProperties);
                }//if
            }//try 3
            catch (Exception err)
            {
                Logger.Error("PropertiesController.InitializeEvents() Was unable to Subscribe to saveEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////

            try //4
            {
                // The playback events are also published by other code, so this controller is one
                // of several subscribers that react when job audio starts or stops.
                if (playVoxStart == null)
                {
                    playVoxStart = this.eventAggregator.GetEvent<PlayVoxStartEvent>();
                    if (playVoxStart == null)
                    {
                        // This uses a different exception type than the properties events, but the
                        // catch block takes any Exception, so the result is the same: a log entry
                        // and the failure flag set.
                        throw new ContollerIndependentException("Could not get PlayVoxStartEvent from Event aggregator");
                    }
                    playVoxStart.Subscribe(OnPlayVoxStart);
                }//if
            }//try 4
            catch (Exception err)
            {
                Logger.Error("Was unable to Subscribe to PlayVoxStartEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////

            try //5
            {
                if (playVoxStop == null)
                {
                    playVoxStop = this.eventAggregator.GetEvent<PlayVoxStopEvent>();
                    if (playVoxStop == null)
                    {
                        throw new ContollerIndependentException("Could not get PlayVoxStopEvent from Event aggregator");
                    }
                    playVoxStop.Subscribe(OnPlayVoxStop);
                }//if
            }//try 5
            catch (Exception err)
            {
                Logger.Error("Was unable to Subscribe to PlayVoxStopEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////

            try //6
            {
                if (refreshPropertiesBindings == null)
                {
                    refreshPropertiesBindings = eventAggregator.GetEvent<RefreshPropertiesBindingsEvent>();
                    if (refreshPropertiesBindings == null)
                    {
                        throw new PropertiesException("Could not get RefreshPropertiesBindingsEvent from the aggregator");
                    }
                    refreshPropertiesBindings.Subscribe(OnRefreshPropertiesBindings);
                }//if
            }//try 6
            catch (Exception err)
            {
                Logger.Error("PropertiesController.InitializeEvents() Was unable to Subscribe to RefreshPropertiesBindingsEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////

            try //7
            {
                // InitializePropertiesEvent and UninitializePropertiesEvent switch the bookmarks
                // feature on and off for the current job.
                if (initializeEvent == null)
                {
                    initializeEvent = eventAggregator.GetEvent<InitializePropertiesEvent>();
                    if (initializeEvent == null)
                    {
                        throw new PropertiesException("Could not get initializeEvent from the aggregator");
                    }
                    initializeEvent.Subscribe(OnInitializeProperties);
                }//if
            }//try 7
            catch (Exception err)
            {
                Logger.Error("PropertiesController.InitializeEvents() Was unable to Subscribe to initializeEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////

            try //8
            {
                if (uninitializeEvent == null)
                {
                    uninitializeEvent = eventAggregator.GetEvent<UninitializePropertiesEvent>();
                    if (uninitializeEvent == null)
                    {
                        throw new PropertiesException("Could not get UninitializeEvent from the aggregator");
                    }
                    uninitializeEvent.Subscribe(OnUninitializeProperties);
                }//if
            }//try 8
            catch (Exception err)
            {
                Logger.Error("PropertiesController.InitializeEvents() Was unable to Subscribe to initializeEvent", err);
                initializationFailure = true;
            }//catch
            /////////////////////////////////////////////////////////////////


            if (initializationFailure)
            {
                // Reaching this point means at least one event has no handler, but the controller
                // is still usable for the events that did subscribe.
                Logger.Warning("One or more Properties Controller events could not be Subscribed to, Properties controller may have reduced functionality ");
            }//if
        }//InitializeEvents

        #endregion

        /// <summary>
        /// Initialize event handers
        /// </summary>
        public void Initialize()
        {
            // Callers must call this after construction; until then the controller reacts to no
            // events. Calling it again only subscribes events whose fields are still null.
            InitializeEvents();
        }//Initialize

        #region event Handlers
        ////////////////////////////////////////////////////////////////////////////

        #region Prism event methods

        internal void OnInitializeProperties(InitializePropertiesEventArgs initializePropertiesEventArgs)
        {
            // Both views' bookmark lists are cleared before BookmarksController.Initialize runs,
            // so the views start empty instead of holding entries from an earlier state.
            propertiesView.Bookmarks = null;
            bookmarkEditAddView.Bookmarks = null;
            bookmarksController.Initialize();
            // The bookmarks area is shown only after the bookmarks controller has been
            // initialized.
            propertiesView.BookmarksViewVisible = true;
        }//OnInitializeProperties

        internal void OnUninitializeProperties(UninitializePropertiesEventArgs uninitializePropertiesEventArgs)
        {
            // This mirrors OnInitializeProperties: the lists are cleared, the bookmarks controller
            // is stopped, and the area is hidden again.
            propertiesView.Bookmarks = null;
            bookmarkEditAddView.Bookmarks = null;
            bookmarksController.Uninitialize();
            propertiesView.BookmarksViewVisible = false;
        }//OnUninitializeProperties


        internal void OnShowProperties(ShowPropertiesEventArgs showPropertiesEventArgs)
        {
            // Both the current job and its PlaybarJob come from the event arguments; neither the
            // arguments nor their properties are checked for null here.
            propertiesView.ShowProperties(showPropertiesEventArgs.TypistCurrentJob, showPropertiesEventArgs.Playbar);
        }//OnShowProperties

        internal void OnHideProperties(HidePropertiesEventArgs hidePropertiesEventArgs)
        {
            propertiesView.HideProperties();
        }//OnHideProperties

        internal void OnSaveProperties(SavePropertiesEventArgs savePropertiesEventArgs)
        {
            propertiesView.SaveProperties();
        }//OnSaveProperties

        internal void OnPlayVoxStart(PlayVoxStartEventArgs playVoxStartEventArgs)
        {
            // The view is told that job audio has started playing, so it can update itself while
            // playback runs.
            propertiesView.JobAudioPlayingStarted();
        }//OnPlayVoxStart

        internal void OnPlayVoxStop(PlayVoxStopEventArgs playVoxStopEventArgs)
        {
            // This is the counterpart of OnPlayVoxStart, called when PlayVoxStopEvent is
            // published.
            propertiesView.JobAudioPlayingStopped();
        }//OnPlayVoxStop

        internal void OnRefreshPropertiesBindings(RefreshPropertiesBindingsArgs refreshPropertiesBindingsArgs)
        {
            // Published through RefreshPropertiesBindingsEvent so that other code can make the
            // view re-read its bound values without going through this controller.
            propertiesView.RefreshBindings();
        }//OnRefreshPropertiesBindings




        #endregion Prism event methods

        #endregion event Handlers

    }//PropertiesController
}//namespace
