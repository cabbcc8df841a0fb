/*
 * Finds scan jobs in one directory by their metadata XML files and groups each one with the scan
 * files that share its name prefix. A metadata file counts once it is strictly older than
 * MinimumAge and not empty. Its name up to ".metadata.xml", plus a dot, selects the scan files
 * through GetScanFile. Any exception during the scan, including one caused by a single file,
 * aborts the whole listing with a document-source exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalviVik.Diagnostics;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService
{
    public class HPOXPdDocumentSource : IDocumentSource
    {
        private static readonly TimeSpan DefaultMinimumAge = TimeSpan.FromMinutes(3);
        private static readonly InstanceLogger Log = new InstanceLogger("HPDSSDocumentSource");

        public HPOXPdDocumentSource(string directoryPath, TimeSpan minimumAge)
        {
            DirectoryPath = directoryPath;
            MinimumAge = minimumAge;
        }

        public HPOXPdDocumentSource(string directoryPath)
            : this(directoryPath, DefaultMinimumAge)
        {
        }

        public IEnumerable<IDocument> GetDocuments()
        {
            Log.Debug("Reading documents in \"{0}\" ...", DirectoryPath);
            var clock = Clock.Start();
            var documents = new List<IDocument>();

            string[] xmlFiles;
            try
            {
                // get all metadata.xml files
                xmlFiles = Directory.GetFiles(DirectoryPath, "*.xml");
                
                // Iterate all converted files
                Array.ForEach(xmlFiles, (xmlFile) =>
                    {
                        // Check the age of the file
                        var lastWriteTime = Directory.GetLastWriteTime(xmlFile);
                        var fileLength = new FileInfo(xmlFile).Length;

                        // The comparison is strict: with three minutes, a file written exactly
                        // three minutes ago is left for a later scan.
                        if ((lastWriteTime < DateTime.Now - MinimumAge) && (fileLength > 0))
                        {
                            // get scanfiles from matching metadata file
                            // "scan_001_26-11-2012_10-28-40.metadata.xml -> "scan_001_26-11-2012_10-28-40."
                            var scanFileFilter = new FileInfo(xmlFile).Name;
                            // A name that lacks ".metadata.xml" makes IndexOf return -1 and
                            // Substring throw, which ends the whole scan through the outer catch.
                            var filter = scanFileFilter.Substring(0, scanFileFilter.IndexOf(".metadata.xml")) + ".";
                            // gets all available scan files according to the given prefix
                            var scanFiles = GetScanFile(filter);
                            documents.Add(new HPOXPdDocument(scanFiles, xmlFile));
                        }
                    });
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new DocumentSource.DirectoryNotFoundException(ex);
            }
            catch (Exception ex)
            {
                throw new DocumentSource.GetDocumentsException(ex);
            }

            Log.Debug("{0} documents found in {1} seconds.", documents.Count, clock.Stop().TotalSeconds);
            return documents;
        }

        private List<String> GetScanFile(String prefix)
        {
            // We do not know the filetype TIF, PDF, ...
            var scanFiles = Directory.GetFiles(DirectoryPath, prefix + "*.*");
            var filenames = new List<String>();
            // save only scanfiles no metadata
            Array.ForEach(scanFiles, (aFile) =>
            {
                // Because the prefix keeps its trailing dot, "scan_001." matches "scan_001.pdf"
                // but not "scan_0010.pdf". The EndsWith test is case-sensitive and drops any name
                // ending in xml, including the metadata file itself, so the list can be empty.
                if (!aFile.EndsWith("xml"))
                {
                    filenames.Add(aFile);
                }
            });
            return filenames;
        }

        private string DirectoryPath { get; set; }

        /// <summary>
        /// Minimum age a document has to be
        /// </summary>
        private TimeSpan MinimumAge { get; set; }
    }
}
