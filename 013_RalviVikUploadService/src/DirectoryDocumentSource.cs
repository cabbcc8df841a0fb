/*
 * Lists the files directly in one directory that are ready for upload and wraps each as a
 * DirectoryDocument. A file qualifies when its last write is at least MinimumAge ago, it has
 * content, and it is neither hidden nor a system file. A failure while checking one file is logged
 * and that file is left out. A failure listing the directory aborts the scan with a
 * document-source exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalviVik.Diagnostics;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService
{
    public class DirectoryDocumentSource : IDocumentSource
    {
        /// <summary>
        /// Used by the one-argument constructor.
        /// </summary>
        private static readonly TimeSpan DefaultMinimumAge = TimeSpan.FromMinutes(3);
        private static readonly InstanceLogger Log = new InstanceLogger("DirectoryDocumentSource");

        public DirectoryDocumentSource(string directoryPath, TimeSpan minimumAge)
        {
            DirectoryPath = directoryPath;
            MinimumAge = minimumAge;
        }

        public DirectoryDocumentSource(string directoryPath)
            : this(directoryPath, DefaultMinimumAge)
        {
        }

        public IEnumerable<IDocument> GetDocuments()
        {
            Log.Debug("Reading documents in \"{0}\" ...", DirectoryPath);
            var clock = Clock.Start();
            var documents = new List<IDocument>();

            try
            {
                var files = Directory.GetFiles(DirectoryPath);
                Log.Debug("Checking {0} files ...", files.Length);

                foreach (var file in files)
                {
                    try
                    {
                        // Only documents which are old enough, not empty, not hidden and no system files
                        var isOldEnough = Directory.GetLastWriteTime(file) <= DateTime.Now - MinimumAge;
                        var isEmpty = new FileInfo(file).Length == 0;
                        var attributes = File.GetAttributes(file);
                        var isSystem = (attributes & FileAttributes.System) == FileAttributes.System;
                        var isHidden = (attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
                        Log.Debug("{0}:{1}", file, attributes);

                        // The age test uses <=, so with the three-minute default a file last
                        // written exactly three minutes ago already qualifies, while one written
                        // two minutes ago waits for a later scan.
                        if (isOldEnough && !isEmpty && !isHidden && !isSystem)
                        {
                            documents.Add(new DirectoryDocument(file));
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Debug(ex);
                        Log.Error("Error while reading files from directory: {0}", ex.Message);
                    }
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                Log.Debug(ex);
                // A missing directory gets its own exception type, so callers can tell it apart
                // from other listing failures.
                throw new DocumentSource.DirectoryNotFoundException(ex);
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
                throw new DocumentSource.GetDocumentsException(ex);
            }

            Log.Debug("{0} documents found in {1} seconds.", documents.Count, clock.Stop().TotalSeconds);
            return documents;
        }

        private string DirectoryPath { get; set; }

        /// <summary>
        /// Minimum age a document has to be
        /// </summary>
        public TimeSpan MinimumAge { get; set; }
    }
}
