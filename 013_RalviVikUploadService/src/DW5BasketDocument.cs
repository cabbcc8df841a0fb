/*
 * Wraps one basket document and stages it for upload by moving it into its own queue basket, then
 * moves it back or throws that queue away. Enqueue creates the queue basket under the document's
 * directory, moves the document into it, and returns the first queued document as an unfiled
 * document. Dequeue moves the queued documents back and removes the queue basket. QueueBasket is
 * the state these steps share: it is null until Enqueue creates it, so Dequeue needs a prior
 * successful Enqueue. Failures surface as DW5BasketDocumentException or one of its subclasses.
 */
using System;
using System.IO;
using System.Linq;
using RalviVik.Basket;
using RalviVik.Common.Logging;
using RalviVik.Gapi.Document;

namespace RalviVik.UploadService
{
    public class DW5BasketDocument : IDocument
    {
        #region Static Fields
        #region Private

        private static readonly InstanceLogger Log = new InstanceLogger("DW5BasketDocument", true);

        #endregion
        #endregion


        #region Public

        #region Constructors/Destructors

        public DW5BasketDocument(DW5Basket.Document document)
        {
            Doc = document;
            QueueBasket = null;
            Metadata = null;
        }

        #endregion

        #region Methods

        public IUnfiledDocument Enqueue()
        {
            IUnfiledDocument unfiledDocument = null;

            try
            {
                // The queue basket must exist before the document can be moved into it.
                CreateQueueBasket();
                EnqueueDocument();

                unfiledDocument = QueueBasket.GetDocuments().First().ToUnfiledDocument();
            }

            catch (CreateQueueBasketException)
            {
                // If Create threw, QueueBasket was never assigned, so there is nothing to clean
                // up.
                throw;
            }

            catch (DocumentEnqueueException de)
            {
                Log.Debug("Enqueue failed: {0}", de.Message);

                // The queue basket exists by now, so it is removed before the failure propagates.
                DeleteQueueBasket();

                throw;
            }

            catch (Exception ex)
            {
                Log.Debug("FATAL INTERNAL ERROR - unhandled exception");
                Log.DebugExceptionStack(ex);

                // Any other failure, including one from ToUnfiledDocument after a successful move,
                // is wrapped here without deleting the queue basket.
                throw new DW5BasketDocumentException(ex); // do not expose internals
            }

            return unfiledDocument;
        }


        /// <summary>
        /// The two subclasses below are caught by name in Enqueue before the general catch, so they
        /// pass through unwrapped.
        /// </summary>
        [Serializable]
        public class DW5BasketDocumentException : Document.DocumentException
        {
            public DW5BasketDocumentException(Exception innerException) : base(innerException) { }
        }


        public void Dequeue()
        {
            // QueueBasket is read before the try, so without a prior Enqueue this throws
            // NullReferenceException, which is not wrapped.
            Log.Debug("Dequeuing document from \"{0}\" ...", QueueBasket.BasketDirectory);

            try
            {
                var destinationDocuments = QueueBasket.GetDocuments();

                // Reverses the Enqueue move by returning every queued document to the source
                // document's directory.
                DW5Basket.Move(destinationDocuments, Doc.Directory());

                DeleteQueueBasket();

                // Cleared only on success, because DeleteQueueBasket leaves the property set.
                QueueBasket = null;
            }

            catch (DW5Basket.DW5BasketException dw5bex)
            {
                throw new DW5BasketDocumentException(dw5bex);
            }
        }


        /// <summary>
        /// Discards the queue and its contents without moving anything back, and does nothing if no
        /// queue basket exists.
        /// </summary>
        public void DeleteQueue()
        {
            DeleteQueueBasket();
        }

        #endregion
        #endregion


        #region Private

        #region Fields



        #endregion
        #region Methods

        private void CreateQueueBasket()
        {
            var queueParentDirectory = Path.Combine(Doc.Directory(), DocumentSource.UploadQueueDirectoryName);
            // The folder name is the local time as yyyyMMdd_HHmmss_ followed by a new GUID, so two
            // enqueues within the same second still get separate folders.
            var queueBasketDirectory = Path.Combine(queueParentDirectory, DateTime.Now.ToString("yyyyMMdd_HHmmss_") + Guid.NewGuid());

            try
            {
                QueueBasket = DW5Basket.Create(queueBasketDirectory);
            }
            catch (DW5Basket.BasketIOException bioex)
            {
                throw new CreateQueueBasketException(bioex);
            }
        }


        [Serializable]
        public class CreateQueueBasketException : DW5BasketDocumentException
        {
            public CreateQueueBasketException(Exception innerException) : base(innerException) { }
        }


        private void EnqueueDocument()
        {
            try
            {
                // First throws on a document with no sections, and that error falls through to
                // Enqueue's general catch.
                Log.Debug("Enqueing document \"{0}\" into \"{1}\" ...", Doc.Sections.First().Item1, QueueBasket.BasketDirectory);

                DW5Basket.Move(Doc, QueueBasket.BasketDirectory);
            }
            catch (DW5Basket.DW5BasketException dw5bax)
            {
                // This type tells Enqueue that the move failed and the queue basket must be
                // deleted.
                throw new DocumentEnqueueException(dw5bax);
            }
        }


        [Serializable]
        public class DocumentEnqueueException : DW5BasketDocumentException
        {
            public DocumentEnqueueException(Exception innerException) : base(innerException) { }
        }


        private void DeleteQueueBasket()
        {
            if (QueueBasket != null)
            {
                Log.Debug("Deleting queue basket.");

                try
                {
                    // A recursive Directory.Delete fails on read-only files, so the flags are
                    // cleared first.
                    RemoveROFlagFromFilesInDir(QueueBasket.BasketDirectory);

                    Directory.Delete(QueueBasket.BasketDirectory, true);
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so callers are not told whether the
                    // directory is gone.
                    Log.Error("While deleting queue basket '{0}':", QueueBasket.BasketDirectory);
                    Log.Error(ex.Message);
                }
            }
        }


        /// <summary>
        /// Directory.GetFiles without a search option lists only the files directly in the folder.
        /// A file whose flag cannot be cleared is logged and skipped, so the others are still
        /// handled.
        /// </summary>
        private static void RemoveROFlagFromFilesInDir(string directory)
        {
            try
            {
                Array.ForEach(Directory.GetFiles(directory), file => {
                    try
                    {
                        var fileInfo = new FileInfo(file);
                        fileInfo.IsReadOnly = false;
                    }
                    catch (Exception ex)
                    {
                        Log.Debug(ex);
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
            }
        }

        #endregion

        #region Properties

        public DocumentMetadata Metadata { get; private set; }
        public int DocId { get { return Doc.GetDocId(); } }

        #endregion
        #endregion


        #region Private

        private DW5Basket.Document Doc { get; set; }
        public DW5Basket QueueBasket { get; private set; }

        #endregion


    }
}
