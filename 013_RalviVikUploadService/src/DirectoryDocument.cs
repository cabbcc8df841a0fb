/*
 * Wraps one file from a watched directory as an uploadable document that is moved into a queue
 * folder of its own before upload. Enqueue moves the file into a new folder under the upload queue
 * directory beside it and passes the queued path to the Gapi client. Dequeue moves the file back
 * to its original path, and DeleteQueue removes the queue folder along with anything still in it.
 * QueuedFilename is the shared state: DeleteQueueDirectory finds the folder to delete from it, so
 * a call made while it is null does nothing.
 */
using System;
using System.IO;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Document;
using RalviVik.Common.Logging;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
    public class DirectoryDocument : IDocument
    {
        public DirectoryDocument(string filename)
        {
            Filename = filename;
            QueuedFilename = null;
            Metadata = new DocumentMetadata(Path.GetFileName(filename), null);
        }

        public DocumentMetadata Metadata { get; private set; }

        #region IDocument Members

        public IUnfiledDocument Enqueue()
        {
            // A second Enqueue is refused until a Dequeue or a failed move clears QueuedFilename,
            // so one document never owns two queue folders.
            if (QueuedFilename != null)
                throw new DocumentAlreadyEnqueuedException();

            string queueDirectory = null;
            try
            {
                // Create queue directory
                queueDirectory = CreateQueueDirectory();

                // Move document to the queue directory
                QueuedFilename = Path.Combine(queueDirectory, Path.GetFileName(Filename));
                // QueuedFilename is set before the move so that DeleteQueueDirectory can still
                // locate the new folder if the move fails.
                EnqueueDocumentFile(Filename, QueuedFilename);
            }
            catch (CreateQueueDirectoryException)
            {
                // Folder creation failed before QueuedFilename was set, so there is no recorded
                // state to undo and the exception passes on unchanged.
                throw;
            }
            catch (DocumentEnqueueException)
            {
                // Delete the entire queue directory if an error occurred while enqueueing the document
                DeleteQueueDirectory();
                // Cleared only after the folder is removed, because DeleteQueueDirectory reads it
                // to find the folder.
                QueuedFilename = null;
                throw;
            }

            // Create unfiled document
            try
            {
                // If the client call fails, the file stays in the queue folder and QueuedFilename
                // stays set, so the caller can still Dequeue it back or DeleteQueue it.
                return RalviVik.Gapi.Client.Gapi.CreateUnfiledDocument(QueuedFilename);
            }
            catch (Exception ex)
            {
                throw new DirectoryDocumentException(ex);
            }
        }

        public void DeleteQueue()
        {
            DeleteQueueDirectory();
        }

        public void Dequeue()
        {
            try
            {
                Log.Debug("\"{0}\" -> \"{1}\"", QueuedFilename, Filename);
                // If the move back fails, DeleteQueueDirectory is skipped and the file stays in
                // the queue folder, but the finally block still clears QueuedFilename, after which
                // DeleteQueue no longer finds that folder.
                File.Move(QueuedFilename, Filename);
                DeleteQueueDirectory();
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
                throw new DirectoryDocumentException(ex);
            }
            finally
            {
                QueuedFilename = null;
            }
        }

        #endregion

        public override string ToString()
        {
            return QueuedFilename ?? Filename;
        }

        #region Private Members

        [Serializable]
        public class DirectoryDocumentException : Document.DocumentException
        {
            public DirectoryDocumentException(Exception innerException)
                : base(innerException)
            {
            }

            protected DirectoryDocumentException(string message)
                : base(message)
            {
            }
        }

        [Serializable]
        public class CreateQueueDirectoryException : DirectoryDocumentException
        {
            public CreateQueueDirectoryException(Exception innerException)
                : base(innerException)
            {
            }
        }

        [Serializable]
        public class DocumentEnqueueException : DirectoryDocumentException
        {
            public DocumentEnqueueException(Exception innerException)
                : base(innerException)
            {
            }
        }

        [Serializable]
        public class DocumentAlreadyEnqueuedException : DirectoryDocumentException
        {
            public DocumentAlreadyEnqueuedException()
                : base("Document already enqueued.")
            {
            }
        }

        private string Filename { get; set; }
        public string QueuedFilename { get; private set; }
        private static readonly InstanceLogger Log = new InstanceLogger("DirectoryDocument");

        private string CreateQueueDirectory()
        {
            string uploadQueueDirectory = Path.Combine(Path.GetDirectoryName(Filename), DocumentSource.UploadQueueDirectoryName);
            // The folder name is a local timestamp in yyyyMMdd_HHmmss_ form followed by a new
            // GUID, so two documents enqueued in the same second still get separate folders under
            // the upload queue directory next to the source file.
            string queueDirectory = Path.Combine(uploadQueueDirectory, DateTime.Now.ToString("yyyyMMdd_HHmmss_") + Guid.NewGuid());
            try
            {
                Directory.CreateDirectory(queueDirectory);
            }
            catch (Exception ex)
            {
                throw new CreateQueueDirectoryException(ex);
            }
            return queueDirectory;
        }

        private static void EnqueueDocumentFile(string srcFilename, string dstFilename)
        {
            try
            {
                Log.Debug("\"{0}\" -> \"{1}\"", srcFilename, dstFilename);
                File.Move(srcFilename, dstFilename);
            }
            catch (Exception ex)
            {
                throw new DocumentEnqueueException(ex);
            }
        }

        private void DeleteQueueDirectory()
        {
            // Path.GetDirectoryName(null) returns null, so nothing is deleted while no file is
            // queued.
            var queueDirectoryName = Path.GetDirectoryName(QueuedFilename);
            if (queueDirectoryName != null && Directory.Exists(queueDirectoryName))
            {
                try
                {
                    Log.Debug("\"{0}\"", queueDirectoryName);

                    // Unset Read Only Flags before deleting the dictory to make sure
                    // the files in the directory really have been deleted when this
                    // function returns
                    RemoveROFlagFromFilesInDir(queueDirectoryName);

                    Directory.Delete(queueDirectoryName, true);
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so Dequeue and Enqueue's error path carry on even
                    // when the folder remains on disk.
                    Log.Debug("While deleting queue directory \"{0}\": {1}.", queueDirectoryName, ex.Message);
                    Log.Error(string.Format(Strings.DirectoryDocument_UnableToDeleteQueueDirectory, queueDirectoryName, ex.Message));
                }
            }
        }

        #endregion

        private static void RemoveROFlagFromFilesInDir(string directory)
        {
            try
            {
                // Only files directly in the folder are touched, not those in subfolders. A file
                // whose flag cannot be cleared is logged and skipped, so the others are still
                // processed.
                Array.ForEach(System.IO.Directory.GetFiles(directory), (file) =>
                {
                    try
                    {
                        FileInfo fi = new FileInfo(file);
                        fi.IsReadOnly = false;
                    }
                    catch (Exception e)
                    {
                        Log.Debug(e);
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
            }
        }
    }
}
