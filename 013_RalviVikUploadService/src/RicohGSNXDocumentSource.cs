/*
 * Scans a Ricoh GSNX drop directory and builds one RicohGSNXDocument per immediate subdirectory.
 * Each document holds the files in that subdirectory that are old enough and not empty. Any
 * failure while scanning is wrapped in a DocumentSource exception, and the elapsed time is logged.
 */
using System;
using System.IO;
using System.Collections.Generic;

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
	public class RicohGSNXDocumentSource : IDocumentSource
	{
		public RicohGSNXDocumentSource(string directoryPath, TimeSpan minimumAge)
		{
			DirectoryPath = directoryPath;
			MinimumAge = minimumAge;
		}

		public RicohGSNXDocumentSource(string directoryPath) : this(directoryPath, DefaultMinimumAge) { }
		
        /// <summary>
        /// Files must be at least this old before they are picked up; the one-argument constructor
        /// uses this value.
        /// </summary>
        private static readonly TimeSpan DefaultMinimumAge = TimeSpan.FromMinutes(3);
		

		public IEnumerable<IDocument> GetDocuments()
		{
			Log.Debug("Reading documents in \"{0}\" ...", DirectoryPath);
				
			Clock clock = Clock.Start();
				
			var documents = new List<IDocument>();

			try {
				// there is one directory for each document
				string[] directories = Directory.GetDirectories(DirectoryPath);
				// Only files directly inside each subdirectory are considered; deeper folders are
				// not searched.
				foreach (string directoryPath in directories) {
					string[] files = Directory.GetFiles(directoryPath);
					
					var acceptedFiles = new List<string>();
					foreach (string file in files) {
						// With a MinimumAge of three minutes, a file last written two minutes ago
						// is skipped on this pass and taken on a later one. Zero-byte files are
						// skipped whatever their age.
						DateTime lastWriteTime = Directory.GetLastWriteTime(file);
						long fileSize = new System.IO.FileInfo(file).Length;
						// Document must not have been written recently and must not be empty
						if (lastWriteTime < (DateTime.Now - this.MinimumAge) && fileSize > 0) {
							acceptedFiles.Add(file);
						}
					}
					
					// if any files are accepted, create document
					if (acceptedFiles.Count > 0) {
						// A directory whose files are partly too new yields a document holding
						// only the older files, and one with no accepted files yields no document.
						documents.Add(new RicohGSNXDocument(acceptedFiles, directoryPath));
					}
					
				}
				
			}
			catch (DirectoryNotFoundException ex) {
				// Caught before the general handler, so a missing directory stays distinct from
				// other failures, which become GetDocumentsException.
				throw new DocumentSource.DirectoryNotFoundException(ex);
			}
			catch (Exception ex) {
				throw new DocumentSource.GetDocumentsException(ex);
			}
			
			Log.Debug("{0} documents found in {1} seconds.", documents.Count, clock.Stop().TotalSeconds);
			
			return documents;
		}

		
		private string DirectoryPath { get; set; }
		public TimeSpan MinimumAge { get; set; }


		//
		// Private members
		//
		private static readonly InstanceLogger Log = new InstanceLogger("RicohGSNXDocumentSource", true);		
	}
}
