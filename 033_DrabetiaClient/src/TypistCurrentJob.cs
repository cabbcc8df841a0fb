/*
 * Tracks the one job a typist has open. Assigning CurrentJobRow runs loadNewJob, which registers
 * the start with the server, copies the row into a private one-row table and into the
 * clsTypistCurrentJob property object, and resolves author, department and job type from
 * LookupData. It then opens the audio, extracts the job's zip attachments and opens either the SR
 * correction form or a document manager add-in. Playbar events route through playbarJob_Playbar to
 * EndJobUpdate, which saves changed properties, uploads changed files and reports typing time and
 * position. Three timers drive mid-job updates, winding and preview playback. LookupData must be
 * set before a job loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Bookmarks;
using DrabeTia.Client.Commands.Playbar;
using DrabeTia.Client.ControllerIndependent;
using DrabeTia.Client.Models;
using DrabeTia.Client.Modules.SpeechRecognition.Views;
using DrabeTia.Client.Playbar.Properties;
using DrabeTia.Client.Playbar.Properties.Views;
using DrabeTia.Client.Resources;
using Drabetia.Client.Services.Composition;
using DrabeTia.Client.Services.DocumentManagement;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.SRSynching;
using DrabeTia.Client.TemplateManager;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{

    public partial class TypistCurrentJob : IDisposable
    {
        /// <summary>
        /// Taken from formMain.MainEventAggregator in createPlaybar, and stays null if the
        /// PlaybarJob constructor throws first. CachedPosition, AudioMethods and EndJobUpdate
        /// publish bookmark and playback events through it.
        /// </summary>
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Created once by createPlaybar and registered in ApplicationCommands. The constructor
        /// calls createPlaybar, and showPlaybar calls it again while this is still null. Its
        /// Playbar event feeds playbarJob_Playbar.
        /// </summary>
        private PlaybarJob playbarJob;
        /// <summary>
        /// Its Bookmarks model is what associatedFileUpdated consults to decide whether the audio
        /// file must be uploaded.
        /// </summary>
        private PropertiesView propertiesView;
        private Drabetia.Client.Bookmarks.Views.BookmarkEditDiagueBoxView bookmarkEditView;
        /// <summary>
        /// Built in createPlaybar after both views. If either view constructor throws, the
        /// controller is not created and the failure is only logged.
        /// </summary>
        private PropertiesController propertiesController;

        /// <summary>
        /// Raised on load failure, on password refusal, on an external move or status change, for
        /// an invalidated job, and at the end of EndJobUpdate when fireEndJobEvent is true.
        /// </summary>
        public event JobCompletedEventHandler JobCompleted;


        /// <summary>
        /// Each On... raiser tests its delegate for null before invoking it with this as sender.
        /// Handlers run on whatever thread called the raiser. The winding timer calls
        /// OnAudioWindStopped from a System.Timers thread-pool thread.
        /// </summary>
        protected virtual void OnJobCompleted(JobCompletedEventArgs e)
        {
            if (JobCompleted != null)
                JobCompleted(this, e);
        }


        /// <summary>
        /// Raised when the playbar reports JobStarted and typingStatus has been set to Typing.
        /// </summary>
        public event JobStartedEventHandler JobStarted;


        protected virtual void OnJobStarted(JobStartedEventArgs e)
        {
            if (JobStarted != null)
                JobStarted(this, e);
        }


        /// <summary>
        /// Raised from the audio handler's position callbacks, but only once cachedLength is known
        /// (greater than zero).
        /// </summary>
        public event AudioPositionChangedEventHandler AudioPositionChanged;


        protected virtual void OnAudioPositionChanged(System.EventArgs e)
        {
            if (AudioPositionChanged != null)
                AudioPositionChanged(this, e);
        }


        /// <summary>
        /// Raised by AudioMethods PlayStart after playback has begun and the refresh timer is
        /// running.
        /// </summary>
        public event AudioPlayStartedEventHandler AudioPlayStarted;


        protected virtual void OnAudioPlayStarted(System.EventArgs e)
        {
            if (AudioPlayStarted != null)
                AudioPlayStarted(this, e);
        }


        /// <summary>
        /// Raised by AudioMethods PlayStop. AudioMethods also raises it when a job has no length or
        /// is manual, so there is nothing to play.
        /// </summary>
        public event AudioPlayStoppedEventHandler AudioPlayStopped;


        protected virtual void OnAudioPlayStopped(System.EventArgs e)
        {
            if (AudioPlayStopped != null)
                AudioPlayStopped(this, e);
        }

        /// <summary>
        /// Forward winds pass AudioWindEventArgs(true) and backward winds pass false.
        /// </summary>
        public event AudioWindStartedEventHandler AudioWindStarted;


        protected virtual void OnAudioWindStarted(System.EventArgs e)
        {
            if (AudioWindStarted != null)
                AudioWindStarted(this, e);
        }


        /// <summary>
        /// Raised when StopWinding ends a wind, and when StartWinding finds itself within 500 ms of
        /// an end and stops there instead.
        /// </summary>
        public event AudioWindStoppedEventHandler AudioWindStopped;


        protected virtual void OnAudioWindStopped(System.EventArgs e)
        {
            if (AudioWindStopped != null)
                AudioWindStopped(this, e);
        }

        public event SRPositionChangedEventHandler SRPositionChanged;


        protected virtual void OnSRPositionChanged(SRPositionChangedEventArgs e)
        {
            if (SRPositionChanged != null)
                SRPositionChanged(this, e);
        }

        internal event DragonPlayingNowPlayingEventHandler DragonPlayingNowPlaying;


        /// <summary>
        /// Unlike the other raisers, this one passes the start and length values straight to the
        /// handlers, with no sender or event args object.
        /// </summary>
        protected virtual void OnDragonPlayingNowPlaying(int start, int length)
        {
            if (DragonPlayingNowPlaying != null)
                DragonPlayingNowPlaying(start, length);
        }

        #region Private Fields

        /// <summary>
        /// Started with a 100 ms interval in AudioMethods PlayStart. Its handler does the
        /// once-a-minute MidJobUpdate. While it is enabled, AudioMethods stops playback before most
        /// non-playback functions.
        /// </summary>
        private System.Timers.Timer audioRefreshTimer;
        /// <summary>
        /// Server request object shared with the caller. Its CompleteTypingComplete and
        /// CompleteUploadFile callbacks are wired in the constructor.
        /// </summary>
        private Drabetia.Dictation.Client.Client2.clsWsiServerRequests clsServerRequests;
        /// <summary>
        /// Property bag mirroring the loaded job plus its author, department, job type and macro
        /// fields. isPropertyUpdateRequired copies differing values from it into currentJobRow, and
        /// propertiesUpdateFromCurrentJobRow copies values the other way.
        /// </summary>
        private Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob clsTypistCurrentJob;
        private TypistSettings clsTypistSettings;
        /// <summary>
        /// Created lazily by CreateAudioMethodHandler and disposed by DestroyWSVoxClass. JobLength,
        /// AudioMethods, winding and several properties dereference it directly, so they need it to
        /// exist.
        /// </summary>
        internal BaseAudioMethods audioMethodHandler;
        /// <summary>
        /// loadAuthorFields, loadDepartmentFields and loadJobTypeFields set the three lookup rows.
        /// A row is null when the job's id has no match in LookupData.
        /// </summary>
        private DataRow currentAuthorRow;
        private DataRow currentDepartmentRow;
        /// <summary>
        /// Row 0 of jobtableClone once a job is loaded, not the caller's row, so edits here do not
        /// reach the caller's table. Its RowState is the change test used for saving properties.
        /// </summary>
        private DataRow currentJobRow;
        private DataRow currentJobtypeRow;
        /// <summary>
        /// Set when propertyUpdateFromComObject copies a differing J_DATA1 value into the row.
        /// EndJobUpdate then also sends J_DATA1 through UpdateHidden.
        /// </summary>
        private bool data1Changed;
        private DataSet dsLookupData;
        private FormMain formMain;
        private readonly AddInsManager addInsManager;
        private System.Timers.Timer forwardRewindTimer;
        private bool isDisposed;
        /// <summary>
        /// Created from the first loaded row's table schema, then cleared and reused for each later
        /// job. Later jobs are therefore assumed to share that schema.
        /// </summary>
        private DataTable jobtableClone;
        private bool previewingJob;
        private System.Timers.Timer previewTimer;
        /// <summary>
        /// Job length in seconds, filled by AudioOpen, by PreviewJob, or lazily by JobLength; zero
        /// or less means unknown. Positions elsewhere are in milliseconds, so comparisons multiply
        /// this by 1000.
        /// </summary>
        private int cachedLength;
        /// <summary>
        /// Last playback position in milliseconds. It is written through CachedPosition, so a
        /// change also publishes CachedVoxPositionChangedEvent.
        /// </summary>
        internal int cachedPosition;
        private RecognizedText.RecognizedText recognizedText;
        private SpeechRecCorrectionForm speechRecForm;
        /// <summary>
        /// This field, together with _DocumentCharacterCount, _DocumentSaved and _DocumentURI,
        /// holds snapshots taken from the document manager's saved and closed events. The
        /// Document... properties return these once the document is closed.
        /// </summary>
        private int _TemplateCharacterCount;
        private ITemplateManager templateManager;
        /// <summary>
        /// loadNewJob sets it to StartingJob. The server callback or the JobStarted playbar event
        /// sets it to Typing. initClass, MoveFailed and JobStatusChanged set it back to NotTyping.
        /// NotTyping makes playbarJob_Playbar ignore events, and PreviewJob requires it.
        /// </summary>
        private TypingStatusEnum typingStatus;
        /// <summary>
        /// Job type id whose user fields GetUserFieldDescription has cached in userFieldList.
        /// </summary>
        private int userFieldListJobtypeId;
        /// <summary>
        /// Direction chosen by the last WindForward or WindBackwards call. The wind timer and
        /// StopWinding branch on it.
        /// </summary>
        private audioFunction windDirection;
        /// <summary>
        /// Set by ZipAddFile and zipDeleteFile and cleared by initClass. When it is true,
        /// zipFilesChanged reports a change without comparing files.
        /// </summary>
        private bool zipFolderUpdated;
        /// <summary>
        /// Playback position in milliseconds. DestroyWSVoxClass saves it while a job is open, and
        /// CreateWSVoxClass restores it after reopening the audio.
        /// </summary>
        private int currentMilliPosition;
        /// <summary>
        /// True from the end of a successful loadNewJob until EndJobUpdate starts. While it is
        /// true, server return codes 502 and 505 produce no error dialog.
        /// </summary>
        private bool ignoreHttp502_505_Errors;
        /// <summary>
        /// Counts CompleteTypingComplete calls in progress: incremented on entry and decremented in
        /// finally. A value of 1 marks the outermost call, which alone shows the 103 error and
        /// toggles hotkeys and hardware events around it.
        /// </summary>
        private int errorMsgBoxDisplayed;
        /// <summary>
        /// Set while CompleteTypingComplete shows the 103 error, and cleared in its finally block.
        /// </summary>
        public bool IgnoreHardwareEvents;
        private bool _isJobLoaded;
        /// <summary>
        /// Job property that SRClientAdaptation reads from the recognised-text XML.
        /// </summary>
        private const string RecognizedTextJobPropertyNameContextAdapt = "ContextAdapt";
        public bool DontFirePositionChanged;
        /// <summary>
        /// These letters match the literals UpdateTranLog sends as event codes: J for job end, E
        /// for break end, B for break start, L for logon and O for logoff.
        /// </summary>
        private const string UpdateFlagJobCompleted = "J";
        private const string UpdateFlagBreakEnded = "E";
        private const string UpdateFlagBreakStarted = "B";
        private const string UpdateFlagLoggedOn = "L";
        private const string UpdateFlagLoggedOff = "O";
        private const string sqlAndOperator = " and ";
        private const string sqlEqualsOperator = " = ";

        /// <summary>
        /// -1 means not yet read. BytesOfAudioPerSecond fills it from the audio handler, and
        /// initClass resets it for each job.
        /// </summary>
        private int bytePerSecond = -1;
        private string _DocumentURI = String.Empty;
        /// <summary>
        /// A separator followed by the formatted job length, which PositionString appends.
        /// AudioOpen sets it.
        /// </summary>
        private string jobLengthString = String.Empty;
        private DateTime jobStartedTime = DateTime.MinValue;
        /// <summary>
        /// Start of the interval that TypingTimeSinceLastCheck measures. Each read of that property
        /// moves it to now.
        /// </summary>
        private DateTime lastTypingTimeCheck = DateTime.MinValue;
        /// <summary>
        /// DT_MACRO for the job's department and job type pair, or empty; loadMacro sets it.
        /// </summary>
        private string macro = String.Empty;
        /// <summary>
        /// Playback speed step from 0 to 10, where 5 plays at 100 percent. getPlaybackSpeed maps
        /// the step to a percentage.
        /// </summary>
        private int speed = 5;
        /// <summary>
        /// Set at BreakStart so that BreakEnd can report the break length in seconds.
        /// </summary>
        private DateTime timeBreakStarted = DateTime.MinValue;
        /// <summary>
        /// Start of the idle interval reported by UpdateTranLog. Every event it sends resets this
        /// to now.
        /// </summary>
        private DateTime timeInactivityStarted = DateTime.Now;
        /// <summary>
        /// Time of the last mid-job update. The refresh timer calls MidJobUpdate once at least a
        /// minute has passed since it.
        /// </summary>
        private DateTime timeLastMidJobUpdate = DateTime.Now;
        /// <summary>
        /// Seed for uploadReferenceNumber, which increments it on every read, so the first
        /// reference issued is 1000001.
        /// </summary>
        private int uploadReferenceNumberVar = 1000000;
        /// <summary>
        /// userFieldList is a cache for GetUserFieldDescription. userFields holds the current job's
        /// user fields in J_USER1 to J_USER5 order.
        /// </summary>
        private ArrayList userFieldList = new ArrayList();
        private ArrayList userFields = new ArrayList();
        /// <summary>
        /// Zip password that GetJobAudioEncryptedData builds from the job's audio file. ExtractZip
        /// and updateZipFile use it, and initClass empties it.
        /// </summary>
        private string zipEncryptionKey = String.Empty;
        /// <summary>
        /// ZipFile records built in ZipAddFile, each holding the path, the size and the UTC write
        /// time seen when the file was added. zipFilesChanged compares the folder against them.
        /// </summary>
        private ArrayList zipFiles = new ArrayList();
        /// <summary>
        /// Guards _isJobLoaded for the IsJobLoaded property.
        /// </summary>
        readonly object isJobloadedLock = new object();  
        #endregion

        #region CSharp Definitions

        /// <summary>
        /// Keeps the passed settings, server requests, main form and add-in manager, and creates a
        /// cleared job property object that shares the settings. It then subscribes to the server's
        /// typing and upload callbacks, creates the three timers and finally builds the playbar.
        /// Only the refresh timer gets its interval here; the wind timer's comes from
        /// ResetForwardRewindTimer and the preview timer's from PreviewJob.
        /// </summary>
        public TypistCurrentJob(TypistSettings clsTypistSettings, Drabetia.Dictation.Client.Client2.clsWsiServerRequests
            clsServerRequests, FormMain formMain, AddInsManager addInsManager)
            {
                this.clsTypistSettings = clsTypistSettings;
                this.clsServerRequests = clsServerRequests;
                this.formMain = formMain;
                this.addInsManager = addInsManager;

                Logger.Debug("Instatiating the Typist Current Job object ...");
                this.clsTypistCurrentJob = new Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob();
                Logger.Debug("Performing job property clear on typist current job ...");
                this.clsTypistCurrentJob.JobPropertyClear();
                Logger.Debug(
                    "Setting clsTypistCurrentJob.TypistSettings to clsTypistSettings passed into the constructor ...");
                this.clsTypistCurrentJob.TypistSettings = this.clsTypistSettings;
                Logger.Debug("Wiring up the event handlers for the server requests ...");
                // These subscriptions last for the object's lifetime. Both handlers return early
                // once isDisposed is set.
                this.clsServerRequests.CompleteTypingComplete += this.clsServerRequests_CompleteTypingComplete;
                this.clsServerRequests.CompleteUploadFile += this.
                    clsServerRequests_CompleteUploadFile;


                Logger.Debug("Instantiating the job timers and event handlers ...");
                this.forwardRewindTimer = new System.Timers.Timer();
                audioRefreshTimer = new System.Timers.Timer();
                previewTimer = new System.Timers.Timer();

                audioRefreshTimer.Interval = 100;

                forwardRewindTimer.Elapsed += this.forwardRewindTimer_Elapsed;
                audioRefreshTimer.Elapsed += this.audioRefreshTimer_Elapsed;
                previewTimer.Elapsed += this.previewTimer_Elapsed;

                WindAmount = 10;

                Attachment = new Attach();

                // Comes after the fields are assigned because createPlaybar reads the event
                // aggregator from formMain.
                createPlaybar();
            }
        #endregion Private Fields

        #region Public Methods

        #region Web Audio Methods
        /// <summary>
        /// Creates the audio handler when none exists. Otherwise it reuses the existing handler,
        /// calling clsVox_OpenAll and adding the event handlers again. When a job number is given,
        /// the job's audio is reopened and moved to currentMilliPosition, the position
        /// DestroyWSVoxClass saved. Errors are logged and rethrown.
        /// </summary>
        public void CreateWSVoxClass(int jobNumber)
        {
            try
            {
                Logger.Debug("Instantiating the audio class ...");
                if (audioMethodHandler == null)
                    CreateAudioMethodHandler();
                else
                {
                    clsVox_OpenAll();
                    AddEventsHandlers();
                }

                // Reopening goes through AudioOpen, which reads currentJobRow, so the job's row
                // must still be loaded.
                if (jobNumber > 0)
                {
                    //need to reopen the job on the new Audio method
                    Logger.Debug("Re-Open the audio file " + MainForm.AudioFileName(jobNumber));

                    bool reOpenSuccess = AudioOpen();
                    Logger.Debug("Reposition currentMilliPosition=" + currentMilliPosition);
                    audioMethodHandler.Reposition(currentMilliPosition);
                    Logger.Debug("Re-Open audio success = " + reOpenSuccess);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to initialize the audio class. Error: {0}", ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Counterpart of CreateWSVoxClass. If the handler still has a job open (Mode not 0), it
        /// remembers the position and closes with wsCancel. It then removes event handlers, calls
        /// clsVox_CloseAll, disposes the handler and clears the field. Unlike creation, failures
        /// here are only logged, so callers carry on with whatever state was reached.
        /// </summary>
        public void DestroyWSVoxClass()
        {
            try
            {
                Logger.Debug("Disposing the audio class ...");
                // Reset first, so a later CreateWSVoxClass reopens at 0 when no job was open.
                currentMilliPosition = 0;
                if (audioMethodHandler != null)
                {
                    if (audioMethodHandler.Mode != 0)
                    {
                        currentMilliPosition = audioMethodHandler.Position;
                        // the job is still open within audio ActiveX.
                        AudioClose(MelteMex.CloseFlag.wsCancel);
                    }

                    RemoveEventsHandlers();
                    clsVox_CloseAll();
                    audioMethodHandler.Dispose();
                    audioMethodHandler = null;
                }
            }

            catch (Exception ex)
            {
                Logger.Error("Failed to destroy the audio class. Error: {0}", ex.Message);
                ;
            }
        }

        private void clsVox_OpenAll()
        {
            // Passes -1 to PlayUserField on the existing handler; CreateWSVoxClass calls this when
            // the handler is reused.
            audioMethodHandler.PlayUserField(-1);
        }

        private void clsVox_CloseAll()
        {
            // Passes -2 to PlayUserField; DestroyWSVoxClass calls this after removing event
            // handlers and before disposing.
            audioMethodHandler.PlayUserField(-2);
        }
        #endregion

         protected void Dispose(bool disposing)
        {
            // With disposing true, hides and closes the playbar and SR correction form, and closes
            // any open audio with wsCancel. In both cases isDisposed is set afterwards, which
            // makes the timer, audio and server callbacks return early. Exceptions are logged, and
            // isDisposed stays unset if one occurs before it.
            try
            {
                Logger.Debug("TypistCurrentJob:Dispose(1)");

                if (disposing)
                {
                    if (playbarJob != null)
                    {
                        playbarJob.Hide();
                        playbarJob.Close();
                    }
                    if (speechRecForm != null)
                    {
                        speechRecForm.Hide();
                        speechRecForm.Close();
                    }
                    Logger.Debug("Dispose-AudioClose");
                    AudioClose(MelteMex.CloseFlag.wsCancel);
                }
                // Release unmanaged resources. If disposing is false, only the following code is executed.


                isDisposed = true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WordExpander.Finalize", ex);
            }
        }

        #region IDisposable Methods
        public void Dispose()
        {
            Logger.Debug("TypistCurrentJob:Dispose(2)");
            // Dispose of the managed and unmanaged resources
            Dispose(true);

            // Tell the garbage collector that the object doesn't require any
            // cleanup when collected since Dispose was called explicitly.
            GC.SuppressFinalize(this);
        }
        #endregion

        public bool IsJobLoaded
        {
            // Reads and writes go through isJobloadedLock. showPlaybar sets it true before showing
            // the playbar and hidePlaybar sets it false, so it follows playbar visibility for the
            // job.
            get
            {
                lock(isJobloadedLock )
                {
                    return _isJobLoaded;
                }
            }
            set
            {
                lock (isJobloadedLock)
                {
                    _isJobLoaded = value;
                }
            }
        }

        public int CachedPosition
        {
            get { return cachedPosition; }
            // Setting a new value publishes CachedVoxPositionChangedEvent with it; an unchanged
            // value publishes nothing. Publishing failures, including a missing aggregator, are
            // logged and not rethrown, so the stored value is updated either way.
            // GetAudioPosition(false) is the usual writer.
            set
            {
                if (cachedPosition != value)
                {
                    cachedPosition = value;
                    //Publish eventss here
                    try
                    {
                        CachedVoxPositionChangedEvent voxPositionChangedEvent =
                           eventAggregator.GetEvent<Client.ControllerIndependent.CachedVoxPositionChangedEvent>();

                        if (voxPositionChangedEvent == null)
                        {
                            throw new ContollerIndependentException(
                                           "Could not get voxPositionChangedEvent from the aggregator");
                        }

                        voxPositionChangedEvent.Publish(new CachedVoxPositionChangedEventArgs(cachedPosition));
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(
                            "Was unable to Publish voxPositionChanged Event",
                            ex
                            );
                    }
                }
            }
        }
        public int JobLength
        {
            // Job length in seconds, computed once per open. If cachedLength is not positive, it
            // is taken from the audio handler when the file has embedded audio, otherwise from
            // J_LENGTH. A length that is still 0 is looked up again on every read. Example:
            // J_LENGTH 90 with no embedded audio gives 90, and later reads return the cached 90.
            get
            {
                if (cachedLength <= 0)
                {
                    if (audioMethodHandler.HasEmbeddedAudio)
                    {
                        cachedLength = audioMethodHandler.Length;
                    }
                    else
                    {
                        cachedLength = (int)currentJobRow["J_LENGTH"];
                    }
                }
                return cachedLength;
            }
        }
        
        public bool isManualJob
        {
            // Compares J_SOURCE with srManual. If the column is missing or not an int, it logs a
            // warning and returns false, so such jobs are handled as non-manual.
            get
            {
                bool result = false;
                try
                {
                    result = (int)currentJobRow["J_SOURCE"] == (int)Constants.jobSourceType.srManual;
                }
                catch (Exception ex)
                {
                    Logger.Warning("J_SOURCE not supported in old dataprovider, please upgrade web components.", ex);
                }
                return result;
            }
        }

        public Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob ClsTypistCurrentJob
        {
            get { return clsTypistCurrentJob; }
            set { clsTypistCurrentJob = value; }
        }

        public Drabetia.Dictation.Client.Client2.clsWsiServerRequests ClsServerRequests
        {
            get { return clsServerRequests; }
            set { clsServerRequests = value; }
        }

        public TypistSettings ClsTypistSettings
        {
            get { return clsTypistSettings; }
            // Also hands the settings to clsTypistCurrentJob, so both objects use the same
            // instance.
            set
            {
                clsTypistSettings = value;
                clsTypistCurrentJob.TypistSettings = value;
            }
        }

        public DataSet LookupData
        {
            get { return dsLookupData; }
            set { dsLookupData = value; }
        }

        public DataRow CurrentJobRow
        {
            // Write-only: assigning a row starts the whole load sequence in loadNewJob instead of
            // storing the row. The job is then held as a copy in jobtableClone.
            set
            {
                loadNewJob(value);
            }
        }

        public int JobNumber
        {
            // Returns -1 when no job is loaded; that value then also appears in zipPath and the
            // associated file names.
            get
            {
                if (currentJobRow != null)
                    return (int)currentJobRow["J_JNUMBER"];
                else
                    return -1;
            }
        }

        public string Macro { get { return macro; } set { macro = value; } }

        public bool Data1Changed { get { return data1Changed; } }


        public int SrCheckStatus { get; set; }

        public bool SRCheckComplete { get; set; }

        /// <summary>
        /// Not a plain read: isPropertyUpdateRequired first copies edited values from
        /// clsTypistCurrentJob into currentJobRow.
        /// </summary>
        public bool PropertyUpdateRequired { get { return isPropertyUpdateRequired(); } }

        /// <summary>
        /// Compares the extracted zip folder with zipFiles; see zipFilesChanged.
        /// </summary>
        public bool ZipFileUpdateRequired { get { return zipFilesChanged(); } }

        public ArrayList ZipFiles { get { return zipFiles; } }

        public DateTime JobStartedTime { get { return jobStartedTime; } }

        /// <summary>
        /// Measured from jobStartedTime, which is DateTime.MinValue between jobs, so the value is
        /// only meaningful while a job is loaded.
        /// </summary>
        public TimeSpan TotalTypingTime { get { return DateTime.Now - jobStartedTime; } }

        public TypingStatusEnum TypingStatus { get { return typingStatus; } set { typingStatus = value; } }

        public PlaybarJob TypistPlaybar { get { return playbarJob; } set { playbarJob = value; } }

        public FormMain MainForm { get { return formMain; } set { formMain = value; } }

        /// <summary>
        /// Sits inside the job's extracted attachment folder, so updateZipFile packs it with the
        /// other files there.
        /// </summary>
        public string BookmarksFileName { get { return zipPath + "\\" + "DrabeTiaBookmarks.xml"; } }

        public string UserWorkingDirectory { get { return clsTypistSettings.UserWorkingDirectory; } }

        /// <summary>
        /// Gets the rate of audio play in bytes per second
        /// </summary>
        public int BytesOfAudioPerSecond
        {
            // Read from the audio handler once per job and cached; initClass resets the cache to
            // -1. The Get_... conversions below divide by it.
            get
            {
                if (bytePerSecond == -1)
                {
                    bytePerSecond = audioMethodHandler.AverageBytesPerSec;
                }
                return bytePerSecond;
            }
        }

        public int BookMarkFirst { get { return audioMethodHandler.BookmarkFirst; } }

        /// <summary>
        /// Position in milliseconds on the audio handler. Setting it repositions the handler
        /// without touching CachedPosition.
        /// </summary>
        public int PlayVoxPosition { get { return audioMethodHandler.Position; } set { audioMethodHandler.Reposition(value); } }

        /// <summary>
        /// Converts a byte offset to seconds with BytesOfAudioPerSecond, multiplies by 4000 and
        /// rounds halves away from zero. The result is narrowed to int before widening to long.
        /// Example: at 8000 bytes per second, offset 16000 is 2 seconds and gives 8000.
        /// </summary>
        public long Get_VoxBytesFromOffset(int offset) { return (int)Math.Round((offset * 4000.0 / BytesOfAudioPerSecond), MidpointRounding.AwayFromZero); }

        /// <summary>
        /// Truncates toward zero: at 8000 bytes per second, offset 15999 gives 1.
        /// </summary>
        public int Get_SecondsFromOffset(int offset) { return (int)(((double)offset / BytesOfAudioPerSecond)); }

        /// <summary>
        /// Rounds halves away from zero: at 8000 bytes per second, offset 12000 gives 1500 ms.
        /// </summary>
        public int Get_MillisecondsFromOffset(int offset) { return (int)Math.Round((offset * 1000.0 / BytesOfAudioPerSecond), MidpointRounding.AwayFromZero); }

        /// <summary>
        /// Inverse of the offset conversions, with no rounding: 1.5 seconds at 8000 bytes per
        /// second gives 12000.0.
        /// </summary>
        public double Get_OffsetFromSeconds(double seconds) { return seconds * BytesOfAudioPerSecond; }

        /// <summary>
        /// Uses the same 4000-per-second scale with no audio rate involved: 2.5 seconds gives
        /// 10000.
        /// </summary>
        public long Get_VoxBytesFromSeconds(double seconds)
        {
            return (int)(Math.Round(seconds * 4000.0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Rounds halves away from zero, so 6000 gives 1.5, which rounds to 2.
        /// </summary>
        public int Get_SecondsFromVoxBytes(int voxBytes)
        {
            return (int)(Math.Round((voxBytes / 4000.0), MidpointRounding.AwayFromZero));
        }

        public object this[int index]
        {
            // Both indexers first run isPropertyUpdateRequired, so a read reflects edits made in
            // clsTypistCurrentJob. This indexer does not check for a loaded job and throws when
            // currentJobRow is null.
            get
            {
                isPropertyUpdateRequired();
                return currentJobRow[index];
            }
        }

        public object this[string ColumnName]
        {
            // Returns null when no job is loaded. Callers that cast the result to int, such as
            // JobHasPassword, then throw.
            get
            {
                isPropertyUpdateRequired();
                if (currentJobRow == null)
                {
                    return null;
                }
                else
                    return currentJobRow[ColumnName];
            }
        }

        public int UserFieldsCount { get { return userFields.Count; } }

        public int Speed
        {
            get { return speed; }
            // Stores the value and runs AudioMethods Speed, which clamps it to 0..10 and applies
            // it to playing audio. AudioOpen and PreviewJob write the field directly, bypassing
            // this setter.
            set
            {
                speed = value;
                AudioMethods(audioFunction.Speed, value);
            }
        }

        public string SRCorrectionText { get { return GetSRCorrectionText(); } }

        public bool SRClientAdaptation
        {
            // Loads the recognised-text XML on first use. Returns true only when the ContextAdapt
            // job property's string form is exactly "Client". MidJobUpdate uses it to pick the
            // flags and the new SR status.
            get { return GetRecognizedTextJobProperty(RecognizedTextJobPropertyNameContextAdapt).ToString() == "Client"; }
        }

        /// <summary>
        /// MainForm supplies the four associated file names for the current JobNumber, so they
        /// change when a new job loads.
        /// </summary>
        public string FilenameRTF { get { return MainForm.JobAssociatedFilename(JobNumber, ".rtf"); } }

        public string FilenameXML { get { return MainForm.JobAssociatedFilename(JobNumber, ".xml"); } }

        public string FilenameXaml { get { return MainForm.JobAssociatedFilename(JobNumber, ".xaml"); } }

        public string FilenameVOX { get { return MainForm.AudioFileName(JobNumber); } }

        public string Template { get { return GetTemplate(); } }

        public AudioStates AudioState => audioMethodHandler.AudioState;

        public DataTable JobTable
        {
            // The private one-row copy that holds currentJobRow.
            get { return jobtableClone; }
        }

        public bool IsSRCheckDone
        {
            // True when J_SRSTATUS is above srTranComplete, is none of srMgrDone, srInetdone or
            // srPhoneDone, and the RTF file exists. Any exception gives false.
            get
            {
                try
                {
                    int srStatus = Utility.GetSafeInt(this["J_SRSTATUS"]);
                    if (
                        srStatus > (int)Constants.jobSRStatusEnum.srTranComplete &&    //and some failure SRCheck statuses
                        srStatus != (int)Constants.jobSRStatusEnum.srMgrDone &&
                        srStatus != (int)Constants.jobSRStatusEnum.srInetdone &&
                        srStatus != (int)Constants.jobSRStatusEnum.srPhoneDone &&
                        File.Exists(FilenameRTF))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("IsSRCheckRequired error", ex);
                    return false;
                }
            }
        }

        public bool IsSRCheckRequired
        {
            // True when J_SRSTATUS is srTranComplete, srMgrDone, srInetdone or srPhoneDone and the
            // recognised-text XML exists. loadNewJob then shows the SR correction form instead of
            // opening the document manager, if DisplaySRForm allows. Exceptions give false.
            get
            {
                try
                {
                    int srStatus = Utility.GetSafeInt(this["J_SRSTATUS"]);
                    if (
                        (srStatus == (int)Constants.jobSRStatusEnum.srTranComplete ||    //if SRCheck just completed
                        srStatus == (int)Constants.jobSRStatusEnum.srMgrDone ||
                        srStatus == (int)Constants.jobSRStatusEnum.srInetdone ||
                        srStatus == (int)Constants.jobSRStatusEnum.srPhoneDone)   &&     //and some failure SRCheck statuses
                        File.Exists(FilenameXML))
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    Logger.Error("IsSRCheckRequired error", ex);
                    return false;
                }
            }
        }

        public bool JobHasPassword
        {
            // J_PASSWORD values 1 and 3 mean a password, and 2 or more means confidential, so 3 is
            // both. Example: 0 is neither, 1 is password only, 2 is confidential only.
            get
            {
                return
                    (int)this["J_PASSWORD"] == 1 || (int)this["J_PASSWORD"] == 3;
            }
        }

        public bool JobIsConfidential
        {
            get
            {
                return (int)this["J_PASSWORD"] >= 2;
            }
        }

        public TimeSpan TypingTimeSinceLastCheck
        {
            // Reading this changes state: it returns the time since the previous read and moves
            // lastTypingTimeCheck to now. MidJobUpdate and EndJobUpdate each read it once, so
            // consecutive reports cover adjacent intervals without overlap. Any extra read takes
            // its interval out of those reports.
            get
            {
                TimeSpan timeSinceLastCheck = DateTime.Now - lastTypingTimeCheck;
                lastTypingTimeCheck = DateTime.Now;
                return timeSinceLastCheck;
            }
        }

        public int PositionSlider
        {
            // Slider value from 0 to 10000: the live position in ms divided by the length in ms.
            // Example: 45000 ms into a 90-second job gives 45000 / 90000 * 10000 = 5000. Reading
            // it also refreshes CachedPosition. AudioMethods Position maps a slider value back to
            // milliseconds.
            get
            {
                if (JobLength > 0 && currentJobIsOpen)
                {
                    return (int)(((GetAudioPosition(false) / ((double)cachedLength * 1000)) * 10000));
                }
                else
                {
                    return 0;
                }
            }
        }

        public int PositionInMiliseconds
        {
            // Uses the cached position and does not query the handler. Returns 0 until
            // cachedLength is known and the audio is marked open.
            get
            {
                if (cachedLength > 0 && currentJobIsOpen)
                {
                    return GetAudioPosition(true);
                }
                else
                {
                    return 0;
                }
            }
        }

        public Attach GetAttachment
        {
            get { return Attachment; }
        }

        /// <summary>
        /// AudioOpen sets it on success; AudioOpen failures and AudioClose clear it. It gates the
        /// position properties.
        /// </summary>
        private bool currentJobIsOpen;

        Attach Attachment;

        private string GetTemplate()
        {
            // Returns empty when no template is configured, when no add-in matches WordTemplate,
            // or when the manager is not configured. Otherwise it asks the manager for the
            // template matching facility, author name, department and job type. It reads the three
            // lookup rows, so they must have been found for the loaded job.
            if (clsTypistSettings.WordTemplate == LangStrings.None)
            { return String.Empty; }
            if (templateManager == null)
            { loadTemplateManager(); }
            if (templateManager == null)
            { return String.Empty; }
            if (!templateManager.IsConfigured)
            {
                Logger.Warning("Failed to configure Template Manager");
                return String.Empty;
            }
            return
                templateManager.GetTemplate(
                clsTypistSettings.GetFacilityName,
                Utility.GetSafeString(currentAuthorRow["A_NAME"]),
                Utility.GetSafeString(currentDepartmentRow["D_DESC"]),
                Utility.GetSafeString(currentJobtypeRow["JT_DESC"]));
        }

        private void loadTemplateManager()
        {
            // Takes the first add-in whose metadata name equals WordTemplate, ignoring case; only
            // that add-in's Lazy value is created. With no match the field stays null, and the
            // next call searches again.
            if (templateManager != null)
            { return; }

            IEnumerable<Lazy<ITemplateManager, IAddInMetaData>> possibleTemplateManagers = addInsManager.FindAddIns<ITemplateManager>();

            if (possibleTemplateManagers.Count() == 0)
            {
                Logger.Warning("No template manager addins found.");
            }

            foreach (Lazy<ITemplateManager, IAddInMetaData> addin in possibleTemplateManagers)
            {
                if (addin.Metadata.Name.Equals(clsTypistSettings.WordTemplate, StringComparison.OrdinalIgnoreCase))
                {
                    templateManager = addin.Value;
                    Logger.Debug("Template Manager activated: {0}", templateManager.Name);
                    break;
                }
            }
        }

        #region Document Manager Support Variables
        IDocumentManager documentManagerDefault;
        IDocumentManager documentManagerInUse;
        private int _DocumentCharacterCount;
        private bool _DocumentSaved;

        private IDocumentManager FindDocumentManager(string fileURI, string defaultDocumentManagerDescription)
        {

            // Picks the document manager for the job. It prefers the default named in settings
            // when that manager is configured and can take fileURI, or when there is no existing
            // file. Otherwise it takes any other configured add-in that supports the URI. The
            // choice is stored in documentManagerInUse and returned. Null means nothing fits,
            // nothing is configured, or an exception was logged.
            try
            {
                // If there is no manager configured, there is no addin we would be interested in, so exit
                if (defaultDocumentManagerDescription == LangStrings.None || defaultDocumentManagerDescription.Length == 0)
                {
                    Logger.Debug("No document manager configured");
                    return null;
                }

                // If there has been an exception completing a document session, we will not have released
                // the manager - if it is the same as the default manager, reset it, or it will not be found for the next job
                if (documentManagerInUse != null)
                {
                    Logger.Debug("Document Manager found to be in use, releasing");
                    if (documentManagerDefault != null && this.documentManagerDefault.Equals(this.documentManagerInUse))
                    { documentManagerInUse = null; }
                    else
                    {
                        Logger.Debug("Disposing of Document Manager");
                        documentManagerEventsRemove(documentManagerInUse);
                        documentManagerInUse.Dispose();
                        documentManagerInUse = null;
                    }

                }

                // Has the user changed the Document Manager Setting?
                // has the name of the Document Manger Changed?
                if (documentManagerDefault != null)
                {
                    // if so, remove the default document handler, so that we can replace it with the current instance
                    if (documentManagerDefault.Name != defaultDocumentManagerDescription)
                    {
                        Logger.Debug("Default Document Manager has changed, disposing");
                        documentManagerEventsRemove(documentManagerDefault);
                        documentManagerDefault.Dispose();
                        documentManagerDefault = null;
                    }

                    else if (documentManagerDefault.IsConfigured)
                    {
                        // An empty URI or a file that does not exist means a new document, so
                        // SupportsURI is asked only about an existing file.
                        if
                        (fileURI.Length == 0 ||
                            !File.Exists(fileURI) ||
                            documentManagerDefault.SupportsURI(fileURI)
                        )
                        {
                            Logger.Debug("Document is {0}", documentManagerDefault.Name);
                            documentManagerInUse = documentManagerDefault;
                            return documentManagerDefault;
                        }

                    }
                }


                IEnumerable<Lazy<IDocumentManager, IAddInMetaData>> possibleDocumentManagers = addInsManager.FindAddIns<IDocumentManager>();

                if (possibleDocumentManagers.Count() == 0)
                {
                    Logger.Warning("No Document Manager Addins found");
                }

                // Runs on first use or after a name change. It finds the default by
                // case-insensitive name, subscribes it to document events once, and uses it when
                // it passes the same test as above.
                if (documentManagerDefault == null)
                {
                    foreach (var addin in possibleDocumentManagers)
                    {
                        if (addin.Metadata.Name.Equals(defaultDocumentManagerDescription, StringComparison.OrdinalIgnoreCase))
                        {
                            documentManagerDefault = addin.Value;
                            Logger.Debug("Document Manager activated: {0}", documentManagerDefault.Name);
                            break;
                        }
                    }
                    if (documentManagerDefault != null)
                    {
                        documentManagerEventsAdd(documentManagerDefault);
                        if (documentManagerDefault.IsConfigured)
                        {
                            if (fileURI.Length == 0 ||
                                !File.Exists(fileURI) ||
                                documentManagerDefault.SupportsURI(fileURI))
                            {
                                Logger.Debug("Found document manager default: {0}", documentManagerDefault.Name);
                                documentManagerInUse = documentManagerDefault;
                                return documentManagerDefault;
                            }
                        }
                    }
                    else
                    {
                        Logger.Warning("Document Manager was not activated.");
                    }

                    // With no URI there is nothing for another add-in to support, so the search
                    // ends here when the default did not fit.
                    if (fileURI.Length == 0)
                    {
                        Logger.Debug("Default document manager not found");
                        return null;
                    }
                }

                // Fallback: the first other configured add-in that supports the URI. It is
                // subscribed to events when chosen, and disposed by the release step above on the
                // next call.
                foreach (var addin in possibleDocumentManagers)
                {
                    if (!addin.Metadata.Name.Equals(defaultDocumentManagerDescription, StringComparison.OrdinalIgnoreCase))
                    {
                        IDocumentManager aDocumentManager = addin.Value;
                        if (aDocumentManager.IsConfigured)
                        {
                            if (fileURI.Length == 0 || aDocumentManager.SupportsURI(fileURI))
                            {
                                documentManagerInUse = aDocumentManager;
                                Logger.Debug("Document Manager found: {0}", documentManagerInUse.Name);
                                documentManagerEventsAdd(documentManagerInUse);
                                return documentManagerInUse;
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in TypistCurrentJob.FindDocumentManager", e);
                return null;
            }

        }

        private void documentManagerEventsRemove(IDocumentManager documentManager)
        {
            // Removes only the handlers that FeatureSupport says documentManagerEventsAdd
            // attached. FindDocumentManager runs it before disposing a manager.
            if (documentManager.FeatureSupport.onDocumentClosed)
                documentManager.DocumentClosed -= documentManager_DocumentClosed;
            if (documentManager.FeatureSupport.onDocumentOpened)
                documentManager.DocumentOpened -= documentManager_DocumentOpened;
            if (documentManager.FeatureSupport.onDocumentSaved)
                documentManager.DocumentSaved -= documentManager_DocumentSaved;
        }

        private void documentManagerEventsAdd(IDocumentManager documentManager)
        {
            if (documentManager.FeatureSupport.onDocumentClosed)
                documentManager.DocumentClosed += documentManager_DocumentClosed;
            if (documentManager.FeatureSupport.onDocumentOpened)
                documentManager.DocumentOpened += documentManager_DocumentOpened;
            if (documentManager.FeatureSupport.onDocumentSaved)
                documentManager.DocumentSaved += documentManager_DocumentSaved;
        }

        private void documentManager_DocumentSaved(object sender, DrabeTia.Client.Services.DocumentManagement.DocumentEventArgs e)
        {
            // Snapshots the counts and saved state while the document is open, so the Document...
            // properties still have values after the manager closes the document.
            try
            {
                if (DocumentState == State.Open)
                {
                    _DocumentCharacterCount = documentManagerInUse.DocumentCharacterCount;
                    _TemplateCharacterCount = documentManagerInUse.TemplateCharacterCount;
                    _DocumentSaved = documentManagerInUse.Saved;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TypistCurrentJob.documentManager_DocumentSaved", ex);
            }
        }

        private void documentManager_DocumentOpened(object sender, DrabeTia.Client.Services.DocumentManagement.DocumentEventArgs e)
        {
            // Forwards the open to integrations as DOCUMENT_MANAGER_OPEN.
            MainForm.FireIntegrationEvent(eTypistEvents.DOCUMENT_MANAGER_OPEN, string.Empty);
        }

        private void documentManager_DocumentClosed(object sender, DrabeTia.Client.Services.DocumentManagement.DocumentEventArgs e)
        {
            // Also keeps the closed document's URI from the event args. EndDocumentManagerSession
            // relies on these snapshots for J_URI and the character counts once the state is
            // Closed.
            try
            {
                if (DocumentState == State.Open)
                {
                    _DocumentURI = e.DocumentURI;
                    _DocumentCharacterCount = documentManagerInUse.DocumentCharacterCount;
                    _TemplateCharacterCount = documentManagerInUse.TemplateCharacterCount;
                    _DocumentSaved = documentManagerInUse.Saved;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TypistCurrentJob.documentManager_DocumentClosed", ex);
            }
        }

        private JobInfo documentManagerCreateJobInfo(string correctedSRText)
        {
            // Builds the JobInfo handed to the document manager from the job, author, department
            // and job type rows plus the settings. All three lookup rows must be non-null. User
            // fields are filled in order, one pair per entry in userFields. Example: a job type
            // with three text or auto fields sets user1 to user3 and leaves user4 and user5 at
            // their defaults.
            var jobInfo = new JobInfo
            {
                jobNumber = JobNumber,
                authorEmail = Utility.GetSafeString(currentAuthorRow["A_EMAIL"]),
                authorFirstName = Utility.GetSafeString(currentAuthorRow["A_FNAME"]),
                authorLastName = Utility.GetSafeString(currentAuthorRow["A_SURNAME"]),
                keyField = Utility.GetSafeString(currentJobRow["J_REVIEW"]),
                macro = Macro,
                notes = Utility.GetSafeString(currentJobRow["J_NOTES"]),
                authorSalutation = Utility.GetSafeString(currentAuthorRow["A_SALUTAT"]),
                authorPhone = Utility.GetSafeString(currentAuthorRow["A_WPHONE"]),
                authorTitle = Utility.GetSafeString(currentAuthorRow["A_TITLE"]),
                authorMobile = Utility.GetSafeString(currentAuthorRow["A_MOBILE"]),
                departmentDescription = Utility.GetSafeString(currentDepartmentRow["D_DESC"]),
                jobTypeDescription = Utility.GetSafeString(currentJobtypeRow["JT_DESC"]),
                priority = Utility.GetSafeInt(currentJobRow["J_PRIORITY"]),
                recognizedtext = correctedSRText,
                typistName = clsTypistSettings.UserName,
                data1 = Utility.GetSafeString(currentJobRow["J_DATA1"]),
                departmentId = Utility.GetSafeInt(currentDepartmentRow["D_ID"]),
                jobTypeId = Utility.GetSafeInt(currentJobtypeRow["JT_ID"]),
                authorId = Utility.GetSafeInt(currentAuthorRow["A_ID"]),
                typistId = clsTypistSettings.UserId
            };

            if (UserFieldsCount >= 1)
            {
                jobInfo.user1 = Utility.GetSafeString(UserField(1, "J_USER"));
                jobInfo.user1Desc = Utility.GetSafeString(UserField(1, "JT_UDESC"));
            }
            if (UserFieldsCount >= 2)
            {
                jobInfo.user2 = Utility.GetSafeString(UserField(2, "J_USER"));
                jobInfo.user2Desc = Utility.GetSafeString(UserField(2, "JT_UDESC"));
            }
            if (UserFieldsCount >= 3)
            {
                jobInfo.user3 = Utility.GetSafeString(UserField(3, "J_USER"));
                jobInfo.user3Desc = Utility.GetSafeString(UserField(3, "JT_UDESC"));
            }
            if (UserFieldsCount >= 4)
            {
                jobInfo.user4 = Utility.GetSafeString(UserField(4, "J_USER"));
                jobInfo.user4Desc = Utility.GetSafeString(UserField(4, "JT_UDESC"));
            }
            if (UserFieldsCount >= 5)
            {
                jobInfo.user5 = Utility.GetSafeString(UserField(5, "J_USER"));
                jobInfo.user5Desc = Utility.GetSafeString(UserField(5, "JT_UDESC"));
            }

            return jobInfo;
        }
        #endregion Document Manager Support

        #region SR Form Support Methods
        private object GetRecognizedTextJobProperty(string propertyName)
        {
            // Loads the recognised-text XML on first use for the job. initClass clears
            // recognizedText, so the next job loads its own file.
            if (recognizedText == null)
            {
                recognizedText = new RecognizedText.RecognizedText(FilenameXML);
                recognizedText.LoadXML();
            }
            return recognizedText.GetJobProperty(propertyName);
        }

        private string GetSRCorrectionText()
        {
            try
            {
                // Prefers an existing RTF file. Without one, it loads the recognised-text XML and
                // writes its text to the RTF path before returning it, so later calls and
                // IsSRCheckDone find the file. Returns empty when the XML does not load or on any
                // exception.
                if (File.Exists(FilenameRTF))
                {
                    Logger.Debug("Reading text from the rtf file");
                    return File.ReadAllText(FilenameRTF);
                }
                else
                {

                    Logger.Debug("Rtf file does not exist so getting the text from the xml");
                    if (recognizedText == null)
                    { recognizedText = new RecognizedText.RecognizedText(FilenameXML); }

                    if (!recognizedText.LoadXML())
                    { return String.Empty; }
                    else
                    {
                        File.WriteAllText(FilenameRTF, recognizedText.Text);
                        return recognizedText.Text;
                    }
                }
            }
            catch (IOException ex)
            {
                Logger.Error("Error reading RTF files", ex);
                return String.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TypistCurrentJob.GetSRCorrectionText", ex);
                return String.Empty;
            }
        }

        #endregion SR Text Methods

        /// <summary>
        /// String representation of the play back position
        /// </summary>
        public string PositionString
        {
            get
            {
                // With the countdown timer on, shows elapsed and remaining time. Example: 65 s
                // into a 90 s job gives the formatted 65, then " / -", then the formatted 25.
                // Otherwise shows elapsed time plus jobLengthString. Uses the cached position, so
                // no handler call is made.
                if (JobLength > 0)
                {
                    int seconds = this.GetAudioPosition(true) / 1000;
                    if (clsTypistSettings.CountdownTimer)
                    {
                        string position = "";
                        position = this.MainForm.FormatLengthToHHMMSS(seconds).ToString("##0:00:00");
                        int positionInverse = JobLength - seconds;

                        position += " / -" + this.MainForm.FormatLengthToHHMMSS(positionInverse).ToString("##0:00:00");
                        return position;
                    }
                    else
                    {
                        return this.MainForm.FormatLengthToHHMMSS(seconds).ToString("##0:00:00") + jobLengthString;
                    }
                }
                else
                {
                    return "0:00:00" + jobLengthString;
                }
            }
        }

        #region Document Manager Reporting Properties

        private int DocumentCharacterCount
        {
            // These four properties read live values from the manager while a document is open.
            // Once it is closed, or no manager is in use, they return the snapshots taken in the
            // document events.
            get
            {
                if
                (this.DocumentState == State.Closed
                )
                { return _DocumentCharacterCount; }
                else { return documentManagerInUse.DocumentCharacterCount; }
            }
        }

        private int TemplateCharacterCount
        {
            get
            {
                if
                (this.DocumentState == State.Closed
                )
                { return _TemplateCharacterCount; }
                else { return documentManagerInUse.TemplateCharacterCount; }
            }
        }

        private bool DocumentSaved
        {
            get
            {
                if
                (this.DocumentState == State.Closed
                )
                { return _DocumentSaved; }
                else
                {
                    return documentManagerInUse.Saved;
                }
            }
        }

        private string DocumentURI
        {
            get
            {
                if
                (this.DocumentState == State.Closed
                )
                {
                    return _DocumentURI;
                }
                else { return documentManagerInUse.DocumentURI; }
            }
        }

        private State DocumentState
        {
            // Closed when no manager is in use; otherwise whatever state the manager reports.
            get
            {
                if (documentManagerInUse == null)
                {
                    return State.Closed;
                }

                else
                {
                    return documentManagerInUse.State;
                }
            }
        }

        bool DocumentManagerConfigured
        {
            get
            {
                // False when WordProcessor is None or empty. A null setting throws on Length, and
                // the catch also turns that into false.
                try
                {
                    if (clsTypistSettings.WordProcessor == LangStrings.None || clsTypistSettings.WordProcessor.Length == 0)
                        return false;
                    else
                        return true;
                }
                catch (Exception ex)
                {
                    Logger.Error("Exception in TypistCurrentJob.DocumentManagerConfigured, returning DocumentManagerConfigured == false", ex);
                    return false;
                }
            }
        }
        #endregion

        #region ZipFile Methods

        private string zipPath
        {
            // Built by plain concatenation, so UserWorkingDirectory must end with a separator.
            // Example: D:\Work\ and job 42 give D:\Work\TempZipFiles42. With no job loaded the
            // suffix is -1.
            get
            {
                return clsTypistSettings.UserWorkingDirectory + "TempZipFiles" + JobNumber;
            }
        }

        private string FileNameZip { get { return MainForm.JobAssociatedFilename(JobNumber, ".zip"); } }

        private int uploadReferenceNumber
        {
            // Every read increments the counter, so each upload gets a new number: 1000001,
            // 1000002 and so on. Uploads for incomplete jobs add 500000, which
            // clsServerRequests_CompleteUploadFile uses to keep those local files.
            get
            {
                uploadReferenceNumberVar += 1;
                return uploadReferenceNumberVar;
            }
        }
        #endregion

        #region Static Methods
        public int LastPosition
        {
            get
            {
                // J_CURPOS is in seconds; loadNewJob multiplies it by 1000 to reposition the
                // audio.
                if (currentJobRow != null)
                {
                    return (int)currentJobRow["J_CURPOS"];
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Recursively sets the File Attribute on a folder and its contents
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="attrib"></param>
        public static void SetFileAttributes(string filepath, FileAttributes attrib)
        {
            try
            {
                // Sets the attribute on the folder itself, recurses into each subfolder and sets
                // it on each file; a plain file path is set directly. Errors are logged and
                // rethrown, unlike in the two helpers below.
                if (Directory.Exists(filepath))
                {
                    File.SetAttributes(filepath, attrib);

                    foreach (var dir in Directory.GetDirectories(filepath))
                    {
                        SetFileAttributes(dir, attrib);
                    }
                    foreach (var file in Directory.GetFiles(filepath))
                    {
                        File.SetAttributes(file, attrib);
                    }
                }
                else if (File.Exists(filepath))
                {
                    File.SetAttributes(filepath, attrib);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw;
            }
        }
        /// <summary>
        /// Recursively sets the File Attribute on folders contents
        /// </summary>
        /// <param name="folderpath"></param>
        /// <param name="attrib"></param>
        public static void SetFolderContentsAttrib(string folderpath, FileAttributes attrib)
        {
            try
            {
                // Leaves the folder's own attributes alone. Callers pass Normal before deleting
                // the contents. Errors are logged and swallowed.
                if (Directory.Exists(folderpath))
                {
                    foreach (var dir in Directory.GetDirectories(folderpath))
                    {
                        SetFileAttributes(dir, attrib);
                    }
                    foreach (var file in Directory.GetFiles(folderpath))
                    {
                        File.SetAttributes(file, attrib);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Recursively deletes the contents of a folder
        /// </summary>
        /// <param name="directorypath"></param>
        public static void DeleteDirectoryContents(string directorypath)
        {
            try
            {
                // Deletes every subfolder recursively, then every file, but keeps the folder
                // itself. The first error stops the loop and is only logged, so some contents may
                // remain.
                if (Directory.Exists(directorypath))
                {

                    foreach (var dir in Directory.GetDirectories(directorypath))
                    {
                        Directory.Delete(dir, true);
                    }
                    foreach (var file in Directory.GetFiles(directorypath))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        #endregion

        private void CreateAudioMethodHandler()
        {
            Logger.Debug("CreateAudioMethodHandler()");
            // Does nothing when a handler already exists. Otherwise it creates the SR correction
            // form if missing, then a WSVox set to typist mode with notifications enabled. It
            // starts the WSVox event thread, wraps the object in ClsVoxWrapper, and adds the event
            // handlers that DestroyWSVoxClass later removes.
            if (audioMethodHandler == null)
            {
                Logger.Debug("CreateAudioMethodHandler(): new AudioMethodsFactory");
                if (speechRecForm == null)
                {
                    createSpeechRecForm();
                }
                Logger.Debug("GetClsVoxImplementation() create wsVox object");
                MelteMex.WSVox wsVox = new MelteMex.WSVox();
                wsVox.AuthorOrTypist = MelteMex.AuthorOrTypist.wsTypist;
                wsVox.EnableNotify = 1;
                MelteMex.WSVox voxHandler = wsVox;
                voxHandler.StartEventThread();
                audioMethodHandler = new ClsVoxWrapper(voxHandler);
                AddEventsHandlers();
            }
        }

        private void loadNewJob(DataRow jobRow)
        {
            // Order matters. The server must accept the start before local state is built. The
            // audio handler must exist before the password and audio checks. The password check
            // must run before ZipExtractFiles, because it reads the zip key from the audio file.
            // An ApplicationException (a refused start) reports prsLoadFailed without ending the
            // job on the server. Any other exception first calls EndJobUpdate as a failed load.
            try
            {
                Logger.Debug();
                // Clears the previous job's rows, user fields, zip list, key and cached values
                // before anything new is read.
                initClass();

                //check to see if another typist is also opening this job, updating its typing status to 'O'
                if (!startJobUpdate(jobRow))
                {
                    throw new ApplicationException("Start job update failed");
                }
                // The schema is cloned once from the first job's table and reused afterwards.
                if (jobtableClone == null)
                    jobtableClone = jobRow.Table.Clone();

                // ImportRow followed by AcceptChanges leaves the copy Unchanged with an Original
                // version. Later edits then mark it Modified, which is the test in
                // isPropertyUpdateRequired, and propertyUpdateFromCurrentJobRow can fall back to
                // the original values.
                jobtableClone.Clear();
                jobtableClone.ImportRow(jobRow);
                jobtableClone.AcceptChanges();
                this.currentJobRow = jobtableClone.Rows[0];
                clsTypistCurrentJob.JobPropertyClear();
                // Fills clsTypistCurrentJob from the row and the lookup tables, and sets the
                // author, department and job type rows, userFields and macro. It needs LookupData.
                loadComObjectJobProperties(clsTypistCurrentJob, this.currentJobRow, userFields);

                data1Changed = false;
                // Start of the typing clock; both TotalTypingTime and TypingTimeSinceLastCheck
                // count from here.
                jobStartedTime = DateTime.Now;
                lastTypingTimeCheck = jobStartedTime;

                // The audio handler must exist before JobLength, AudioOpen and the password check
                // touch it.
                CreateAudioMethodHandler();

                String transTimeComProperty = "J_TYPINGTIME";
                // Copies the time already recorded on the server into the J_TYPINGTIME property.
                // EndJobUpdate later writes this value plus the session's seconds.
                int totalTypingTime = (int)this["J_TRANTIME"];

                clsTypistCurrentJob.SetJobproperty(transTimeComProperty, totalTypingTime);

                // Manual jobs skip the password check. On refusal, the job is released as a failed
                // load without end events, and JobCompleted is raised here with prsPasswordFailed
                // instead.
                if (!isManualJob && !getJobPassword())
                {
                    EndJobUpdate(false, true, false, false);
                    OnJobCompleted(new JobCompletedEventArgs((int)jobRow["J_JNUMBER"], Constants.playbarCloseReason.prsPasswordFailed,
                        false, false));
                    return;
                }

                // Becomes Typing when the server confirms the start in
                // clsServerRequests_CompleteTypingComplete, or when the playbar reports
                // JobStarted.
                typingStatus = TypingStatusEnum.StartingJob;

                //Need to check here to make sure that the audio file has been downloaded
                if (!AudioOpen() && !isManualJob)
                {
                    Logger.Error("Failed to open the audio file");
                    throw (new InvalidOperationException("Failed to open the audio file"));
                }

                // Uses the zipEncryptionKey that the password check has just read from the audio
                // file. A missing zip is not an error here.
                ZipExtractFiles();

                Logger.Debug("Show playbar");
                showPlaybar();
                // When an SR check is pending and the form is enabled, the document manager is not
                // opened now. playbarJob_Playbar opens it with the corrected text after
                // prsSREditComplete.
                if (IsSRCheckRequired && ClsTypistSettings.DisplaySRForm)
                {
                    if (speechRecForm == null)
                    {
                        createSpeechRecForm();
                    }
                    speechRecForm.ShowSRForm();
                    MainForm.scripts_RunScript(Constants.ScriptEvent.WhenSRFormIsDisplayed);
                    MainForm.FireIntegrationEvent(eTypistEvents.JOB_LOADED, currentJobRow["J_JNUMBER"].ToString());
                }
                else
                {
                    LoadDocumentManager(string.Empty);
                    MainForm.scripts_RunScript(Constants.ScriptEvent.WhenJobIsLoaded);
                }
                Logger.Debug("Reposition LastPosition=" + LastPosition);
                // J_CURPOS is in seconds and Reposition takes milliseconds, so a saved 75 becomes
                // 75000.
                audioMethodHandler.Reposition(LastPosition * 1000);
                // From here until EndJobUpdate starts, 502 and 505 replies from the server are not
                // shown to the user.
                ignoreHttp502_505_Errors = true;
            }
            catch (ApplicationException ex)
            {
                Logger.Error("ApplicationException in TypistCurrentJob.loadNewJob", ex);
                OnJobCompleted(new JobCompletedEventArgs((int)jobRow["J_JNUMBER"], Constants.playbarCloseReason.prsLoadFailed,
                    false, false));
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TypistCurrentJob.loadNewJob", ex);
                EndJobUpdate(false, true, false, false);
                OnJobCompleted(new JobCompletedEventArgs((int)jobRow["J_JNUMBER"], Constants.playbarCloseReason.prsLoadFailed,
                    false, false));
            }
        }

        private void clsVox_ClsVoxPositionChangedEvent(object sender)
        {
            // Forwards the handler's position notice as AudioPositionChanged, but only before
            // disposal and once the job length is known. clsVox_PositionChanged does the same.
            try
            {
                if (isDisposed)
                { return; }
                if (cachedLength > 0)
                {
                    OnAudioPositionChanged(new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in clsVox_PositionChanged", ex);
            }
        }

        private bool startJobUpdate(DataRow jobRow)
        {
            // Reports the job start through CompleteTyping with flag 0 and typing time -2, and
            // returns whether the call succeeded. A false return makes loadNewJob abort.
            int flag = 0; int typingTime = -2;
            int jobNumber = (int)jobRow["J_JNUMBER"];

            if (!clsServerRequests.CompleteTyping(jobNumber, flag, typingTime))
            {
                return false;
            }
            return true;
        }

        private void EndJobUpdate(bool isCompleted, bool jobFailedToLoad, bool startNextJob, bool fireEndJobEvent)
        {
            // Finishes a job in a fixed order. It logs the end, stops playback, computes typing
            // time, runs the before-update script, saves changed properties, writes bookmarks,
            // ends the document session and uploads changed files. It then records the position,
            // closes the audio, uploads the audio if bookmarks changed and reports completion,
            // before firing events and cleaning up. An exception is logged and skips the remaining
            // steps. jobFailedToLoad skips typing time, bookmarks and the document session.
            try
            {
                // Cleared first, so server errors raised while the job closes are shown again.
                ignoreHttp502_505_Errors = false;

                #region UpdateFlags & DB Column Names
                string transTimeCOMProperty = "J_TYPINGTIME";
                string jobLengthCOMProperty = "J_LENGTH";
                string jobNumberCOMProperty = "J_JNUMBER";
                #endregion UpdateFlags & DB Column Names

                int jobNumber = this.JobNumber;
                int totalTypingTime = 0;
                #region Job Update
                // UpdateTranLog End reports TotalTypingTime, counted from jobStartedTime, before
                // the job is torn down.
                UpdateTranLog(Constants.TranLogEventType.End);
                AudioMethods(audioFunction.PlayStop);

                int transTime = (int)this["J_TRANTIME"];

                // A failed load reports zero new typing time and does not read
                // TypingTimeSinceLastCheck. Otherwise the seconds since the last check are added.
                // Example: 300 new seconds on a J_TRANTIME of 1200 sets J_TYPINGTIME to 1500.
                if (!jobFailedToLoad)
                {
                    totalTypingTime = (int)TypingTimeSinceLastCheck.TotalSeconds;
                }

                clsTypistCurrentJob.SetJobproperty(transTimeCOMProperty, totalTypingTime + transTime);
                // JobLength is in seconds, as the server property is.
                clsTypistCurrentJob.SetJobproperty(jobLengthCOMProperty, this.JobLength);
                clsTypistCurrentJob.SetJobproperty(jobNumberCOMProperty, jobNumber);

                // Scripts see the settings and this job's property object as they stand before
                // anything is sent to the server.
                MainForm.clsScripts.ScriptTypistInfo = MainForm.clsTypistSettings;
                MainForm.clsScripts.ScriptTypistJobInfo = this.clsTypistCurrentJob;
                MainForm.scripts_RunScript(
                    isCompleted ?
                    Constants.ScriptEvent.BeforeJobCompletedIsUpdated :
                    Constants.ScriptEvent.BeforeJobIncompletedIsUpdated);

                // Reading PropertyUpdateRequired copies edits into the row first. The result is
                // also passed on in JobCompletedEventArgs.
                bool saveProperties = PropertyUpdateRequired;
                if (saveProperties)
                {
                    if (Data1Changed)
                    {
                        clsServerRequests.UpdateHidden(jobNumber, this["J_DATA1"].ToString());
                    }
                    // Defaults to two days when the dates are missing or cannot be cast, so the
                    // server then receives 2880 minutes. Otherwise the value is J_STDATE minus
                    // J_REDATE, truncated to whole minutes.
                    TimeSpan timeTaken = new TimeSpan(2, 0, 0, 0);
                    try
                    {
                        if (this["J_STDATE"] != DBNull.Value && this["J_REDATE"] != DBNull.Value)
                        {
                            timeTaken = (DateTime)this["J_STDATE"] - (DateTime)this["J_REDATE"];
                        }
                    }
                    catch (InvalidCastException)
                    {
                        Logger.Debug("Exception trying to retrieve STDATE and REDATE from the DataSet.");
                    }

                    int timeTakenInMinutes = (int)timeTaken.TotalMinutes;
                    clsServerRequests.UpdateJobDetailsByTypist((int)this["J_JNUMBER"],
                        clsTypistSettings.UserId,
                        (int)this["J_PRIORITY"],
                        (int)this["J_DEPT"],
                        (int)this["J_JOBTYPE"],
                        timeTakenInMinutes.ToString(),
                        Utility.GetSafeString(this["J_NOTES"]),
                        Utility.GetSafeString(this["J_USER1"]),
                        Utility.GetSafeString(this["J_USER2"]),
                        Utility.GetSafeString(this["J_USER3"]),
                        Utility.GetSafeString(this["J_USER4"]),
                        Utility.GetSafeString(this["J_USER5"]));
                }

                // Bookmarks are written through WriteBookmarkEvent only when the handler supports
                // them and the job loaded. A missing event ends this step silently; other errors
                // are logged.
                if (audioMethodHandler.SupportsBookmarks)
                {
                    try
                    {
                        if (!jobFailedToLoad)
                        {
                            WriteBookmarkEvent writeBookmarkEvent =
                                eventAggregator.GetEvent<WriteBookmarkEvent>();

                            if (writeBookmarkEvent == null)
                            {
                                throw new BookmarksException(
                                    "Could not get writeBookmarkEvent from the aggregator");
                            }

                            writeBookmarkEvent.Publish(new WriteBookmarkEventArgs());
                        }
                    }
                    catch (BookmarksException)
                    {
                        ;// Do nothing
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(
                            "Error finalizing bookmarks: Unable to write bookmark " +
                            ex.Message
                            );
                    }
                }
                try
                {
                    // EndDocumentManagerSession may write J_URI and the character counts into the
                    // row read further down.
                    if (!jobFailedToLoad && DocumentManagerConfigured)
                    {
                        if (isCompleted)
                        { EndDocumentManagerSession(EndDocumentManagerSessionReason.JobCompleted); }
                        else
                        { EndDocumentManagerSession(EndDocumentManagerSessionReason.JobIncompleted); }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(
                        "Error finalizing managed Document " +
                        ex.Message
                        );
                }

                List<String> filesUploaded = new List<String>();

                // Each changed file is uploaded with a fresh reference number, plus 500000 when
                // the job is not complete. The zip goes first, rebuilt by updateZipFile from the
                // extracted folder. XML, XAML and RTF go when written more than 10 seconds after
                // the job started. Upload failures are logged and do not stop the close.
                if (updateZipFile())
                {
                    filesUploaded.Add(".zip");
                    string fileName = FileNameZip;
                    int reference = uploadReferenceNumber;
                    if (!isCompleted)
                        reference += 500000;
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, reference))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + reference);
                    }
                }
                if (associatedFileUpdated(FilenameXML))
                {
                    filesUploaded.Add(".xml");
                    string fileName = FilenameXML;
                    int reference = uploadReferenceNumber;
                    if (!isCompleted)
                        reference += 500000;
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, reference))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + reference);
                    }
                }

                if (associatedFileUpdated(FilenameXaml))
                {
                    filesUploaded.Add(".xaml");
                    int reference = uploadReferenceNumber;
                    if (!isCompleted)
                        reference += 500000;
                    if (!clsServerRequests.UploadRecordingDirectoryFile(FilenameXaml, reference))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + FilenameXaml + " ref:" + reference);
                    }
                }

                if (associatedFileUpdated(FilenameRTF))
                {
                    filesUploaded.Add(".rtf");
                    string fileName = FilenameRTF;
                    int reference = uploadReferenceNumber;
                    if (!isCompleted)
                        reference += 500000;
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, reference))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + reference);
                    }
                }

                // Position in whole seconds from the cached value, taken before the audio is
                // closed. It stays 0 for jobs without audio length or when the handler is not
                // initialised.
                int lastAudioPosition = 0;
                if ((int)this["J_LENGTH"] > 0 && audioMethodHandler.IsInitialised())
                {
                    lastAudioPosition = this.GetAudioPosition(true) / 1000;
                }

                Logger.Debug("EndJobUpdate-AudioClose");
                // The audio is closed first, so the audio file is sent after the handler has
                // closed it.
                AudioClose(MelteMex.CloseFlag.wsCancel);

                // For the audio file, associatedFileUpdated reports whether bookmarks changed, not
                // the write time.
                if (associatedFileUpdated(FilenameVOX))
                {
                    filesUploaded.Add(".vox");
                    string fileName = FilenameVOX;
                    int reference = uploadReferenceNumber;
                    if (!isCompleted)
                        reference += 500000;
                    if (!clsServerRequests.UploadRecordingDirectoryFile(fileName, reference))
                    {
                        Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + reference);
                    }
                }

                // Incomplete jobs send -1; completed jobs send SrCheckStatus.
                int flag = -1;
                if (isCompleted)
                {
                    flag = SrCheckStatus;
                }
                // Completed jobs keep J_URI only when it is a UNC path or on a network drive; see
                // CheckPathIsNetworkShare.
                string uri = CheckPathIsNetworkShare(Utility.GetSafeString(this["J_URI"]), isCompleted);
                int documentCharacterCount = Utility.GetSafeInt(this["J_DOCUMENTCHARS"]);
                int templateCharacterCount = Utility.GetSafeInt(this["J_TEMPLATECHARS"]);

                if (!clsServerRequests.CompleteTypingEx(jobNumber,
                    totalTypingTime,
                    flag,
                    lastAudioPosition,
                    uri,
                    templateCharacterCount,
                    documentCharacterCount))
                {
                    Logger.Error("TypistCurrentJob.UpdateJob clsServerRequests.CompleteTyping failed for job: " + jobNumber + " flag:" + flag);
                }
                clsServerRequests.Save(false);
                #endregion Job Update

                // loadNewJob passes false and raises its own JobCompleted; playbar closes pass
                // true. startNextJob reaches the event args only for completed jobs.
                if (fireEndJobEvent)
                {
                    JobCompletedEventArgs completedArgs = isCompleted ?
                        new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.prsCompleted, saveProperties, startNextJob) :
                        new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.prsInCompleted, saveProperties, false);

                    OnJobCompleted(completedArgs);

                    MainForm.scripts_RunScript(
                    isCompleted ?
                    Constants.ScriptEvent.WhenJobCompletedIsUpdated :
                    Constants.ScriptEvent.WhenJobIncompletedIsUpdated);

                    if (isCompleted)
                    {
                        if (startNextJob)
                        { MainForm.FireIntegrationEvent(eTypistEvents.JOB_COMPLETE_LOAD_NEXT, string.Empty); }
                        else
                        { MainForm.FireIntegrationEvent(eTypistEvents.JOB_COMPLETE, string.Empty); }
                    }
                    else
                    { MainForm.FireIntegrationEvent(eTypistEvents.JOB_SAVE, string.Empty); }

                    MainForm.FireIntegrationEvent(eTypistEvents.JOB_CLOSE, string.Empty);
                }

                // The extracted attachment folder is emptied whatever the outcome; updateZipFile
                // may already have removed its files.
                SetFolderContentsAttrib(zipPath, FileAttributes.Normal);
                DeleteDirectoryContents(zipPath);

                if (isCompleted)
                {
                    // Local copies are removed only for completed jobs, passing the extensions
                    // that were uploaded.
                    MainForm.DeleteLocalJobFiles(jobNumber, filesUploaded);
                }
                MainForm.IsCompleteJobRequestComplete = true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.UpdateJob", ex);
            }
        }

        /// <summary>
        /// Updates the server with the current audio position and other. Does not close the job.
        /// </summary>
        private void MidJobUpdate(bool SRCheckComplete)
        {
            // Reports progress without closing the job: typing time since the last check and the
            // current position in seconds go through CompleteTypingEx with flags -2. After an SR
            // edit, while a check is still required, it first runs the scripts and adds -8 or -4
            // to the flags: -10 with client adaptation, -6 otherwise. It also sets the new
            // J_SRSTATUS and uploads the RTF file, plus the XAML file if present.
            int jobNumber = this.JobNumber;
            int flags = -2;
            int totalTypingTime = (int)TypingTimeSinceLastCheck.TotalSeconds;

            if (SRCheckComplete && IsSRCheckRequired)
            {
                //send the rtf file to the server, and update the j_flags to send the chars worked this transcription.
                MainForm.scripts_RunScript(Constants.ScriptEvent.WhenSRFormIsClosed);
                MainForm.FireIntegrationEvent(eTypistEvents.JOB_SUBMITTED, currentJobRow["J_JNUMBER"].ToString());
                MainForm.scripts_RunScript(Constants.ScriptEvent.WhenJobIsLoaded);

                if (SRClientAdaptation)
                {
                    flags += -8;
                    // Writing J_SRSTATUS marks currentJobRow Modified, so EndJobUpdate will later
                    // treat the properties as changed.
                    currentJobRow["J_SRSTATUS"] = (int)Constants.jobSRStatusEnum.srDoneUploaded;
                }
                else
                {
                    flags += -4;
                    currentJobRow["J_SRSTATUS"] = (int)Constants.jobSRStatusEnum.srClientAdapt;
                }

                string fileName = FilenameRTF;
                // Mid-job uploads carry the 500000 offset, so clsServerRequests_CompleteUploadFile
                // keeps these local files.
                int reference = uploadReferenceNumber;
                reference = reference + 500000;

                if (!clsServerRequests.UploadFile(fileName, reference))
                {
                    Logger.Error("TypistCurrentJob.MidJobUpdate clsServerRequests.UploadRecordingDirectoryFile failed for file: " + fileName + " ref:" + reference);
                }
                if (File.Exists(FilenameXaml))
                {
                    if (!clsServerRequests.UploadFile(FilenameXaml, uploadReferenceNumber + 500000))
                    {
                        Logger.Error("TypistCurrentJob.MidJobUpdate clsServerRequests.UploadRecordingDirectoryFile failed for file: " + FilenameXaml + " ref:" + (reference + 500000));
                    }
                }
            }

            int lastAudioPosition = 0;
            if (JobLength > 0 && audioMethodHandler.IsInitialised())
            {
                lastAudioPosition = this.GetAudioPosition(true) / 1000;
            }

            // J_URI is sent unchanged here; only EndJobUpdate filters it through
            // CheckPathIsNetworkShare.
            string uri = Utility.GetSafeString(this["J_URI"]);
            int documentCharacterCount = Utility.GetSafeInt(this["J_DOCUMENTCHARS"]);
            int templateCharacterCount = Utility.GetSafeInt(this["J_TEMPLATECHARS"]);

            if (!ClsServerRequests.CompleteTypingEx(jobNumber,
                totalTypingTime,
                flags,
                lastAudioPosition,
                uri,
                templateCharacterCount,
                documentCharacterCount))
            {
                Logger.Error("TypistCurrentJob.MidJobUpdate clsServerRequests.CompleteTyping failed for job: " + jobNumber + " flag:" + flags);
            }
        }

        private String CheckPathIsNetworkShare(String uri, Boolean isCompleted)
        {
            // Returns empty for null or empty input, and the path unchanged when the job is not
            // complete or the path is UNC. Otherwise the first character is matched against each
            // drive letter. A network drive keeps the path; a local drive or no matching drive
            // gives empty. Example: N:\docs\a.docx on a mapped network drive N stays, while
            // C:\docs\a.docx becomes empty.
            if (uri == null)
            {
                return String.Empty;
            }

            if (uri.Length == 0)
            {
                return String.Empty;
            }

            if (!isCompleted)
            {
                return uri;
            }

            if (uri.StartsWith(@"\\"))
            {
                return uri;
            }

            //Get a unique list of all drives and match them against
            //the uri
            DriveInfo[] allDrives = DriveInfo.GetDrives();

            foreach (DriveInfo d in allDrives)
            {
                string driveLetter = d.Name;
                if (uri.Substring(0, 1).ToLower().CompareTo(driveLetter.Substring(0, 1).ToLower()) == 0)
                {
                    DriveType driveType = d.DriveType;
                    if (driveType == DriveType.Network)
                    {
                        return uri;
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }
            ////not found
            return String.Empty;
        }

        private void EndDocumentManagerSession(EndDocumentManagerSessionReason sessionEndReason)
        {
            // Closes an open document with SaveAndClose when DocumentURI exists on disk. Otherwise
            // it uses Save if the manager reports the document saved, else SaveAndClose.
            // Afterwards, if DocumentURI exists, it copies the URI and the character counts into
            // currentJobRow, which marks the row Modified. Errors are logged.
            try
            {
                if (DocumentState == Client.Services.DocumentManagement.State.Open)
                {
                    if (File.Exists(DocumentURI))
                    {
                        if (documentManagerInUse != null)
                        {
                            documentManagerInUse.Close(
                                Client.Services.DocumentManagement.CloseAction.SaveAndClose,
                                String.Empty
                           );
                        }
                    }
                    else
                    {
                        if (this.DocumentSaved)
                        {
                            if (documentManagerInUse != null)
                            {
                                documentManagerInUse.Close(
                                    Client.Services.DocumentManagement.CloseAction.Save,
                                    String.Empty
                                );
                            }
                        }
                        else
                        {
                            if (documentManagerInUse != null)
                            {
                                documentManagerInUse.Close(
                                    Client.Services.DocumentManagement.CloseAction.SaveAndClose,
                                    String.Empty
                                );
                            }
                        }
                    }
                }

                // If the manager reports Closed by now, these values come from the snapshots taken
                // in the document event handlers.
                if (File.Exists(DocumentURI))
                {
                    currentJobRow["J_URI"] = DocumentURI;
                    currentJobRow["J_DOCUMENTCHARS"] = DocumentCharacterCount;
                    currentJobRow["J_TEMPLATECHARS"] = TemplateCharacterCount;
                }
                Logger.Debug(
                    String.Format(
                    "Document Manager successfully finalized document session, updated table: J_URI = {0}, J_DOCUMENTCHARS = {1} J_TEMPLATECHARS = {2}",
                    currentJobRow["J_URI"],
                    currentJobRow["J_DOCUMENTCHARS"],
                    currentJobRow["J_TEMPLATECHARS"]
                    )
                );
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in EndDocumentManagerSession(EndDocumentManagerSessionReasion) while attempting to finalize Document manager actions,\ndocument may not have been saved and/or its URI may not have been correctly added to this job", ex);
            }
        }


        private enum EndDocumentManagerSessionReason
        {
            JobCompleted = 1,
            JobIncompleted = 2
        }

        private void showPlaybar()
        {
            // Marks the job loaded before showing the playbar, and recreates the playbar if it was
            // never built.
            IsJobLoaded = true;
            if (playbarJob == null)
            {
                createPlaybar();
            }
            playbarJob.ShowPlaybar();
        }

        private void hidePlaybar()
        {
            // Marks the job not loaded even when there is no playbar, then hides the playbar and
            // any visible SR correction form.
            IsJobLoaded = false;
            if (playbarJob == null)
            { return; }
            playbarJob.HidePlaybar();
            if (speechRecForm != null && speechRecForm.Visible)
            { speechRecForm.Hide(); }
        }

        private void initClass()
        {
            // Resets per-job state so nothing from the previous job carries into the next;
            // loadNewJob and Clear call it. The typing clocks go to DateTime.MinValue, the zip key
            // to empty, and bytePerSecond back to its unread marker.
            currentJobRow = null;
            currentAuthorRow = null;
            currentDepartmentRow = null;
            currentJobtypeRow = null;
            this.clsTypistCurrentJob.JobPropertyClear();
            userFields.Clear();

            zipFiles.Clear();

            jobStartedTime = DateTime.MinValue;
            lastTypingTimeCheck = DateTime.MinValue;
            data1Changed = false;
            zipFolderUpdated = false;
            zipEncryptionKey = String.Empty;
            typingStatus = TypingStatusEnum.NotTyping;
            recognizedText = null;
            this._DocumentURI = String.Empty;
            this._DocumentSaved = false;
            this._DocumentCharacterCount = 0;
            this._TemplateCharacterCount = 0;

            timeLastMidJobUpdate = DateTime.Now;
            bytePerSecond = -1;
        }

        private void loadComObjectJobProperties(Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob comCurrentJob, DataRow jobRow, IList userFieldsList)
        {
            // Copies every job column into comCurrentJob under its column name, then adds job
            // type, author, department and macro properties. The lookup helpers also set this
            // object's author, department and job type rows and macro, so after a call they
            // describe jobRow.
            for (int i = 0; i < jobRow.ItemArray.GetLength(0); i++)
            {
                string colName = jobRow.Table.Columns[i].ColumnName;
                comCurrentJob.SetJobproperty(colName, jobRow.ItemArray[i]);
            }

            loadJobTypeFields((int)jobRow["J_JOBTYPE"], comCurrentJob, userFieldsList);
            loadAuthorFields((int)jobRow["J_AUTHOR"], comCurrentJob);
            loadDepartmentFields((int)jobRow["J_DEPT"], comCurrentJob);
            loadMacro((int)jobRow["J_DEPT"], (int)jobRow["J_JOBTYPE"], comCurrentJob);
        }

        private void loadAuthorFields(int authorId, Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob comCurrentJob)
        {
            // The first author row matching the filter is kept, and each of its columns is copied
            // as a property. No match leaves currentAuthorRow null, and GetTemplate and
            // documentManagerCreateJobInfo need it set.
            DataRow[] rows = dsLookupData.Tables["AUTHOR"].Select("A_ID = " + authorId);

            if (rows != null && rows.Length > 0)
            {
                currentAuthorRow = rows[0];

                for (int i = 0; i < dsLookupData.Tables["AUTHOR"].Columns.Count; i++)
                {
                    string colName = dsLookupData.Tables["AUTHOR"].Columns[i].ColumnName;
                    comCurrentJob.SetJobproperty(colName, rows[0][i]);
                }
            }
            else
            {
                this.currentAuthorRow = null;
            }
        }

        private void loadDepartmentFields(int deptId, Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob comCurrentJob)
        {
            // Same pattern as loadAuthorFields, for the DEPT table.
            DataRow[] rows = dsLookupData.Tables["DEPT"].Select("D_ID = " + deptId);

            if (rows != null && rows.Length > 0)
            {
                currentDepartmentRow = rows[0];
                for (int i = 0; i < dsLookupData.Tables["DEPT"].Columns.Count; i++)
                {
                    string colName = dsLookupData.Tables["DEPT"].Columns[i].ColumnName;
                    comCurrentJob.SetJobproperty(colName, rows[0][i]);
                }
            }
            else
            {
                currentDepartmentRow = null;
            }
        }

        private void loadMacro(int department, int jobtype, Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob comCurrentJob)
        {
            // Resets macro, then takes DT_MACRO from the first DEPTTYPE row for this department
            // and job type pair. With no such row, macro stays empty and no property is set.
            if (comCurrentJob == null)
            {
                throw new ArgumentNullException("comCurrentJob");
            }
            macro = String.Empty;
            DataRow[] rows = dsLookupData.Tables["DEPTTYPE"].Select("DT_DEPTID = " + department
                + " and DT_JOBTYPE = " + jobtype);

            if (rows != null && rows.Length > 0)
            {
                string colName = "DT_MACRO";
                macro = rows[0]["DT_MACRO"].ToString();
                comCurrentJob.SetJobproperty(colName, macro);
            }

        }

        private void loadJobTypeFields(int jobtypeId, Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob comCurrentJob, IList targetUserFieldList)
        {
            // Collects up to five user fields from the job type's slots JT_UTYPE0 to JT_UTYPE9. T
            // and N count as Text and A as Auto; V and any other code are skipped. Collected
            // fields are numbered in order, so slot and J_USER number can differ. Example: slots 0
            // = T, 1 = V, 2 = A give J_USER1 from slot 0 and J_USER2 from slot 2, and JT_REVIEWF 3
            // marks the second as review key.
            targetUserFieldList.Clear();
            DataRow[] rows = dsLookupData.Tables["JOBTYPE"].Select("JT_ID = " + jobtypeId);

            if (rows != null && rows.Length > 0)
            {
                currentJobtypeRow = rows[0];

                // comCurrentJob may be null, as GetUserFieldDescription passes; then only the list
                // and currentJobtypeRow are set.
                if (comCurrentJob != null)
                {
                    string colName = dsLookupData.Tables["JOBTYPE"].Columns["JT_REVIEWF"].ColumnName;
                    comCurrentJob.SetJobproperty(colName, Utility.GetSafeInt(rows[0]["JT_REVIEWF"]));
                    colName = dsLookupData.Tables["JOBTYPE"].Columns["JT_DESC"].ColumnName;
                    comCurrentJob.SetJobproperty(colName, Utility.GetSafeString(rows[0]["JT_DESC"]));
                }
                for (int i = 0; i < 10; i++)
                {
                    if (targetUserFieldList.Count >= 5)
                    {
                        break;
                    }

                    string fieldType = Utility.GetSafeString(rows[0]["JT_UTYPE" + i]).ToUpper();
                    int fieldTypeCode = 0;
                    switch (fieldType)
                    {
                        case "N":
                        case "T":
                            fieldTypeCode = (int)Constants.jobtypeUserFieldType.Text;
                            break;
                        case "A":
                            fieldTypeCode = (int)Constants.jobtypeUserFieldType.Auto;
                            break;
                        case "V":
                            fieldTypeCode = (int)Constants.jobtypeUserFieldType.Validate;
                            break;
                        default:
                            fieldTypeCode = 0;
                            break;
                    }

                    if (fieldTypeCode == (int)Constants.jobtypeUserFieldType.Text || fieldTypeCode == (int)Constants.jobtypeUserFieldType.Auto)
                    {
                        UserField userField = new UserField();
                        userField.fieldType = fieldType;
                        userField.description = Utility.GetSafeString(rows[0]["JT_UDESC" + i]);
                        userField.type = fieldTypeCode;
                        userField.length = (int)rows[0]["JT_ULEN" + i];
                        userField.mask = Utility.GetSafeString(rows[0]["JT_UMASK" + i]);

                        if ((int)rows[0]["JT_REVIEWF"] == i + 1)
                        {
                            userField.isReviewKey = true;
                        }

                        // Values are read from currentJobRow when a job is loaded.
                        if (currentJobRow != null)
                        {
                            userField.value = Utility.GetSafeString(currentJobRow["J_USER" +
                                (targetUserFieldList.Count + 1)]);
                        }

                        userField.column = "J_USER" + (targetUserFieldList.Count + 1);
                        targetUserFieldList.Add(userField);
                    }
                }
            }
        }

        private bool getJobPassword()
        {
            // Reads the audio file's password data. A failed read refuses the job, and no password
            // accepts it. A found password prompts with JobPasswordForm only when J_PASSWORD marks
            // the job as password protected (1 or 3); OK accepts, and anything else refuses.
            int password = 0;
            GetJobPasswordReturnCode reslt = GetJobAudioEncryptedData(ref password);
            switch (reslt)
            {
                case GetJobPasswordReturnCode.failed:
                    return false;

                case GetJobPasswordReturnCode.noPassword:
                    return true;

                case GetJobPasswordReturnCode.passwordFound:

                    //only bring up the dialog if the job is password protected
                    if (this.JobHasPassword)
                    {
                        JobPasswordForm jobPasswordForm = new JobPasswordForm(password);
                        DialogResult result = jobPasswordForm.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
            }
            return true;
        }

        private bool getJobPassword(string file)
        {
            // Preview variant for a given audio file. It does not consult J_PASSWORD, so a found
            // password always prompts.
            int password = 0;
            GetJobPasswordReturnCode reslt = GetJobAudioEncryptedData(ref password, file);
            switch (reslt)
            {
                case GetJobPasswordReturnCode.failed:
                    return false;

                case GetJobPasswordReturnCode.noPassword:
                    return true;

                case GetJobPasswordReturnCode.passwordFound:
                    JobPasswordForm jobPasswordForm = new JobPasswordForm(password);
                    return jobPasswordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
            return true;
        }

        private bool isPropertyUpdateRequired()
        {
            ////check 11 properties to find out wether the user has changed them.
            ////only if the user has changed them should they be saved.

            propertyUpdateFromComObject("J_STDATE");
            // Pulls each value from clsTypistCurrentJob into currentJobRow. The result then comes
            // from the row's state, so any other write to the row, such as in MidJobUpdate or
            // EndDocumentManagerSession, also counts as a change.
            propertyUpdateFromComObject("J_PRIORITY");
            propertyUpdateFromComObject("J_DEPT");
            propertyUpdateFromComObject("J_JOBTYPE");
            propertyUpdateFromComObject("J_NOTES");
            propertyUpdateFromComObject("J_USER1");
            propertyUpdateFromComObject("J_USER2");
            propertyUpdateFromComObject("J_USER3");
            propertyUpdateFromComObject("J_USER4");
            propertyUpdateFromComObject("J_USER5");
            propertyUpdateFromComObject("J_DATA1");

            if (currentJobRow == null)
            {
                return false;
            }
            else
            {
                return currentJobRow.RowState == DataRowState.Modified;
            }
        }

        private void propertyUpdateFromComObject(string propertyName)
        {
            // Skips when there is no row, no property object, or the property is null. Equals
            // compares boxed values, so a property whose type differs from the column, such as a
            // string against an int, counts as a change and is written into the row. Errors are
            // logged per property.
            try
            {
                if (currentJobRow == null)
                    return;
                if (this.clsTypistCurrentJob == null)
                    return;
                if (this.clsTypistCurrentJob.GetJobproperty(propertyName) == null)
                    return;
                if (!this.clsTypistCurrentJob.GetJobproperty(propertyName).Equals(currentJobRow[propertyName]))
                {
                    currentJobRow[propertyName] = this.clsTypistCurrentJob.GetJobproperty(propertyName);

                    if (propertyName.ToUpper() == "J_DATA1")
                    {
                        data1Changed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(String.Format("Error checking property.{0}", propertyName), ex);
            }
        }

        private void propertiesUpdateFromCurrentJobRow()
        {
            // Opposite direction to isPropertyUpdateRequired: pushes ten row values into
            // clsTypistCurrentJob. J_DATA1 is not included.
            propertyUpdateFromCurrentJobRow("J_STDATE");
            propertyUpdateFromCurrentJobRow("J_PRIORITY");
            propertyUpdateFromCurrentJobRow("J_DEPT");
            propertyUpdateFromCurrentJobRow("J_JOBTYPE");
            propertyUpdateFromCurrentJobRow("J_NOTES");
            propertyUpdateFromCurrentJobRow("J_USER1");
            propertyUpdateFromCurrentJobRow("J_USER2");
            propertyUpdateFromCurrentJobRow("J_USER3");
            propertyUpdateFromCurrentJobRow("J_USER4");
            propertyUpdateFromCurrentJobRow("J_USER5");
        }

        private void propertyUpdateFromCurrentJobRow(string propertyName)
        {
            // Looks up the row's current job type in the JobType table (DataSet table names match
            // case-insensitively when there is a single match), so the job type must exist.
            // JobTypeRules may rewrite the value, and an empty result falls back to the original
            // value. The property is then written unless the row has an Original version and its
            // current value already equals the property.
            var dataRowJobType = LookupData.Tables["JobType"].Select("JT_ID = " + (int)currentJobRow["J_JOBTYPE", DataRowVersion.Current]);
            var val = currentJobRow[propertyName, DataRowVersion.Current].ToString();
            JobTypeRules jobRule = new JobTypeRules();
            jobRule.CheckJobTypeRules(ref val, propertyName, dataRowJobType[0]);
            if (String.IsNullOrEmpty(val)) { val = currentJobRow[propertyName, DataRowVersion.Original].ToString(); }

            if (currentJobRow.HasVersion(DataRowVersion.Original))
            {
                if (!currentJobRow[propertyName, DataRowVersion.Current].Equals(clsTypistCurrentJob.GetJobproperty(propertyName)))
                {
                    clsTypistCurrentJob.SetJobproperty(propertyName, val);
                }
            }
            else
            {
                clsTypistCurrentJob.SetJobproperty(propertyName, val);
            }
        }

        private bool removeZipFolder()
        {
            // True only when the folder existed and was deleted; errors are logged and give false.
            try
            {
                if (Directory.Exists(zipPath))
                {
                    Directory.Delete(zipPath, true);
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.removeZipFolder", ex);
                return false;
            }
        }

        private int zipFilesIndex(string fileName)
        {
            // Compares the full path of each record, ignoring case, with fileName as given, so
            // callers pass full paths. Returns -1 when none matches.
            for (int i = 0; i < zipFiles.Count; i++)
            {
                string fullPathFileName = Path.GetFullPath(((ZipFile)zipFiles[i]).PathAndFileName);
                if (fullPathFileName.ToUpper() == fileName.ToUpper())
                {
                    return i;
                }
            }
            return -1;
        }

        private bool zipFilesChanged()
        {
            // Decides whether the zip needs rebuilding. Without edit permission it returns false;
            // with zipFolderUpdated set, true; with no folder, false. A different file count, an
            // untracked file, or a tracked file whose UTC write time or size differs gives true.
            // Example: saving an extracted attachment changes its write time and makes this true.
            Logger.Debug("zipFilesChanged");
            if (!clsTypistSettings.AllowedToEditJobs)
            {
                Logger.Debug("zipFilesChanged AllowedToEditJobs=false");
                return false;
            }
            if (zipFolderUpdated)
            {
                Logger.Debug("zipFilesChanged zipFolderUpdated=true");
                return true;
            }

            if (!Directory.Exists(zipPath))
            {
                Logger.Debug("zipFilesChanged Directory.Exists=false zipPath=" + zipPath);
                return false;
            }
            string[] fileEntries = Directory.GetFiles(zipPath);
            if (fileEntries.GetLength(0) != zipFiles.Count)
            {
                Logger.Debug("zipFilesChanged zipFiles.Count=" + zipFiles.Count);
                return true;
            }

            foreach (string fileName in fileEntries)
            {
                int zipIndex = zipFilesIndex(fileName);
                if (zipIndex == -1)
                {
                    return true;
                }

                FileInfo fileInfo = new FileInfo(fileName);
                if (((ZipFile)zipFiles[zipIndex]).LastUpdated != fileInfo.LastWriteTimeUtc
                    || ((ZipFile)zipFiles[zipIndex]).Length != fileInfo.Length)
                {
                    Logger.Debug("zipFilesChanged return true");
                    return true;
                }
            }
            Logger.Debug("zipFilesChanged return false");
            return false;
        }

        private bool updateZipFile()
        {
            Logger.Debug("updateZipFile");
            // success starts true and is cleared only on a key read failure or an exception. So
            // the finally block also deletes the extracted files when the method returns early
            // because nothing changed or editing is not allowed.
            bool success = true;
            try
            {

                if (!clsTypistSettings.AllowedToEditJobs)
                {
                    Logger.Debug("updateZipFile AllowedToEditJobs=false");
                    return false;
                }

                if (!zipFilesChanged())
                {
                    Logger.Debug("updateZipFile zipFilesChanged=false");
                    return false;
                }

                //	any error reading the encrypt key in the audio return false
                int password = 0;
                // The key read also refreshes zipEncryptionKey, which becomes the new archive's
                // password.
                if
                    (GetJobAudioEncryptedData(ref password)
                            ==
                            GetJobPasswordReturnCode.failed
                )
                {
                    success = false;
                    Logger.Error("Unable to get encryption key for zip file in updateZipFile");
                    return false;
                }

                //delete the old zip file
                if (File.Exists(FileNameZip))
                {
                    File
                        .Delete(FileNameZip);
                }

                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                {
                    zip.Password = zipEncryptionKey;

                    // Entries go at the archive root, without Zip64 and at compression level 1.
                    zip.UseZip64WhenSaving = Zip64Option.Never;
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.Level1;
                    //add the extracted zip files
                    string[] fileEntries = Directory.GetFiles(zipPath);

                    foreach (string fileName in fileEntries)
                    {
                        ZipEntry zipEntry = zip.AddFile(fileName, "/");
                    }

                    ////create a new zip file
                    zip.Save(FileNameZip);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in updateZipFile", ex);
                success = false;
                return false;
            }
            finally
            {
                try
                {
                    if (success)
                    {
                        string[] fileEntries = Directory.GetFiles(zipPath);
                        foreach (string fileName in fileEntries)
                        {
                            File.Delete(fileName);
                        }
                    }
                }
                catch
                (Exception ex)
                {
                    Logger.Error("Error in updateZipFile finally clause. ", ex);
                }
            }
        }

        private bool associatedFileUpdated(string fileName)
        {
            // Missing files count as unchanged. The audio file counts as changed only when the
            // bookmarks model reports file changes; a null model or an error gives false, so the
            // change is not sent. Other files count when written more than 10 seconds after
            // jobStartedTime. Example: a file written 5 seconds after the job started does not
            // count.
            if (!File.Exists(fileName))
            {
                return false;
            }

            if (fileName.Equals(FilenameVOX))
            {
                try
                {
                    if (propertiesView.Bookmarks == null)
                    {
                        Logger.Warning("Warning bookmarks model was detected as null, check log for bookmark related loading error. For safety reasons bookmark changes will be lost");
                        return false;
                    }
                    return propertiesView.Bookmarks.FileChangesMade;
                }
                catch (Exception ex)
                {
                    Logger.Error("Failed to ascertain if bookmarks where changed. For safety reasons bookmark changes will be lost ", ex.Message);
                    return false;
                }
            }
            else
            {
                FileInfo fileInfo = new FileInfo(fileName);
                TimeSpan dateDifferenece = fileInfo.LastWriteTime - this.jobStartedTime;
                return (dateDifferenece.TotalSeconds > 10);
            }
        }

        private void createPlaybar()
        {
            // Builds the playbar, registers it with ApplicationCommands and routes its Playbar
            // event to playbarJob_Playbar; a failure there is rethrown. Then come the aggregator,
            // the properties view, the bookmark edit view and the properties controller. Failures
            // in these are logged and swallowed by the outer catch, leaving the later ones unset.
            if (playbarJob != null)
            {
                return;
            }
            try
            {
                playbarJob = new PlaybarJob(this, formMain.MainEventAggregator);
                ApplicationCommands.PlaybarJob = playbarJob;
                playbarJob.Playbar += playbarJob_Playbar;
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to initialise the audio playbar. Error: {0}", ex.Message);
                throw;
            }

            try
            {
                eventAggregator = formMain.MainEventAggregator;

                try
                {
                    propertiesView = new PropertiesView(eventAggregator);
                }
                catch (Exception ex)
                {
                    Logger.Error("Failed to initialise the properties View. Error: {0}", ex.Message);
                    throw ex;
                }

                try
                {
                    bookmarkEditView = new Drabetia.Client.Bookmarks.Views.BookmarkEditDiagueBoxView(eventAggregator);
                }
                catch (Exception ex)
                {
                    Logger.Error("Failed to initialise the bookmark add and Edit View. Error: {0}", ex.Message);
                    throw ex;
                }

                propertiesController = new PropertiesController(eventAggregator, this, propertiesView, bookmarkEditView);
                propertiesController.Initialize();
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to initialise the properties Controller. Error: {0}", ex.Message);
                ;
            }
        }

        private void createSpeechRecForm()
        {
            // Created once. Its SpeechRec events go to the same handler as the playbar, so SR edit
            // completion arrives as a playbar reason.
            if (speechRecForm != null)
            {
                return;
            }
            speechRecForm = new SpeechRecCorrectionForm(this);
            speechRecForm.SpeechRec += playbarJob_Playbar;
        }

        private bool AudioOpen()
        {
            try
            {
                // Sets jobLengthString from J_LENGTH first, so PositionString has a length even
                // when opening fails.
                jobLengthString = " / " + MainForm.FormatLengthToHHMMSS(Utility.GetSafeInt(currentJobRow["J_LENGTH"])).ToString("##0:00:00");

                // Fails, clearing currentJobIsOpen, when the audio file is missing or Open returns
                // nonzero.
                if (!MainForm.AudioFileExists(JobNumber))
                {
                    currentJobIsOpen = false;
                    return false;
                }
                else if (audioMethodHandler.Open(MainForm.AudioFileName(JobNumber)) != 0)
                {
                    currentJobIsOpen = false;
                    return false;
                }

                audioMethodHandler.Volume = clsTypistSettings.Volume;
                // Only the field is set, so the handler gets this speed at the next PlayStart
                // through getPlaybackSpeed.
                speed = clsTypistSettings.Speed;
                // cachedLength is recomputed on each open, and jobLengthString is refreshed from
                // it below.
                if (audioMethodHandler.HasEmbeddedAudio)
                {
                    cachedLength = audioMethodHandler.Length;
                }
                else
                {
                    cachedLength = (int)currentJobRow["J_LENGTH"];
                }

                jobLengthString = " / " + MainForm.FormatLengthToHHMMSS(JobLength).ToString("##0:00:00");
                ResetForwardRewindTimer();
                currentJobIsOpen = true;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.AudioOpen", ex);
                currentJobIsOpen = false;
                return false;
            }
        }

        private void AudioClose(MelteMex.CloseFlag closeType)
        {
            Logger.Debug("AudioClose");

            // Pauses before closing when the handler is initialised. The open flag is cleared
            // whenever a handler exists or an error occurs.
            try
            {
                if (audioMethodHandler != null)
                {
                    if (audioMethodHandler.IsInitialised())
                    {
                        audioMethodHandler.PlayPause();
                        audioMethodHandler.Close(closeType);
                    }
                    currentJobIsOpen = false;
                }
            }
            catch (Exception ex)
            {
                currentJobIsOpen = false;
                Logger.Error("Error in AudioClose", ex);
            }
        }

        public bool AudioMethods(audioFunction function)
        {
            // Shorthand with value 0, so a PlayStop issued here rewinds by PauseRewind.
            return AudioMethods(function, 0);
        }

        public bool AudioMethods(audioFunction function, int value)
        {
            // Central dispatcher for playback, block editing and bookmark commands. Jobs with
            // length 0 and manual jobs only raise AudioPlayStopped and return false. Any wind in
            // progress is stopped first. Bookmark cases publish aggregator events and throw
            // BookmarksException to the caller when the event is missing.
            Logger.Debug($"AudioMethods function={function} value={value}");
            if (JobLength == 0 || isManualJob)
            {
                OnAudioPlayStopped(new System.EventArgs());
                return false;
            }

            if (audioMethodHandler.IsWinding())
            {
                StopWinding();
            }

            // While the refresh timer is enabled, commands other than play, stop, volume, speed
            // and position first stop playback with value 1, which skips the pause rewind.
            if (audioRefreshTimer.Enabled && function != audioFunction.PlayStart && function != audioFunction.PlayStop && function != audioFunction.VolumePlus && function != audioFunction.VolumeMinus && function != audioFunction.Speed && function != audioFunction.Position)
            {
                this.AudioMethods(audioFunction.PlayStop, 1);
            }

            switch (function)
            {
                case audioFunction.Clear:
                    audioMethodHandler.BlockClear();
                    break;

                case audioFunction.Cut:
                    audioMethodHandler.BlockCut();
                    MainForm.FireIntegrationEvent(eTypistEvents.COMMAND_CUT_AUDIO, string.Empty);
                    break;

                case audioFunction.MarkStart:
                    audioMethodHandler.BlockMarkStart();
                    break;

                case audioFunction.MarkEnd:
                    audioMethodHandler.BlockMarkEnd();
                    break;

                case audioFunction.Paste:
                    audioMethodHandler.BlockPaste();
                    MainForm.FireIntegrationEvent(eTypistEvents.COMMAND_PASTE_AUDIO, string.Empty);
                    break;

                case audioFunction.GotoAudioBookmark:
                    GotoBookmarkEvent gotoBookmarkEvent =
                        eventAggregator.GetEvent<GotoBookmarkEvent>();

                    if (gotoBookmarkEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get bookmarkGoToEvent from the aggregator");
                    }

                    gotoBookmarkEvent.Publish(
                        new GotoBookmarkEventArgs(value));
                    break;

                //Bookmark Actions
                case  audioFunction.AddBookmark:
                   ShowAddBookmarkDialogEvent showAddBookmarkDialogEvent =
                        eventAggregator.GetEvent<ShowAddBookmarkDialogEvent>();

                    if (showAddBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get bookmarkInsertEvent from the aggregator");
                    }

                    showAddBookmarkDialogEvent.Publish(new ShowAddBookmarkDialogEventArgs());
                    break;

                case  audioFunction.EditSelectedBookmark:
                    ShowEditSelectedBookmarkDialogEvent showEditSelectedBookmarkDialogEvent =
                       eventAggregator.GetEvent<ShowEditSelectedBookmarkDialogEvent>();

                    if (showEditSelectedBookmarkDialogEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get ShowEditSelectedBookmarkDialogEvent from the aggregator");
                    }

                    showEditSelectedBookmarkDialogEvent.Publish(new ShowAddBookmarkDialogEventArgs());
                    break;

                case  audioFunction.NextBookmark:
                    GotoNextBookmarkEvent gotoNextBookmarkEvent =
                        eventAggregator.GetEvent<GotoNextBookmarkEvent>();

                    if (gotoNextBookmarkEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get nextBookmarkEvent from the aggregator");
                    }

                    gotoNextBookmarkEvent.Publish(new GotoNextBookmarkEventArgs());
                    break;

                case  audioFunction.PreviousBookmark:
                    GotoPreviousBookmarkEvent gotoPreviousBookmarkEvent =
                        eventAggregator.GetEvent<GotoPreviousBookmarkEvent>();

                    if (gotoPreviousBookmarkEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get previousBookmarkEvent from the aggregator");
                    }

                    gotoPreviousBookmarkEvent.Publish(new GotoPreviousBookmarkEventArgs());
                    break;

                case  audioFunction.DeleteBookmark:
                    DeleteSelectedBookmarkEvent deleteSelectedBookmarkEvent =
                        eventAggregator.GetEvent<DeleteSelectedBookmarkEvent>();

                    if (deleteSelectedBookmarkEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get deleteSelectedBookmarkEvent from the aggregator");
                    }

                    deleteSelectedBookmarkEvent.Publish(new DeleteSelectedBookmarkEventArgs());
                    break;

                case  audioFunction.DeleteAllBookmarks:
                    DeleteAllBookmarksEvent deleteAllBookmarksEvent =
                        eventAggregator.GetEvent<DeleteAllBookmarksEvent>();

                    if (deleteAllBookmarksEvent == null)
                    {
                        throw new BookmarksException(
                            "Could not get deleteAllBookmarksEvent from the aggregator");
                    }

                    deleteAllBookmarksEvent.Publish(new DeleteAllBookmarksEventArgs());
                    break;

                case  audioFunction.PlayStart:
                    // Starts only when not already playing, passing the job length and the speed
                    // percentage, and starts the refresh timer that drives mid-job updates.
                    if (!audioMethodHandler.IsPlaying())
                    {
                        audioMethodHandler.PlayStart(this.JobLength, (short)getPlaybackSpeed());
                        this.audioRefreshTimer.Interval = 100;
                        audioRefreshTimer.Start();
                        MainForm.FireIntegrationEvent(eTypistEvents.PLAY_START, string.Empty);
                        this.OnAudioPlayStarted(new System.EventArgs());
                        try
                        {
                            PlayVoxStartEvent playVoxStartEvent =
                                eventAggregator.GetEvent<PlayVoxStartEvent>();

                            if (playVoxStartEvent == null)
                            {
                                throw new ContollerIndependentException(
                                    "Could not get playVoxStartEvent from the aggregator");
                            }

                            playVoxStartEvent.Publish(new PlayVoxStartEventArgs());
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(
                                "Was unable to Publish playVoxStartEvent Event",
                                ex
                                );
                        }
                    }
                    break;

                case  audioFunction.PlayStop:
                    // Pauses only when not already stopped.
                    if (!audioMethodHandler.IsStopped())
                    {
                        audioMethodHandler.PlayPause();
                        MainForm.FireIntegrationEvent(eTypistEvents.PLAY_STOP, string.Empty);
                        OnAudioPlayStopped(new System.EventArgs());

                        // Value 1 keeps the exact position. Otherwise playback steps back
                        // PauseRewind seconds from the live position: 30000 ms with PauseRewind 2
                        // goes to 28000 ms.
                        if (value != 1)
                        {
                            int gotoPosition = this.GetAudioPosition(false);
                            Logger.Debug("Reposition GetAudioPosition=" + gotoPosition + " PauseRewind=" + clsTypistSettings.PauseRewind);
                            audioMethodHandler.Reposition(GetAudioPosition(false) - (clsTypistSettings.PauseRewind * 1000));
                        }
                        try
                        {
                            PlayVoxStopEvent playVoxStopEvent =
                                eventAggregator.GetEvent<PlayVoxStopEvent>();

                            if (playVoxStopEvent == null)
                            {
                                throw new ContollerIndependentException(
                                    "Could not get playVoxStopEvent from the aggregator");
                            }

                            playVoxStopEvent.Publish(new PlayVoxStopEventArgs());
                        }
                        catch (BookmarksException bookmarksException)
                        {
                            Logger.Debug("AudioMethods BookmarksException=", bookmarksException);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(
                                "Was unable to Publish playVoxStartEvent Event",
                                ex
                            );
                        }
                    }
                    break;

                case  audioFunction.WindForward:
                    if (!audioMethodHandler.IsWinding())
                    {
                        windDirection = audioFunction.WindForward;
                        StartWinding();
                    }
                    break;

                case  audioFunction.WindBackwards:
                    if (!audioMethodHandler.IsWinding())
                    {
                        windDirection = audioFunction.WindBackwards;
                        StartWinding();
                    }
                    break;

                case  audioFunction.BeginningOfAudio:
                    audioMethodHandler.BeginningOfFile();
                    MainForm.FireIntegrationEvent(eTypistEvents.BEGIN_AUDIO, string.Empty);
                    break;

                case  audioFunction.EndOfFile:
                    audioMethodHandler.EndOfFile(this.JobLength);
                    MainForm.FireIntegrationEvent(eTypistEvents.END_AUDIO, string.Empty);
                    break;

                case  audioFunction.Position:

                    // value is a slider position from 0 to 10000, as PositionSlider produces.
                    // Example: JobLength 90 and value 2500 give 90000 * 2500 / 10000 = 22500 ms.
                    // Playing audio is paused, moved and restarted.
                    if (audioMethodHandler.IsPlaying())
                    {
                        audioMethodHandler.PlayPause();
                        Logger.Debug($"audioFunction.Position IsPlaying=true JobLength={JobLength} value={value}");
                        audioMethodHandler.Reposition(
                            (double)(JobLength * 1000) * value / 10000.0
                            );
                        audioMethodHandler.PlayStart(this.JobLength, getPlaybackSpeed());
                    }
                    else
                    {
                        Logger.Debug($"audioFunction.Position IsPlaying=false JobLength={JobLength} value={value}");
                        audioMethodHandler.Reposition(
                            (double)(JobLength * 1000) * value / 10000.0
                            );
                    }
                    MainForm.FireIntegrationEvent(eTypistEvents.CURRENT_POSITION, string.Empty);
                    break;

                case  audioFunction.GotoAudioPosition:
                    // value goes to PositionAbsolute unchanged, together with the speed
                    // percentage.
                    audioMethodHandler.PositionAbsolute(value, getPlaybackSpeed());
                    MainForm.FireIntegrationEvent(eTypistEvents.CURRENT_POSITION, string.Empty);
                    break;

                case  audioFunction.VolumePlus:
                    // Returns at once when the handler cannot change volume. Values above 10 are
                    // sent as 10.
                    if (!audioMethodHandler.SupportsVolumeChange)
                    return true;

                    if (value < 0)
                    {
                        clsTypistSettings.Volume = 0;
                    }
                    audioMethodHandler.Volume = value > 10 ? 10 : value;
                    break;

                case  audioFunction.Speed:
                    // Clamps the step to 0..10 and applies it at once only to playing audio;
                    // stopped audio picks it up at the next PlayStart. Example: 12 becomes 10,
                    // which plays at 200 percent.
                    if (value < 0)
                    {
                        speed = 0;
                    }
                    else
                    {
                        speed = value > 10 ? 10 : value;
                    }
                    //need to get the playback rate from the interactive rate setup
                    if (audioMethodHandler.IsPlaying())
                    {
                        audioMethodHandler.Speed(getPlaybackSpeed());
                    }
                    break;
            }
            return true;
        }

        #region Private Declarations

        private void StartWinding()
        {
            // Begins a wind in windDirection. Within 500 ms of the end (forward) or the start
            // (backward), it jumps to that end and reports a stop instead. Otherwise it takes one
            // step, reports the start and restarts the wind timer from its normal interval.
            if (audioMethodHandler.IsWinding())
            {
                return;
            }

            if (windDirection == audioFunction.WindForward)
            {
                if (audioMethodHandler.Position + 500 > this.JobLength*1000)
                {
                    audioMethodHandler.EndOfFile(this.JobLength);
                    OnAudioWindStopped(new System.EventArgs());
                    MainForm.FireIntegrationEvent(eTypistEvents.WIND_FORWARD_STOP, string.Empty);
                    return;
                }
                audioMethodHandler.Forward();
                MainForm.FireIntegrationEvent(eTypistEvents.WIND_FORWARD, string.Empty);
                OnAudioWindStarted(new AudioWindEventArgs(true));
            }
            else if (windDirection == audioFunction.WindBackwards)
            {
                if (audioMethodHandler.Position - 500 < 0)
                {
                    audioMethodHandler.BeginningOfFile();
                    OnAudioWindStopped(new System.EventArgs());
                    MainForm.FireIntegrationEvent(eTypistEvents.WIND_BACKWARDS_STOP, string.Empty);
                    return;
                }
                audioMethodHandler.Rewind();
                MainForm.FireIntegrationEvent(eTypistEvents.WIND_BACKWARDS, string.Empty);
                OnAudioWindStarted(new AudioWindEventArgs(false));
            }

            ResetForwardRewindTimer();
            forwardRewindTimer.Start();
        }

        private void StopWinding()
        {
            // Acts only while winding: resets the timer, stops the handler and reports the stop
            // for the current direction.
            if (!audioMethodHandler.IsWinding())
            {
                return;
            }

            ResetForwardRewindTimer();
            audioMethodHandler.WindStop();
            OnAudioWindStopped(new System.EventArgs());

            if (windDirection == audioFunction.WindForward)
            {
                MainForm.FireIntegrationEvent(eTypistEvents.WIND_FORWARD_STOP, string.Empty);
            }
            else if (windDirection == audioFunction.WindBackwards)
            {

                MainForm.FireIntegrationEvent(eTypistEvents.WIND_BACKWARDS_STOP, string.Empty);
            }
        }

        private void ResetForwardRewindTimer()
        {
            // The normal tick is 500 divided by NormalRewind ms, so NormalRewind 5 gives 100 ms.
            // This also clears the acceleration state and stops the timer, so StartWinding must
            // start it again.
            forwardRewindTimer.Interval = (500d / ClsTypistSettings.NormalRewind);
            windingSecondsCounter = 0;
            fastRewind = false;
            forwardRewindTimer.Stop();
        }

        int WindAmount { get; set; }

        /// <summary>
        /// fastRewind is set once winding has run past 3000 ms of ticks; windingSecondsCounter sums
        /// tick intervals in milliseconds.
        /// </summary>
        private bool fastRewind;
        private int windingSecondsCounter;

        #endregion

        private int getPlaybackSpeed()
        {
            // Maps speed steps to a percentage: 0 to 4 give 70, 74, 78, 85 and 95; 5 gives 100; 6
            // to 10 give speed * 20, that is 120 to 200; negative values give 100. Example: 7
            // gives 140.
            if (speed == 5)
            {
                return 100;
            }
            else if (speed >= 5)
            {
                return speed * 20 + 0;
            }
            else
            {
                switch (speed)
                {
                    case 0:
                        return 70;

                    case 1:
                        return 74;

                    case 2:
                        return 78;

                    case 3:
                        return 85;

                    case 4:
                        return 95;

                    default:
                        return 100;
                }
            }
        }

        /// <summary>
        /// Returns the current playback position in miliseconds of the audio file that is loaded.
        /// </summary>
        /// <returns></returns>
        private int GetAudioPosition(bool getCached)
        {
            // With getCached true, returns the last cached milliseconds without asking the
            // handler. With false, reads the handler and stores the result through CachedPosition,
            // which publishes the change.
            int currentPosition = this.CachedPosition;
            if (!getCached)
            {
                currentPosition = audioMethodHandler.Position;
                CachedPosition = currentPosition;
            }
            return currentPosition;
        }

        /// <summary>
        /// Load a new instance of the COM object job properties into this job
        /// </summary>
        public void RefreshJobProperties()
        {
            // Copies the row into clsTypistCurrentJob again without clearing it first, and
            // rebuilds userFields and the lookup rows.
            loadComObjectJobProperties(clsTypistCurrentJob, currentJobRow, userFields);
        }

        #region External Update Events

        public void MoveFailed(int jobNumber)
        {
            // Acts only for the loaded job while a job is active. Setting NotTyping first makes
            // playbarJob_Playbar ignore later events for it. The playbar is hidden and
            // JobCompleted reports prsMoveFailed, with no server update.
            if (typingStatus != TypingStatusEnum.NotTyping && jobNumber == JobNumber)
            {
                this.typingStatus = TypingStatusEnum.NotTyping;
                hidePlaybar();
                JobCompletedEventArgs args = new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.prsMoveFailed,
                    false, false);
                OnJobCompleted(args);
            }
        }

        public void JobStatusChanged(int jobNumber)
        {
            // Same rules as MoveFailed, reporting prsJobStatusChange.
            if (typingStatus != TypingStatusEnum.NotTyping && jobNumber == JobNumber)
            {
                typingStatus = TypingStatusEnum.NotTyping;
                hidePlaybar();
                JobCompletedEventArgs args = new JobCompletedEventArgs(JobNumber, Constants.playbarCloseReason.prsJobStatusChange,
                    false, false);
                OnJobCompleted(args);
            }
        }

        #endregion

        public Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob GetComCurrentJob
            (DataRow jobRow)
        {
            // Builds a separate property object for any row, with its own throwaway user field
            // list. It uses the same lookup helpers as loadNewJob, so it also sets this object's
            // author, department and job type rows and macro to those of jobRow.
            Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob comCurrentJob = new
                Drabetia.Dictation.Client.Client2.clswsiTypistCurrentJob();
            comCurrentJob.JobPropertyClear();
            ArrayList userFieldsList = new ArrayList();
            loadComObjectJobProperties(comCurrentJob, jobRow, userFieldsList);
            return comCurrentJob;
        }

        public void UpdateTranLog(Constants.TranLogEventType EventType)
        {
            string logEvent;
            DateTime now = DateTime.Now;

            int workingTime = 0;
            int breakTime = 0;
            int jobNum = 0;
            // Seconds since the previous sent event; the cases below may override or adjust it.
            int inactiveTime = (int)(now - timeInactivityStarted).TotalSeconds;
            // A non-End event while a job is active, or End while not typing, is logged as an
            // error but still sent.
            if (EventType != Constants.TranLogEventType.End && typingStatus != TypingStatusEnum.NotTyping)
            {
                Logger.Error("UpdateTranLog called with eventype: " + EventType + " when TypingStatusEnum = " + TypingStatus);
            }

            switch (EventType)
            {
                case Constants.TranLogEventType.Logon:
                    timeInactivityStarted = now;
                    inactiveTime = 0;
                    logEvent = "L";
                    break;

                case Constants.TranLogEventType.Logoff:
                    logEvent = "O";
                    break;

                case Constants.TranLogEventType.BreakStart:
                    logEvent = "B";
                    timeBreakStarted = now;
                    break;

                case Constants.TranLogEventType.BreakEnd:
                    logEvent = "E";
                    inactiveTime = 0;
                    breakTime = (int)(now - timeBreakStarted).TotalSeconds;
                    break;

                // Typing time is taken out of the idle time. Example: 600 s since the last event
                // with 420 s of typing reports 180 s inactive and 420 s working.
                case Constants.TranLogEventType.End:
                    logEvent = "J";
                    workingTime = (int)(TotalTypingTime).TotalSeconds;
                    inactiveTime -= workingTime;
                    if (typingStatus == TypingStatusEnum.NotTyping)
                    {
                        Logger.Error("UpdateTranLog called with eventype: " + EventType + " when TypingStatusEnum = " + TypingStatus);
                    }
                    jobNum = this.JobNumber;
                    break;

                // Unknown types are not sent and leave the idle clock running.
                default:
                    Logger.Error("Invalid Eventtype:" + EventType + " in UpdateTranLog");
                    return;
            }

            // Every sent event restarts the idle clock.
            timeInactivityStarted = now;

            clsServerRequests.UpdateTypistLog(now, logEvent, inactiveTime, breakTime, jobNum, workingTime);
        }

        public object Department(string columnName)
        {
            // Returns an empty string when no department row is loaded or the column is DBNull. An
            // unknown column name throws from IsNull.
            if (currentDepartmentRow == null)
            {
                return string.Empty;
            }
            if (!currentDepartmentRow.IsNull(columnName))
            {
                return currentDepartmentRow[columnName];
            }
            return string.Empty;
        }

        public object Jobtype(string columnName)
        {
            // Same rules as Department, for the job type row.
            if (currentJobtypeRow == null)
            {
                return string.Empty;
            }
            if (!currentJobtypeRow.IsNull(columnName))
            {
                return currentJobtypeRow[columnName];
            }
            return string.Empty;
        }

        public object Author(string columnName)
        {
            // Same rules as Department, for the author row.
            if (currentAuthorRow == null)
            {
                return string.Empty;
            }
            if (!currentAuthorRow.IsNull(columnName))
            {
                return currentAuthorRow[columnName];
            }
            return string.Empty;
        }

        public object UserField(int index, string columnName)
        {
            // index is 1-based over userFields, and out-of-range indexes give empty. Any J_USER
            // name returns the indexed field's value, whatever its number: UserField(2, "J_USER5")
            // gives field 2's value. Unknown names give empty.
            if (index < 1 || index > userFields.Count)
            {
                return string.Empty;
            }
            switch (columnName.ToUpper())
            {
                case "J_USER":
                case "J_USER1":
                case "J_USER2":
                case "J_USER3":
                case "J_USER4":
                case "J_USER5":
                    return ((UserField)userFields[index - 1]).value;

                case "JT_UDESC":
                    return ((UserField)userFields[index - 1]).description;

                case "JT_ULEN":
                    return ((UserField)userFields[index - 1]).length;

                case "JT_UMASK":
                    return ((UserField)userFields[index - 1]).mask;

                case "JT_UTYPE":
                    return ((UserField)userFields[index - 1]).fieldType;

                case "JT_REVIEWF":
                    return ((UserField)userFields[index - 1]).isReviewKey;

                case "JT_UTYPEENUM":
                    return ((UserField)userFields[index - 1]).type;

                case "COLUMN":
                    return ((UserField)userFields[index - 1]).column;

                default:
                    return string.Empty;
            }
        }

        public void Clear()
        {
            // Resets per-job state only; the playbar, audio handler and document managers are left
            // as they are.
            initClass();
        }

        public bool ZipExtractFiles()
        {
            // Rebuilds the attachment folder from the job's zip. It clears the list, resets
            // attributes and empties the folder, extracts with zipEncryptionKey, and registers
            // each extracted file through ZipAddFile. With no zip it returns false and leaves the
            // folder empty. A file under 23 bytes is deleted when writable and also gives false.
            // Errors are logged and give false.
            try
            {
                zipFiles.Clear();

                if (Directory.Exists(zipPath))
                {
                    SetFolderContentsAttrib(zipPath, FileAttributes.Normal);
                    DeleteDirectoryContents(zipPath);
                }
                Directory.CreateDirectory(zipPath);

                if (!File.Exists(FileNameZip))
                {
                    return false;
                }
                FileInfo fileInfo = new FileInfo(FileNameZip);
                if (fileInfo.Length >= 23)
                {
                    ExtractZip(FileNameZip, zipPath, zipEncryptionKey);
                }
                else
                {
                    if (haveAccess(FileNameZip, true, System.Security.Permissions.FileIOPermissionAccess.AllAccess))
                        File.Delete(FileNameZip);
                    return false;
                }

                string[] fileEntries = Directory.GetFiles(zipPath);

                // The files already sit in zipPath, so ZipAddFile records them without copying.
                foreach (string fileName in fileEntries)
                {
                    ZipAddFile(fileName, false);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in extractZipFiles", ex);
                return false;
            }
        }

        private void ExtractZip(string FileNameZip, string zipPath, string password)
        {
            // create a directory if needed
            if (string.IsNullOrWhiteSpace(zipPath))
            {
                throw new Exception("The File " + zipPath + " Does not exist.");
            }

            if (Directory.Exists(zipPath) == false)
            {
                Directory.CreateDirectory(zipPath);
            }

            // The trailing separator keeps a sibling folder that shares the prefix, such as
            // TempZipFiles420 beside TempZipFiles42, from passing the StartsWith test.
            string baseFolder = Path.GetFullPath(zipPath);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }

            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(FileNameZip))
            {
                zip.Password = password;
                foreach (ZipEntry entry in zip)
                {
                    string targetPath = Path.GetFullPath(Path.Combine(baseFolder, entry.FileName));
                    if (!targetPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Warning("Skipping zip entry outside the extraction folder: " + entry.FileName);
                        continue;
                    }
                    entry.Extract(zipPath);
                }
            }
        }

        public bool ZipAddFile(string fileName, bool addAsLink)
        {
            // Brings a file into the attachment folder and records it; with addAsLink, a shortcut
            // to the file is made and used in its place. Files outside zipPath are copied in,
            // replacing any same-named file and its record. A name already recorded is accepted
            // without a new record. The record takes the copy's path, the source file's size and
            // UTC write time, and a type from the extension.
            try
            {
                if (!Directory.Exists(zipPath))
                {
                    Directory.CreateDirectory(zipPath);
                }

                if (!File.Exists(fileName))
                {
                    return false;
                }

                String folder = Path.GetDirectoryName(fileName);
                string copyToFileName = Path.Combine(zipPath, Path.GetFileName(fileName));

                if (addAsLink)
                {
                    fileName = CreateShortcutFile(fileName);
                    copyToFileName = Path.Combine(zipPath, Path.GetFileName(fileName));
                }

                // Marks the folder changed for zipFilesChanged as soon as the source file is known
                // to exist.
                zipFolderUpdated = true;
                if (folder.ToUpper() != zipPath.ToUpper())
                {
                    zipDeleteFile(copyToFileName);

                    File.Copy(fileName, copyToFileName);
                }

                if (zipContainsFile(fileName))
                {
                    return true;
                }

                FileInfo fileInfo = new FileInfo(fileName);

                Constants.fileTypeEnum type = Constants.fileTypeEnum.OtherFile;
                // The extension match ignores case; anything not listed is OtherFile.
                switch (Path.GetExtension(fileName).ToUpper())
                {
                    case ".DOCX":
                        type = Constants.fileTypeEnum.MSWord2007;
                        break;

                    case ".DOC":
                        type = Constants.fileTypeEnum.MSWord;
                        break;

                    case ".RTF":
                        type = Constants.fileTypeEnum.RTF;
                        break;

                    case ".XML":
                        type = Constants.fileTypeEnum.XML;
                        break;

                    case ".PDF":
                        type = Constants.fileTypeEnum.PDF;
                        break;

                    case ".ZIP":
                        type = Constants.fileTypeEnum.ZipFile;
                        break;

                    case ".TXT":
                        type = Constants.fileTypeEnum.TXT;
                        break;

                    case ".PPT":
                    case ".PPTX":
                        type = Constants.fileTypeEnum.PowerPoint;
                        break;

                    case ".WAV":
                    case ".MP3":
                    case ".DSS":
                    case ".DS2":
                    case ".WMA":
                        type = Constants.fileTypeEnum.AudioFile;
                        break;

                    case ".XLS":
                    case ".XLSX":
                        type = Constants.fileTypeEnum.Excel;
                        break;

                    case ".HTML":
                    case ".HTM":
                        type = Constants.fileTypeEnum.Html;
                        break;

                    case ".BMP":
                    case ".PNG":
                    case ".JPG":
                        type = Constants.fileTypeEnum.Image;
                        break;
                }

                bool hiddenFile = false;
                // The hidden flag is set when the name is the job number padded to eight digits,
                // such as 00000042.rtf for job 42; zipFindAttachedJobDocument looks for these.
                if (Path.GetFileNameWithoutExtension(copyToFileName) == JobNumber.ToString("00000000"))
                {
                    hiddenFile = true;
                }
                ZipFile zipFile = new ZipFile(copyToFileName, fileInfo.Length, fileInfo.LastWriteTimeUtc, type, hiddenFile);
                zipFiles.Add(zipFile);
                MainForm.FireIntegrationEvent(eTypistEvents.JOB_FILE_ADDED, zipFile.FileName);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in addZipFile", ex);
                return false;
            }
        }

        private string CreateShortcutFile(string fileName)
        {
            // Makes a .lnk shortcut named after the file in a LnkFiles folder under the temp path,
            // emptying that folder first so it holds one shortcut at a time. The user is warned
            // through an error prompt when the target is not on a network path, but the shortcut
            // is still returned.
            string shortcutFolder = Path.Combine(Path.GetTempPath(), "DrabeTia", "LnkFiles");

            if (!Directory.Exists(shortcutFolder))
            {
                Directory.CreateDirectory(shortcutFolder);
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(shortcutFolder);
            foreach (FileInfo file in directoryInfo.GetFiles())
            {
                file.Delete();
            }

            string shortcutPath = Path.Combine(shortcutFolder, Path.GetFileName(fileName)) + ".lnk";

            IWshRuntimeLibrary.WshShellClass wshShellAsShortcut = new IWshRuntimeLibrary.WshShellClass();

            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wshShellAsShortcut.CreateShortcut(shortcutPath);
            shortcut.TargetPath = fileName;
            shortcut.Description = Path.GetFileName(fileName);
            shortcut.WindowStyle = 1;
            shortcut.WorkingDirectory = Path.GetFullPath(fileName);

            shortcut.Save();
            if (!PathIsNetworkPath(fileName))
            {
                MainForm.ShowErrorPrompt("You should not be attaching links to local files on your PC", null);
            }

            return shortcutPath;
        }

        // used to determine if the path is a network share
        [DllImport("shlwapi.dll")]
        private static extern bool PathIsNetworkPath(string pszPath);

        public bool zipContainsFile(string FilePath)
        {
            // Compares file names only, ignoring folder and case, so a same-named file from any
            // folder counts as present.
            string fileName = Path.GetFileName(FilePath).ToUpper();
            foreach (ZipFile zipFile in zipFiles)
            {
                if (zipFile.FileName.ToUpper() == fileName)
                {
                    return true;
                }
            }
            return false;
        }

        public string zipFindAttachedJobDocument()
        {
            try
            {
                // Returns the first hidden record whose name is the padded job number with an .rtf
                // or .docx extension, or empty when there is none. LoadDocumentManager uses it
                // when J_URI is empty.
                string jobNumber = JobNumber.ToString("00000000");
                foreach (ZipFile zipFile in zipFiles)
                {
                    if (zipFile.HiddenFile &&
                        Path.GetFileNameWithoutExtension(zipFile.FileName) == jobNumber
                    )
                    {
                        string ext = Path.GetExtension(zipFile.FileName).ToLower();
                        if (ext == ".rtf" || ext == ".docx")
                        {
                            return zipFile.PathAndFileName;
                        }
                    }
                }
                return String.Empty;
            }
            catch (Exception e)
            {
                Logger.Error("Exception in DrabeTia.Client.TypistCurrentJob.zipFindAttachedJobDocument", e);
                return String.Empty;
            }
        }

        public string zipGetZipAttachedJobDocumentName()
        {
            try
            {
                // Only builds the path of the job-numbered RTF inside zipPath; the file need not
                // exist.
                return Path.Combine(this.zipPath, (JobNumber.ToString("00000000") + ".rtf"));
            }
            catch (Exception e)
            {
                Logger.Error("Exception in DrabeTia.Client.TypistCurrentJob.zipGetZipAttachedJobDocumentName", e);
                return String.Empty;
            }
        }

        public bool zipDeleteFile(string fileName)
        {
            try
            {
                // Deletes a file only when it sits directly in zipPath, compared
                // case-insensitively after full-path resolution. It clears the file's attributes
                // first, then removes its record and notifies integrations. An IOException, such
                // as the file being in use, gives false with a debug log.
                fileName = Path.GetFullPath(fileName);

                if (!File.Exists(fileName))
                {
                    return false;
                }

                string folder = Path.GetDirectoryName(fileName);

                if (!folder.Equals(Path.GetFullPath(zipPath), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                if (File.Exists(fileName))
                {
                    SetFileAttributes(fileName, FileAttributes.Normal);
                    File.Delete(fileName);
                    zipFolderUpdated = true;
                }

                int index = zipFilesIndex(fileName);
                if (index != -1)
                {
                    zipFiles.RemoveAt(index);
                    MainForm.FireIntegrationEvent(eTypistEvents.JOB_FILE_DELETED, fileName);
                }

                return true;
            }
            catch (IOException ie)
            {
                // Thrown if file is already opened
                Logger.Debug("Caught IOException in TypistCurrentJob.DeleteZipFile:" + ie.Message);
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.DeleteZipFile", ex);
                return false;
            }
        }

        public GetJobPasswordReturnCode GetJobAudioEncryptedData(ref int password)
        {
            try
            {
                // Jobs without audio length and manual jobs report no password without reading any
                // file, so zipEncryptionKey keeps its current value. A missing audio file is a
                // failure.
                password = 0;
                if ((int)this["J_LENGTH"] <= 0)
                {
                    return GetJobPasswordReturnCode.noPassword;
                }

                if ((int)this["J_SOURCE"] == (int)Constants.jobSourceType.srManual)
                {
                    return GetJobPasswordReturnCode.noPassword;
                }

                string audioFilename = MainForm.AudioFileName(JobNumber);

                if (!MainForm.AudioFileExists(JobNumber))
                {
                    return GetJobPasswordReturnCode.failed;
                }

                return GetJobAudioEncryptedData(ref password, audioFilename);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in readPasswordFromAudioFile", ex);
                return GetJobPasswordReturnCode.failed;
            }
        }

        public GetJobPasswordReturnCode GetJobAudioEncryptedData(ref int password, string audioFilename)
        {
            // Reads two 4-byte integers at fixed offsets, with BitConverter's machine byte order,
            // from files of at least 10748 bytes. The first becomes the zip key as "KB" followed
            // by its decimal form. The second is the password, where 500 and -1 count as none.
            // Shorter files or short reads fail. Example: a second value of 1234 gives
            // passwordFound with 1234.
            FileInfo fileInfo = new FileInfo(audioFilename);
            if (fileInfo.Length >= 10748)
            {
                FileStream fs = System.IO.File.Open(audioFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fs.Seek(10052, SeekOrigin.Begin);
                byte[] encryptKeyInByteArray = new byte[4];
                int bytesRead = fs.Read(encryptKeyInByteArray, 0, 4);
                if (bytesRead != 4)
                {
                    fs.Close();
                    return GetJobPasswordReturnCode.failed;
                }
                else
                {
                    // The key is stored before the password read, so it is updated even if that
                    // read fails.
                    zipEncryptionKey = "KB" + BitConverter.ToInt32(encryptKeyInByteArray, 0);
                }

                fs.Seek(10060, SeekOrigin.Begin);

                bytesRead = fs.Read(encryptKeyInByteArray, 0, 4);
                if (bytesRead != 4)
                {
                    fs.Close();
                    return GetJobPasswordReturnCode.failed;
                }
                fs.Close();
                password = BitConverter.ToInt32(encryptKeyInByteArray, 0);

                if (password == 500 || password == -1)
                {
                    password = 0;
                }

                if (password != 0)
                {
                    return GetJobPasswordReturnCode.passwordFound;
                }
                else
                {
                    return GetJobPasswordReturnCode.noPassword;
                }
            }
            return GetJobPasswordReturnCode.failed;
        }

        public void PropertiesSave()
        {
            // Pushes row values into clsTypistCurrentJob, the reverse of the copy made by
            // PropertyUpdateRequired.
            propertiesUpdateFromCurrentJobRow();
        }

        public string GetUserFieldDescription(int JobtypeId, string ColumnName)
        {
            try
            {
                // Reloads the user field list only when the job type id differs from the cached
                // one, passing no property object. loadJobTypeFields still sets currentJobtypeRow
                // to that job type. Matches the J_USERn column name exactly; returns empty when
                // not found or on error.
                if (JobtypeId != userFieldListJobtypeId)
                {
                    userFieldList.Clear();
                    loadJobTypeFields(JobtypeId, null, userFieldList);
                    userFieldListJobtypeId = JobtypeId;
                }
                foreach (UserField uf in userFieldList)
                {
                    if (uf.column == ColumnName)
                    {
                        return uf.description;
                    }
                }

                return String.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error("Exception in TypistCurrentJob.GetUserFieldDetails", ex);
                return String.Empty;
            }
        }

        /// <summary>
        /// Get User Field Type.
        /// </summary>
        /// <param name="udfDbIndex">USER_FIELD (i.e 0, 1, ...) </param>
        /// <returns></returns>
        public Constants.jobtypeUserFieldType GetUserFieldType(int udfDbIndex, int jobtypeId)
        {
            // udfDbIndex is the 0-based JT_UTYPE slot. Only T, A and V map to named types; any
            // other code gives Undefined. The job type must exist, otherwise indexing rows throws.
            DataRow[] rows = dsLookupData.Tables["JOBTYPE"].Select("JT_ID = " + jobtypeId);

            string fieldType = Utility.GetSafeString(rows[0]["JT_UTYPE" + udfDbIndex]).ToUpper();
            switch (fieldType)
            {
                case "T":
                    return Constants.jobtypeUserFieldType.Text;

                case "A":
                    return Constants.jobtypeUserFieldType.Auto;

                case "V":
                    return Constants.jobtypeUserFieldType.Validate;

                default:
                    return Constants.jobtypeUserFieldType.Undefined;
            }
        }

        /// <summary>
        /// Get User Field Length.
        /// </summary>
        /// <param name="udfDbIndex">USER_FIELD (i.e 0, 1...)</param>
        /// <returns></returns>
        public int GetUserFieldLength(int udfDbIndex, int jobtypeId)

        {
            // Returns JT_ULEN for the slot, or -1 when the job type or column is missing or the
            // value is not an int.
            DataRow[] rows = dsLookupData.Tables["JOBTYPE"].Select("JT_ID = " + jobtypeId);
            int userFieldLength;
            try
            {
                userFieldLength = (int)rows[0]["JT_ULEN" + udfDbIndex];
            }
            catch
            {
                return -1;
            }
            return userFieldLength;
        }

        public bool PreviewJob(int jobNumber)
        {
            // Plays a job's audio for PreviewSeconds without loading the job. It refuses while a
            // job is active, when the audio file is missing, or when the password is refused. Any
            // open audio is closed and the file is opened at its start, then PlayStop and
            // PlayStart are issued. If PlayStart reports false, the audio is closed again.
            // Example: PreviewSeconds 10 gives a 10000 ms preview timer.
            StopPreviewIfPreviewing();

            if (typingStatus != TypingStatusEnum.NotTyping)
            {
                return false;
            }

            if (!File.Exists(MainForm.AudioFileName(jobNumber)))
            {
                return false;
            }
            if (!getJobPassword(MainForm.AudioFileName(jobNumber)))
            {
                return false;
            }

            CreateAudioMethodHandler();

            if (audioMethodHandler.IsInitialised())
            {
                Logger.Debug("PreviewJob1-AudioClose");
                AudioClose(MelteMex.CloseFlag.wsCancel);
            }

            if (audioMethodHandler.Open(MainForm.AudioFileName(jobNumber)) != 0)
            {
                return false;
            }

            if (previewingJob)
            {
                previewTimer.Enabled = false;
            }

            audioMethodHandler.Volume = clsTypistSettings.Volume * 6553;
            speed = clsTypistSettings.Speed;

            audioMethodHandler.BeginningOfFile();
            cachedLength = audioMethodHandler.Length;

            AudioMethods(audioFunction.PlayStop);
            if (!AudioMethods(audioFunction.PlayStart))
            {
                Logger.Debug("PreviewJob2-AudioClose");
                AudioClose(MelteMex.CloseFlag.wsCancel);
                return false;
            }
            previewingJob = true;
            previewTimer.Interval = clsTypistSettings.PreviewSeconds * 1000;
            previewTimer.Enabled = true;

            MainForm.FireIntegrationEvent(eTypistEvents.PREVIEW_JOB, this.JobNumber.ToString());
            return true;
        }

        public void StopPreviewIfPreviewing()
        {
            // Ends a running preview by disabling the timer, clearing the flag and closing the
            // audio. Does nothing after disposal.
            if (previewingJob)
            {
                try
                {
                    if (isDisposed)
                    { return; }
                    previewTimer.Enabled = false;
                    previewingJob = false;
                    Logger.Debug("StopPreviewIfPreviewing-AudioClose");
                    AudioClose(MelteMex.CloseFlag.wsCancel);
                }
                catch (Exception ex)
                {
                    Logger.Error("Error in TypistCurrentJob.previewTimer_Elapsed", ex);
                }
            }
        }

        #endregion Public Methods

        public void LoadDocumentManager(string correctedSRText)
        {
            try
            {

                // Uses J_URI, or the hidden job document from the attachments when J_URI is empty.
                // A new document is created from JobInfo and the template when there is no
                // existing file; otherwise the file is opened. correctedSRText goes into JobInfo
                // as the recognised text.
                string fileURI = Utility.GetSafeString(currentJobRow["J_URI"]);
                if (fileURI.Length == 0)
                {
                    fileURI = zipFindAttachedJobDocument();
                }

                if (fileURI.Equals("(null)", StringComparison.CurrentCultureIgnoreCase))//filename is null when job is corrupt, this stops us creating the document at null
                {
                    fileURI = String.Empty;
                }

                // This local holds the same manager that FindDocumentManager stores in the field
                // of the same name.
                IDocumentManager documentManagerInUse = FindDocumentManager(fileURI, clsTypistSettings.WordProcessor);

                if (documentManagerInUse == null)
                    return;

                if (fileURI.Length == 0 || !File.Exists(fileURI))
                {
                    documentManagerInUse.Open(documentManagerCreateJobInfo(correctedSRText), Template);
                }
                else
                {
                    documentManagerInUse.Open(fileURI, documentManagerCreateJobInfo(correctedSRText));
                }
            }
            catch (Exception e)
            {
                Logger.Error("Exception in TypistCurrentJob.LoadWP", e);
            }
        }

        public void TemplateManagerManage(string SkinName)
        {
            try
            {
                // Shows an error when no template manager is found. An unconfigured manager is
                // pointed at SkinName and the method returns, so managing happens on a later call.
                // Otherwise it passes the facility and lists of every author name (the id when the
                // name is empty), department description and job type description to Manage.
                if (templateManager == null)
                { loadTemplateManager(); }
                if (templateManager == null)
                {
                    MainForm.ShowErrorMessage(LangStrings.TemplateManagerNotConfiguredError,
                        MessageBoxButtons.OK, null);
                    return;
                }
                if (!templateManager.IsConfigured)
                {
                    templateManager.ConfigureTemplatePath(SkinName);
                    if (!templateManager.IsConfigured)
                    {
                        MainForm.ShowErrorMessage(LangStrings.TemplateManagerNotConfiguredError,
                            MessageBoxButtons.OK, null);
                    }
                    return;
                }


                List<String> possibleAuthors = new List<string>();
                List<String> possibleDepartments = new List<string>();
                List<String> possibleJobTypes = new List<string>();

                foreach (DataRow aliasRow in this.LookupData.Tables["AUTHOR"].Rows)
                {
                    if (Utility.GetSafeString(aliasRow["A_NAME"]).Equals(""))
                    {
						possibleAuthors.Add(Utility.GetSafeString(aliasRow["A_ID"]));
                    }
                    else
                    {
                        possibleAuthors.Add(Utility.GetSafeString(aliasRow["A_NAME"]));
                    }
                }

                foreach (DataRow deptRow in this.LookupData.Tables["DEPT"].Rows)
                {
                    possibleDepartments.Add(Utility.GetSafeString(deptRow["D_DESC"]));
                }

                foreach (DataRow jobtypeRow in this.LookupData.Tables["JOBTYPE"].Rows)
                {
                    possibleJobTypes.Add(Utility.GetSafeString(jobtypeRow["JT_DESC"]));
                }

                templateManager.Manage(
                    clsTypistSettings.GetFacilityName,
                    possibleAuthors,
                    possibleDepartments,
                    possibleJobTypes,
                    SkinName
                   );
            }
            catch (Exception e)
            {
                Logger.Error("Exception in TypistCurrentJob.TemplateManagerManage", e);
            }
        }

        /// <summary>
        /// Determines if the Application can access a given path to a given extent
        /// </summary>
        /// <param name="path">path to a directory or file that we want to have access tho</param>
        /// <param name="isFile">True if the path refers to a file, False if refers to directory</param>
        /// <param name="accessType">Level of acess that we want to establish</param>
        /// <returns>True if we are able to establish desired level of acess</returns>
        public bool haveAccess(string path, bool isFile, System.Security.Permissions.FileIOPermissionAccess accessType)
        {
            //Ensure we have a valid path
            if (isFile)
            {
                // Returns false when the path does not exist as the stated kind. Otherwise it
                // demands FileIOPermission Write on the path and returns false if the demand
                // throws.
                if (!File.Exists(path))
                    return false;
            }
            else
            {
                if (!Directory.Exists(path))
                    return false;
            }

            // set up the permission we want. 
            System.Security.Permissions.FileIOPermission perm = new System.Security.Permissions.FileIOPermission(
                System.Security.Permissions.FileIOPermissionAccess.Write, path);

            try
            {
                perm.Demand();
            }
            catch
            {
                return false;
            }

            return true;
        }

        #region Server Requests

        private void clsServerRequests_CompleteTypingComplete(int jobNumber, int returncode)
        {
            // Handles the server's CompleteTypingComplete callback. A zero code for the loaded job
            // promotes StartingJob to Typing. For nonzero codes: 6, 5, 215, 216 and 7 refresh the
            // job's row and show a message; 8 only shows a message; 103 shows only in the
            // outermost call; 502 and 505 show only when ignoreHttp502_505_Errors is off; others
            // go to ShowWsInetError. Then, for the loaded job, codes outside 500 to 530 stop
            // playback, hide the playbar and close the job with JobInvalidatedReconnect.
            try
            {
                // Incremented before the disposal check, so the decrement in finally balances it
                // on every path.
                errorMsgBoxDisplayed++;
                if (isDisposed)
                {
                    return;
                }
                if (returncode != 0)
                {
                    Logger.Debug($"clsServerRequests_CompleteTypingComplete returncode={returncode} job number={jobNumber}");
                    switch (returncode)
                    {
                        case 6:
                            UpdateRow(jobNumber);
                            MainForm.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.ReallocatedToAnotherTypist, System.Windows.Forms.MessageBoxButtons.OK, null);
                            break;

                        case 5:
                        case 215:
                        case 216:
                            UpdateRow(jobNumber);
                            MainForm.ShowErrorMessage(MainForm.GetResourceString(1338, jobNumber), System.Windows.Forms.MessageBoxButtons.OK, null);
                            break;

                        case 7:
                            UpdateRow(jobNumber);
                            MainForm.ShowErrorMessage(MainForm.GetResourceString(1339, jobNumber), System.Windows.Forms.MessageBoxButtons.OK, null);
                            break;

                        case 8:
                            MainForm.ShowErrorMessage(MainForm.GetResourceString(1340, jobNumber), System.Windows.Forms.MessageBoxButtons.OK, null);
                            break;

                        case 103:
                            if (errorMsgBoxDisplayed == 1)
                            {
                                // Invalid Job Number
                                DrabeTia.Libraries.Diagnostics.Logger.Info($"Typist {clsTypistSettings.UserId} Invalid job number {jobNumber}");

                                this.IgnoreHardwareEvents = true;
                                MainForm.hotKeyCommands.Disabled = true;
                                MainForm.ShowWsInetError(returncode);
                            }

                            break;

                        case 502:
                        case 505:
                            if (ignoreHttp502_505_Errors == false)
                            {
                                MainForm.ShowWsInetError(returncode);
                            }

                            break;

                        default:
                            MainForm.ShowWsInetError(returncode);
                            break;
                    }

                    if (JobNumber == jobNumber)
                    {
                        if (!(returncode >= 500 && returncode <= 530))
                        {
                            AudioMethods(audioFunction.PlayStop);
                            hidePlaybar();
                            playbarJob.CloseJob(Constants.playbarEventReason.JobInvalidatedReconnect);
                        }
                    }
                    return;
                }

                if (JobNumber != jobNumber)
                {
                    return;
                }
                if (TypingStatus == TypingStatusEnum.StartingJob)
                {
                    TypingStatus = TypingStatusEnum.Typing;
                }
            }
            catch (Exception e)
            {
                Logger.Warning("Error clsServerRequests_CompleteTypingComplete", e);
                return;
            }
            finally
            {
                // Re-enables hardware events and hotkeys only in the outermost call, which is the
                // one that showed the 103 error.
                if (returncode == 103 && errorMsgBoxDisplayed == 1)
                {
                    this.IgnoreHardwareEvents = false;
                    MainForm.hotKeyCommands.Disabled = false;
                }
                errorMsgBoxDisplayed--;
            }
        }

        private void UpdateRow(int jobNumber)
        {
            formMain.GetJobRecordset(jobNumber);
        }

        private void clsServerRequests_CompleteUploadFile(string FileName, int Reference, int returncode)
        {
            // Deletes the local file after a successful upload unless its reference carried the
            // 500000 offset. Reading uploadReferenceNumber here also advances the counter.
            // Example: a completed-job reference 1000001 against a counter read of 1000006 gives
            // -5, below 490000, so the file is deleted; an incomplete-job reference 1500001 gives
            // 499995, so the file is kept.
            try
            {
                if (isDisposed)
                {
                    return;
                }
                if (returncode == 0 && Reference - this.uploadReferenceNumber < 490000)
                {
                    File.Delete(FileName);
                }
            }
            catch (Exception e)
            {
                Logger.Warning("Error clsServerRequests_CompleteUploadFile", e);
            }
        }

        #endregion Server Requests

        private void playbarJob_Playbar(object sender, PlaybackEventArgs e)
        {
            // Turns playbar and SR form events into job actions. Events are ignored after
            // disposal, when no job is active, or for another job number. SR edit completion hides
            // the SR form, sends the mid-job update and opens the document manager with the
            // returned text. JobStarted sets Typing. JobInvalidatedReconnect raises JobCompleted
            // as a failed move with no server update. Other reasons close the job through
            // EndJobUpdate.
            try
            {
                Logger.Debug("TypistCurrentJob playbarJob_Playbar");
                if (isDisposed)
                {
                    return;
                }

                string voiceCommands = string.Empty;

                if (this.TypingStatus == TypingStatusEnum.NotTyping)
                {
                    return;
                }
                if (e.JobNumber != this.JobNumber)
                {
                    return;
                }
                Logger.Debug("TypistCurrentJob playbarJob_Playbar Reason=" + e.Reason);
                switch (e.Reason)
                {
                    case Constants.playbarEventReason.prsSREditComplete:

                        playbarJob.HideSRCheckButtons();
                        if (speechRecForm != null)
                        {
                            speechRecForm.HideSRForm(true, out voiceCommands);
                        }
                        MidJobUpdate(true);
                        LoadDocumentManager(voiceCommands);
                        SRCheckComplete = true;

                        break;

                    case Constants.playbarEventReason.JobStarted:
                        typingStatus = TypingStatusEnum.Typing;
                        OnJobStarted(new JobStartedEventArgs(JobNumber));
                        break;

                    default:
                        if (e.Reason == Constants.playbarEventReason.JobInvalidatedReconnect)
                        {
                            OnJobCompleted(new JobCompletedEventArgs(e.JobNumber, Constants.playbarCloseReason.prsMoveFailed, false, false));
                        }
                        else
                        {
                            if (speechRecForm != null && speechRecForm.Visible)
                            { speechRecForm.HideSRForm(false, out voiceCommands); }

                            // Cancel and load failure end as a failed load, with no typing time,
                            // bookmarks or document session. Incomplete and rejected jobs are
                            // saved as incomplete. Completed jobs pass startNextJob only for
                            // JobCompletedLoadNext.
                            switch (e.Reason)
                            {
                                case Constants.playbarEventReason.JobCancelled:
                                case Constants.playbarEventReason.JobLoadFailed:
                                    EndJobUpdate(false, true, false, true);
                                    break;

                                case Constants.playbarEventReason.JobIncomplete:
                                    EndJobUpdate(false, false, false, true);
                                    break;

                                case Constants.playbarEventReason.JobCompletedLoadNext:
                                case Constants.playbarEventReason.JobCompleted:
                                    if (e.Reason == Constants.playbarEventReason.JobCompletedLoadNext)
                                    {
                                        EndJobUpdate(true, false, true, true);
                                    }
                                    else
                                    {
                                        EndJobUpdate(true, false, false, true);
                                    }
                                    break;

                                case Constants.playbarEventReason.JobRejected:
                                    EndJobUpdate(false, false, false, true);

                                    string error = "SAVEREJECT";
                                    // error goes in as "SAVEREJECT" and comes back as the
                                    // rejection status, which is only logged.
                                    MainForm.RejectJob(e.JobNumber, ref error);

                                    Logger.Info("Job Rejection Status: " + error);
                                    break;

                                default:
                                    Logger.Error("Error in TypistCurrentJob.playbarJob_Playbar: Invalid Reason:" + e.Reason);
                                    break;
                            }
                        }

                        // Runs after EndJobUpdate, so the server update and events happen before
                        // IsJobLoaded turns false. The next job starts only after the playbar is
                        // hidden.
                        hidePlaybar();
                        if (e.Reason == Constants.playbarEventReason.JobCompletedLoadNext)
                        {
                            MainForm.StartNextJob();
                        }

                        if (MainForm.WindowState != FormWindowState.Minimized)
                        {
                            MainForm.BringToFront();
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.typistPlaybar_PlaybarClosing", ex);
            }
        }

        private void clsVox_Notify(int NotifyNo)
        {
            // Logs handler notifications of 10000 and above as errors. 203 and 10203 stop playback
            // through AudioMethods, with the pause rewind, and end any running preview.
            try
            {
                Logger.Debug($"clsVox_Notify ={NotifyNo}");
                if (isDisposed)
                {
                    Logger.Debug($"clsVox_Notify isDisposed=True");
                    return;
                }
                if (NotifyNo >= 10000)
                {
                    Logger.Error($"clsVox_Notify received error:{NotifyNo}");
                }
                if (NotifyNo == 203 ||
                    NotifyNo == 10203)
                {
                    Logger.Debug($"clsVox_Notify call PlayPause");
                    AudioMethods(audioFunction.PlayStop);

                    if (previewingJob)
                    {
                        previewTimer.Enabled = false;
                        previewingJob = false;
                        Logger.Debug("clsVox_Notify-AudioClose");
                        AudioClose(MelteMex.CloseFlag.wsCancel);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"Error in clsVox_Notify NotifyNo={NotifyNo}", ex);
            }
        }

        private void clsVox_PositionChanged(int PeakValue)
        {
            // Same as clsVox_ClsVoxPositionChangedEvent; PeakValue is not passed on.
            try
            {
                if (isDisposed)
                { return; }
                if (cachedLength > 0)
                {
                    OnAudioPositionChanged(new System.EventArgs());
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in clsVox_PositionChanged", ex);
            }
        }

        private void forwardRewindTimer_Elapsed(object sender, System.EventArgs e)
        {
            // Each tick takes one wind step while the handler is winding, and stops within 500 ms
            // of either end. After more than 3000 ms of ticks, the interval is divided once by
            // FastRewind, with a 1 ms floor. Example: NormalRewind 5 gives 100 ms ticks; the 31st
            // tick brings the count to 3100, the 32nd switches, and FastRewind 4 makes ticks 25
            // ms. System.Timers.Timer raises this on a thread-pool thread, as no
            // SynchronizingObject is set.
            try
            {
                if (isDisposed)
                { return; }
                if (!audioMethodHandler.IsWinding())
                { return; }

                if (!fastRewind)
                {
                    if (windingSecondsCounter > 3000)
                    {
                        forwardRewindTimer.Interval = forwardRewindTimer.Interval / (double)clsTypistSettings.FastRewind;
                        if (forwardRewindTimer.Interval <= 1)
                        {
                            forwardRewindTimer.Interval = 1;
                        }
                        fastRewind = true;
                    }
                    else
                    {
                        windingSecondsCounter += (int)forwardRewindTimer.Interval;
                    }
                }
                if (windDirection == audioFunction.WindForward)
                {
                    if (audioMethodHandler.Position + 500 <= JobLength * 1000)
                    {
                        audioMethodHandler.Forward();
                    }
                    else
                    {
                        StopWinding();
                    }
                }
                else if (windDirection == audioFunction.WindBackwards)
                {
                    if (audioMethodHandler.Position - 500 >= 0)
                    {
                        audioMethodHandler.Rewind();
                    }
                    else
                    {
                        StopWinding();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.forwardRewindTimer_Elapsed", ex);
            }
        }

        private void audioRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Skipped after disposal or while the main form ignores hardware events. While typing,
            // it sends MidJobUpdate once at least a minute has passed since the last one. Example:
            // a tick 61 seconds after the last update sends one and resets the clock.
            try
            {
                if (isDisposed)
                { return; }
                if (formMain.IgnoreHardwareEvents)
                {
                    return;
                }

                audioRefreshTimer.Interval = 100;

                //Update job every 1 minutes whilst typing
                if (TypingStatus == TypingStatusEnum.Typing)
                {
                    if ((DateTime.Now - timeLastMidJobUpdate).TotalMinutes >= 1)
                    {
                        timeLastMidJobUpdate = DateTime.Now;
                        MidJobUpdate(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.audioRefreshTimer_Elapsed", ex);
            }
        }

        public void DisablePreviewTimer()
        {
            // Unlike StopPreviewIfPreviewing, also closes the audio when no preview is running.
            previewTimer.Enabled = false;
            previewingJob = false;
            Logger.Debug("DisablePreviewTimer-AudioClose");
            AudioClose(MelteMex.CloseFlag.wsCancel);
        }

        private void previewTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ends the preview when PreviewSeconds have passed: disables the timer so it fires
            // once, clears the preview flag and closes the audio.
            try
            {
                if (isDisposed)
                { return; }
                previewTimer.Enabled = false;
                previewingJob = false;
                Logger.Debug("previewTimer_Elapsed-AudioClose");
                AudioClose(MelteMex.CloseFlag.wsCancel);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in TypistCurrentJob.previewTimer_Elapsed", ex);
            }
        }

        public bool DeptJobTypeIsValid()
        {
            // Passes the department and job type pair to DeptJobTypeValidator, with the loaded
            // row's ids converted by Convert.ToInt32. Needs a loaded job.
            var deptJobTypeValidated = DeptJobTypeValidator.IsValidDeptJobTypeCombo(
                LookupData,
                Convert.ToInt32(currentJobRow["J_DEPT"]),
                Convert.ToInt32(currentJobRow["J_JOBTYPE"]));

            return deptJobTypeValidated;
        }
    }
}
