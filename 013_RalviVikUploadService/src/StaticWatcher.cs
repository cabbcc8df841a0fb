/*
 * Polls one document source on a dedicated thread and uploads each document to one destination.
 * Start launches WatchingLoop, which calls ProcessOnce immediately and then after each
 * CheckIntervall until ManualEvent is set. ProcessOnce walks the source's documents: each is
 * enqueued, added to the destination with storage flags built from EnhanceDocumentFlag, and its
 * queue is then deleted; a failed store dequeues the document again. Enqueue and store failures
 * are wrapped in nested exception types so they can be told apart, and a disk-space error inside a
 * store failure sets ManualEvent, ending both the pass and the loop. Stop signals the event, waits
 * up to three minutes, aborts if needed and closes the destination connection.
 */
using RalviVik.UploadService;

namespace RalviVik.UploadService
{
    using System;
    using System.Linq;
    using System.Threading;
    using RalviVik.Common.Logging;
    using RalviVik.Gapi.Document;
    using RalviVik.Threading;
    using RalviVik.XChange.Exceptions;
    using Resources;

    public class StaticWatcher
        : IWatcher
    {
        /// <summary>
        /// Upper bound Stop waits for the current pass to finish before aborting the thread.
        /// </summary>
        private static readonly TimeSpan MAX_THREAD_WAITING_TIME =
            TimeSpan.FromMinutes(3);

        private static readonly InstanceLogger Log =
            new InstanceLogger("ThreadedWatcher", true);

        /// <summary>
        /// Only stores arguments; the thread is created in Start, and the event begins unsignalled.
        /// </summary>
        public StaticWatcher(
            string      name,
            TimeSpan    checkIntervall,
            bool        breakOnErrorFlag,
            bool        enhanceDocumentFlag,
            IDocumentSource
                        documentSource,
            IDocumentDestination
                        dest
        )
        {
            BreakOnErrorFlag    = breakOnErrorFlag;
            EnhanceDocumentFlag = enhanceDocumentFlag;
            DocumentSource      = documentSource;
            WatcherName         = name;
            DocumentDestination = dest;
            CheckIntervall      = checkIntervall;
            WatcherThread       = null;
            ManualEvent         = new ManualResetEvent(false);
        }

        /// <summary>
        /// Base of both wrappers; it takes the inner exception's message as its own, so a null
        /// inner exception throws NullReferenceException when Message is read.
        /// </summary>
        [Serializable]
        public class ThreadedWatcherException : Exception
        {
            protected ThreadedWatcherException(Exception innerException)
                : base(innerException.Message, innerException)
            { }
        }

        /// <summary>
        /// Raised by EnqueueDocument for a Document.DocumentException from Enqueue; ProcessOnce
        /// logs it without attempting a Dequeue.
        /// </summary>
        [Serializable]
        public class DocumentEnqueueException
            : ThreadedWatcherException
        {
            public DocumentEnqueueException(Exception innerException)
                : base(innerException)
            { }
        }

        /// <summary>
        /// Raised by StoreDocument for destination failures; ProcessOnce dequeues the document and
        /// searches the inner chain for a disk-space error.
        /// </summary>
        [Serializable]
        public class DocumentStoreException
            : ThreadedWatcherException
        {
            public DocumentStoreException(Exception innerException)
                : base(innerException)
            { }
        }

        /// <summary>
        /// Starts the watcher's thread, if not started already.
        /// </summary>
        public void
            Start()
        {
            // Ignored while a thread reference is held, including after the loop ended itself on a
            // quota stop; Stop must run before Start can create a new thread.
            if (WatcherThread == null)
            {
                // Clears the signal from an earlier Stop or quota stop; otherwise WatchingLoop
                // would exit after its first pass.
                ManualEvent.Reset();

                WatcherThread =
                    CulturedThreadHelper.CreateThread(WatchingLoop);
                WatcherThread.Start();

                // Split('.').Last() keeps the text after the last dot of the full type name, e.g.
                // RalviVik.UploadService.StaticWatcher is logged as StaticWatcher.
                Log.Debug(
                    "Started {1} \"{0}\".",
                    Name(),
                    GetType().ToString().Split('.').Last()
                );
            }
        }

        /// <summary>
        /// Stops the watcher's thread, if it is running.
        /// </summary>
        public void
            Stop()
        {
            if (WatcherThread != null)
            {
                // A thread that has already left WatchingLoop, e.g. after a quota stop, needs no
                // signal or join.
                if( WatcherThread.IsAlive == true )
                {
                    Log.Debug( "Notifying watcher thread to shutdown ..." );
                    ManualEvent.Set();

                    // Returns once ProcessOnce sees the event between documents or the loop's wait
                    // ends, so one slow upload can hold it for up to three minutes.
                    WatcherThread.Join(MAX_THREAD_WAITING_TIME);
                    if (WatcherThread.IsAlive)
                    {
                        Log.Debug(
                            "Aborting watcher \"{0}\".",
                            Name()
                        );
                        WatcherThread.Abort();
                    }
                }

                WatcherThread = null;

                Log.Debug(
                    "Stopped {1} \"{0}\".",
                    Name(),
                    GetType().ToString().Split('.').Last()
                );

                // Runs on every Stop that finds a thread reference, also after an abort; a Stop
                // with no thread leaves the connection untouched.
                DocumentDestination.CloseConnection();
                Log.Debug( "Destination connection closed." );
            }
        }

        public string Name()
        {
            return WatcherName;
        }

        /// <summary>
        /// Enqueue a document in the local `unfiled document queue' and
        /// returns the associated unfiled document.
        /// </summary>
        /// <exception cref="DocumentEnqueueException" />
        private static IUnfiledDocument EnqueueDocument(
            IDocument document
        )
        {
            // Only Document.DocumentException is wrapped; other exceptions reach ProcessOnce's
            // general per-document catch unwrapped.
            try
            {
                return document.Enqueue();
            }
            catch (Document.DocumentException ex)
            {
                throw new DocumentEnqueueException(ex);
            }
        }

        private void
            StoreDocument(
                IUnfiledDocument        unfiledDocument,
                DocumentMetadata        documentMetadata,
                bool                    enhanceDocumentFlag
        )
        {
            try
            {
                // A fresh StorageFlags per call carries EnhanceDocumentFlag; exceptions other than
                // DocumentDestinationException pass through unwrapped.
                DocumentDestination.Add(
                    unfiledDocument,
                    documentMetadata,
                    new StorageFlags(enhanceDocumentFlag)
                    );
            }
            catch (DocumentDestination.DocumentDestinationException ex)
            {
                throw new DocumentStoreException(ex);
            }
        }

        public void ProcessOnce()
        {
            try
            {
                // Counts only documents whose store and queue deletion both succeeded.
                var uploadedCount = 0;

                // Exceptions from GetDocuments or from enumerating its result are not
                // per-document; they end the whole pass and reach the outer catches.
                foreach (var document in
                         DocumentSource.GetDocuments())
                {
                    // Flag, if true, indicates that a "break on error"
                    // would be seen as nicer way to react on an error
                    var breakOnErrorFlagFitsError = true;

                    try
                    {
                        // Enqueue runs first and its result feeds Add, so an enqueue failure never
                        // reaches the destination.
                        StoreDocument(
                            EnqueueDocument(document),
                            document.Metadata,
                            EnhanceDocumentFlag
                        );

                        // Runs only after Add returned. If DeleteQueue throws, the general catch
                        // logs it, the document is not counted and the flag stays true, so
                        // BreakOnErrorFlag ends the pass although the store succeeded.
                        document.DeleteQueue();
                        uploadedCount++;
                        breakOnErrorFlagFitsError = false;
                    }
                    catch (DocumentEnqueueException ex)
                    {
                        Log.Error(String.Format(
                            Strings.ThreadedWatcher_MessageUploadFailed,
                            Name(),
                            ex.InnerException.Message
                        ));
                    }
                    catch (DocumentStoreException ex)
                    {
                        Log.Debug(ex);
                        Log.Error(String.Format(
                            Strings.ThreadedWatcher_MessageUploadFailed,
                            Name(),
                            ex.InnerException.Message
                        ));

                        try
                        {
                            // Undoes the enqueue after a failed store; a failure here is only
                            // logged, so the quota check below still runs.
                            document.Dequeue();
                        }
                        catch (Document.DocumentException ex2)
                        {
                            Log.Error(ex2.Message);
                        }

                        if( CheckForQuotaLimitReached( ex ) == true )
                        {
                            Log.Info( Strings.ThreadedWatcher_MessageQuotaLimitReached );

                            // The set event ends this pass and also makes WatchingLoop's wait
                            // return true, so the thread exits and no further passes run until
                            // Stop and Start.
                            ManualEvent.Set( );

                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches anything else thrown for this document; the pass goes on to the
                        // next one unless BreakOnErrorFlag applies.
                        Log.Debug("FATAL INTERNAL ERROR - unhandled exception");
                        Log.Debug(ex);
                        Log.Error(string.Format(
                            Strings.ThreadedWatcher_MessageUploadFailed,
                            Name(),
                            ex.GetBaseException().Message
                        ));
                    }

                    // Example: with BreakOnErrorFlag set and documents A, B, C where B fails to
                    // store, A is uploaded, B is dequeued and the pass stops before C; without the
                    // flag C is still tried.
                    if (breakOnErrorFlagFitsError &&
                        BreakOnErrorFlag )
                    {
                        Log.Info(Strings.ThreadedWatcher_MessageStopOnError);
                        break;
                    }

                    // A zero timeout polls the stop signal without blocking, so Stop takes effect
                    // after the current document rather than after the whole list.
                    if (ManualEvent.WaitOne(0))
                    {
                        Log.Debug("Ignoring remaining documents, since thread stop was signalled.");
                        break;
                    }
                }

                // Also logged when the pass ended early on an error or a stop signal.
                if (uploadedCount > 0)
                {
                    Log.Info(String.Format(
                        Strings.ThreadedWatcher_MessageDocumentsUploaded,
                        Name(),
                        uploadedCount
                    ));
                }
            }
            catch (DocumentSource.DocumentSourceDirectoryHasInvalidTypeException ex)
            {
                // The outer handlers log and return, so a failing source only costs this pass;
                // WatchingLoop tries again after CheckIntervall.
                Log.Error(String.Format(
                    Strings.ThreadedWatcher_MessageConfigurationError,
                    Name(),
                    ex.InnerException.Message
                ));
            }
            catch (DocumentSource.DirectoryNotFoundException ex)
            {
                Log.Error(string.Format(
                    Strings.ThreadedWatcher_MessageError,
                    Name(),
                    ex.InnerException.Message
                ));
            }
            catch (DocumentSource.GetDocumentsException ex)
            {
                Log.Error(string.Format(
                    Strings.ThreadedWatcher_MessageUploadFailed,
                    Name(),
                    ex.InnerException.Message
                ));
            }
            catch (Exception ex)
            {
                Log.Debug("FATAL INTERNAL ERROR - unhandled exception");
                Log.Debug(ex);
                Log.Error(string.Format(
                    Strings.ThreadedWatcher_MessageInternalError,
                    Name(),
                    ex.GetBaseException().Message
                ));
            }
        }

        /// <summary>
        /// Checks if ctsNoteEnoughDiskSpace occured in
        /// the exception chain)
        /// </summary>
        private bool CheckForQuotaLimitReached( DocumentStoreException ex )
        {
            // The walk starts at the wrapped destination exception and follows InnerException
            // until a CtSNotEnoughDiskSpace is found or the chain ends. Example:
            // DocumentStoreException → DocumentDestinationException → CtSNotEnoughDiskSpace finds
            // it on the second step and returns true.
            var quotaLimitReached = false;

            for( var inner = ex.InnerException;
                (inner != null) && (quotaLimitReached == false);
                 inner = inner.InnerException
                )
            {
                var disk = inner as CtSNotEnoughDiskSpace;
                if( disk != null )
                {
                    quotaLimitReached = true;
                }
            }

            return quotaLimitReached;
        }

        /// <summary>
        /// Subclasses may read the destination; only this class sets it.
        /// </summary>
        protected IDocumentDestination
            DocumentDestination
        { get; private set; }

        private void WatchingLoop()
        {
            // The first pass runs as soon as the thread starts, with no wait before it; each later
            // pass follows a CheckIntervall wait that a set event ends early.
            do
            {
                try
                {
                    ProcessOnce();
                }
                catch( Exception ex )
                {
                    // Catches anything escaping ProcessOnce so that one failed pass does not end
                    // the thread.
                    Log.Debug(ex);
                    Log.Error(string.Format(
                        Strings.ThreadedWatcher_MessageError,
                        Name(),
                        ex.Message
                    ));
                }
            }
            while (ManualEvent.WaitOne(CheckIntervall) == false);
        }

        private string WatcherName
        { get; set; }

        private ManualResetEvent ManualEvent
        { get; set; }

        private TimeSpan CheckIntervall
        { get; set; }

        private Thread WatcherThread
        { get; set; }

        private IDocumentSource DocumentSource
        { get; set; }

        /// <summary>
        /// When true, the first failed document ends the current pass; the next pass starts over
        /// from the source.
        /// </summary>
        private bool BreakOnErrorFlag
        { get; set; }

        /// <summary>
        /// Passed into a new StorageFlags for each store.
        /// </summary>
        private bool EnhanceDocumentFlag
        { get; set; }
    }
}
