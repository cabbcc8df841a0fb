using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;

using RalviVik.Common.Logging;
using RalviVik.Diagnostics;
using RalviVik.UploadService.Configuration;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Common.Exceptions;

namespace RalviVik.UploadService
{
    /// <summary>
    /// Retrieves all documents from a directory.
    /// </summary>
	public class KyoceraPanelPlusDocumentSource : IDocumentSource
	{
		public KyoceraPanelPlusDocumentSource(string directoryPath, TimeSpan minimumAge)
		{
			DirectoryPath = directoryPath;
			MinimumAge = minimumAge;
		}

		public KyoceraPanelPlusDocumentSource(string directoryPath) : this(directoryPath, DefaultMinimumAge) { }
		
        private static readonly TimeSpan DefaultMinimumAge = TimeSpan.FromMinutes(3);

		public IEnumerable<IDocument> GetDocuments()
		{
			Log.Debug("Reading documents in \"{0}\" ...", DirectoryPath);
				
			Clock clock = Clock.Start();
				
			var documents = new List<IDocument>();

			try {
				
				   // gets all XML files
				   string[] xmlFiles = Directory.GetFiles(DirectoryPath, "*.xml");
				   // A document is keyed by its XML file; the text after the last '#' up to the dot
				   // of ".xml" is the prefix shared by its scan files.
				   Array.ForEach(xmlFiles, (xmlFile) => {
							DateTime lastWriteTime = Directory.GetLastWriteTime(xmlFile);
							long fileSize = new System.IO.FileInfo(xmlFile).Length;

							// Document must not have been written recently and must not be empty
							if (lastWriteTime < (DateTime.Now - this.MinimumAge) && fileSize > 0) {
								System.IO.FileInfo fileInfo = new System.IO.FileInfo(xmlFile);
								String fileName = fileInfo.Name;
								
								// With no '#' in the name, LastIndexOf gives -1 and the whole name
								// is used, e.g. "scan01.xml" gives the prefix "scan01.".
								String prefix = fileName.Substring(fileName.LastIndexOf("#")+1);
								prefix = prefix.Substring(0, prefix.IndexOf(".xml")) + ".";
								
								// Only the XML file's age and size are checked; the scan files are
								// taken as they are.
								List<string> scanFile = GetScanFile(prefix);

								
								documents.Add(new KyoceraPanelPlusDocument(scanFile, xmlFile));
							}
			});
			}
			catch (DirectoryNotFoundException ex) {
				throw new DocumentSource.DirectoryNotFoundException(ex);
			}
			catch (Exception ex) {
				// Any other error, including a name without ".xml" that makes Substring throw, is
				// wrapped as a GetDocumentsException and aborts the whole listing.
				throw new DocumentSource.GetDocumentsException(ex);
			}
			
			Log.Debug("{0} documents found in {1} seconds.", documents.Count, clock.Stop().TotalSeconds);
			
			return documents;
		}
		
		
		
		private List<string> GetScanFile(String prefix)
		{
			// Matches every file starting with the prefix; the prefix ends with its dot, so
			// "scan1." does not take "scan10.pdf".
			String[] scanFile = Directory.GetFiles(DirectoryPath, prefix + "*.*");
							
			List<string> filenames = new List<string>();
							
		    // Any name ending in "xml" is skipped, so the metadata files themselves never become
		    // scan files.
		    Array.ForEach(scanFile, (aFile) => { if (!(aFile.EndsWith("xml"))){ filenames.Add(aFile); } } );
			
			return filenames;
		}
		
		private string DirectoryPath { get; set; }
		public TimeSpan MinimumAge { get; set; }


		//
		// Private members
		//
		private static readonly InstanceLogger Log = new InstanceLogger("KyoceraPanelPlusDocumentSource", true);		
		
	}
}
