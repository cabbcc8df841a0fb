/*
 * Finds jobs in one directory by their XML files, pairs each with a PDF of the same base name, and
 * wraps the pair as an eCopyDocument. A metadata file counts once it is strictly older than
 * MinimumAge and not empty. Any exception during the scan aborts the whole listing with a
 * document-source exception. The plugin that creates this source and its validator, and the
 * validator that checks the configured path, sit alongside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalviVik.Diagnostics;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService
{
    public class eCopyDocumentSource : IDocumentSource
    {
        private static readonly TimeSpan DefaultMinimumAge = TimeSpan.FromMinutes(3);
        private static readonly InstanceLogger Log = new InstanceLogger("eCopyDocumentSource");

        private string DirectoryPath { get; set; }

        /// <summary>
        /// Minimum age a document has to be
        /// </summary>
        public TimeSpan MinimumAge { get; set; }

        public eCopyDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
        {
            DirectoryPath = sourceDirectory;
            MinimumAge = minimumDocumentAge;
        }

        #region IDocumentSource Members

        /// <summary>
        /// Gets a collection of all documents matching the configuration.
        /// </summary>
        public IEnumerable<IDocument> GetDocuments()
        {
            Log.Debug("Reading documents in \"{0}\" ...", DirectoryPath);
            var clock = Clock.Start();
            var documents = new List<IDocument>();

            string[] xmlFiles;
            try
            {
                xmlFiles = Directory.GetFiles(DirectoryPath, "*.xml");
                
                // Iterate all converted files
                Array.ForEach(xmlFiles, (xmlFile) =>
                    {
                        // Check the age of the file
                        var lastWriteTime = Directory.GetLastWriteTime(xmlFile);
                        var fileLength = new FileInfo(xmlFile).Length;

                        // The comparison is strict: with a minimum age of three minutes, a file
                        // written exactly three minutes ago waits for a later scan.
                        if ((lastWriteTime < DateTime.Now - MinimumAge) && (fileLength > 0))
                        {
                            // remove extension from files name
                            var fileInfo = new FileInfo(xmlFile);
                            // Stripping the extension keeps the full path, so "job1.xml" in the
                            // source directory gives "job1.pdf" in the same directory. Whether
                            // that PDF exists is not checked here.
                            var xmlFileWithoutExtension = fileInfo.FullName.Substring(0, fileInfo.FullName.Length - fileInfo.Extension.Length);
                            var pdfFilename = xmlFileWithoutExtension + ".pdf";

                            var files = new List<string>() {xmlFile, pdfFilename};
                            // The list puts the XML first and the PDF second, but eCopyDocument
                            // tells them apart by extension, not by position.
                            documents.Add(new eCopyDocument(files, DirectoryPath));
                        }
                    });
            }
            catch (DirectoryNotFoundException ex)
            {
                // A missing directory is reported with its own exception type, separate from other
                // listing failures.
                throw new DocumentSource.DirectoryNotFoundException(ex);
            }
            catch (Exception ex)
            {
                throw new DocumentSource.GetDocumentsException(ex);
            }

            Log.Debug("{0} documents found in {1} seconds.", documents.Count, clock.Stop().TotalSeconds);
            return documents;
        }

        #endregion
    }

    public class eCopyDocumentSourcePlugin : IDocumentSourcePlugin
    {
        #region IDocumentSourcePlugin Members

        public IDocumentSource CreateDocumentSource(string sourceDirectory, TimeSpan minimumDocumentAge)
        {
            return new eCopyDocumentSource(sourceDirectory, minimumDocumentAge);
        }

        public IDocumentSourceValidator CreateDocumentSourceValidator(string path)
        {
            return new eCopyDocumentSourceValidator(path);
        }

        #endregion

        #region IPlugin Members

        public string Name
        {
            get { return "eCopy Directory"; }
        }

        public string TypeName
        {
            get { return "eCopySource"; }
        }

        #endregion
    }


    public class eCopyDocumentSourceValidator : IDocumentSourceValidator
    {
        private string Path { get; set; }

        public eCopyDocumentSourceValidator(string path)
        {
            Path = path;
        }


        #region IDocumentSourceValidator Members

        public IEnumerable<string> CheckForErrors()
        {
            var errors = new List<string>();
            // A null or empty path is the only error.
            if (string.IsNullOrEmpty(Path))
            {
                errors.Add(Resources.Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotSpecified);
            }
            return errors;
        }

        public IEnumerable<string> CheckForPossibleProblems()
        {
            var warnings = new List<string>();
            // A path that is set but missing is only a warning, so it never overlaps the error
            // above.
            if(!string.IsNullOrEmpty(Path) && !Directory.Exists(Path))
            {
                warnings.Add(string.Format(Resources.Strings.DirectoryDocumentSourceValidator_SourceDirectoryNotFound, Path));
            }
            return warnings;
        }

        #endregion
    }
}
