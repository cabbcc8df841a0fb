/*
 * Wraps one Ricoh GSNX job directory as an IDocument. Enqueue splits the accepted files into a
 * metadata file and a content file and uploads the content file to the Gapi client. It then reads
 * the metadata and converts each custom field to a typed value in Metadata. DeleteQueue removes
 * the whole job directory.
 */
using System;
using System.IO;
using System.Collections.Generic;

using RalviVik.Common.Logging;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Common.Exceptions;

namespace RalviVik.UploadService
{
	public class RicohGSNXDocument : IDocument
	{
		public List<string> Filenames { get; set; }
		public String DirectoryName { get; set; }

		public RicohGSNXDocument( List<string> filenames, string directoryName)
		{
			Filenames = filenames;
			Metadata = null;
			DirectoryName = directoryName;
		}

		public DocumentMetadata Metadata { get; private set; }


		//
		// Members
		//

		

		public IUnfiledDocument Enqueue()
		{
			string textFilename = null;
			string metaFilename = null;
			
			// A name ending in metadata.xml is the metadata file, and every other file overwrites
			// textFilename. With several content files, only the last in list order is uploaded,
			// and a kind with no matching file leaves its name null.
			foreach(string filename in Filenames){
				if( filename.EndsWith("metadata.xml") ){
					metaFilename = filename;
				}
				else{
					textFilename = filename;
				}
			}
			
			IUnfiledDocument unfiledDocument = null;
			
			try {
				unfiledDocument = Gapi.Client.Gapi.CreateUnfiledDocument(textFilename);
			}
			catch (GapiException ex) {
					throw new RicohGSNXDocumentException(ex);
			}

	
			GenericMFPMetadataFile metadataFile = new GenericMFPMetadataFile(metaFilename);
			
			GenericMFPMetadata metadata = null;
			
			// Only these three exception types are rewrapped; others thrown by Read pass through
			// unchanged unless derived from them.
			try {
				metadata = metadataFile.Read();
			}
			catch (MetadataFile.SyntaxErrorException ex) {
				throw new RicohGSNXDocumentException(ex);
			}
			catch (MetadataFile.FileDoesNotExistException ex) {
				throw new RicohGSNXDocumentException( ex);
			}
			catch (MetadataFile.ReadException ex) {
				throw new RicohGSNXDocumentException(ex);
			}

			DocumentMetadata.FieldList docMetadataFields = new DocumentMetadata.FieldList();
			
			// create dictionary of all fields
			foreach (GenericMFPMetadataField metadataField in metadata.CustomData) {
			
				// add new metadata field to list
				object value = null;
				// TEXT is stored as given, empty or null included. NUMERIC "42" becomes 42 and an
				// empty value gives null; non-numeric text throws DocumentEnqueueException. A
				// value beyond int range throws OverflowException, which is not caught here. DATE
				// must match yyyyMMdd exactly and is parsed with the current culture. Empty DATE
				// values and other types give null.
				if (metadataField.Type.Equals("TEXT")) {
					value = metadataField.Value;
				} else if (metadataField.Type.Equals("NUMERIC")) {
					if (!String.IsNullOrEmpty(metadataField.Value)) {
						try{
							value = int.Parse(metadataField.Value);
						}catch(FormatException ex)
						{
							throw new DocumentEnqueueException(ex);
						}
					}
				} else if (metadataField.Type.Equals("DATE") && !String.IsNullOrEmpty(metadataField.Value)) {
					try{
						value = DateTime.ParseExact(metadataField.Value, "yyyyMMdd", null);
					}catch(FormatException ex)
					{
						throw new DocumentEnqueueException(ex);
					}
				}
				// Add throws on a repeated field name.
				docMetadataFields.Add(metadataField.Name, value);
			}
			
			Metadata = new DocumentMetadata(null, docMetadataFields);
			return unfiledDocument;
		}


		public void DeleteQueue()
		{
			try {
				Log.Debug("\"{0}\"", DirectoryName);
				// Deletes the directory recursively, removing metadata and content files together;
				// errors are logged, not rethrown.
				Directory.Delete(DirectoryName, true);
			}
			catch( Exception ex ) {
				Log.Debug("While deleting GSNX directory \"{0}\": {1}.", DirectoryName, ex.Message);
				Log.Error(string.Format(Resources.Strings.DirectoryDocument_UnableToDeleteQueueDirectory, DirectoryName, ex.Message));
			}
		}


		public void Dequeue()
		{
		}


		public override string ToString()
		{
			return (QueuedFilename ?? Filename);
		}


		//
		// Private properties
		//
		
		private string Filename { get; set; }
		public string QueuedFilename { get; private set; }

		//
		// Private members
		//

		private static readonly InstanceLogger Log = new InstanceLogger("RicohGSNXDocument", true);



		[Serializable] public class RicohGSNXDocumentException : Document.DocumentException
		{
			public RicohGSNXDocumentException(Exception innerException) : base(innerException) {}
		}
		[Serializable] public class CreateQueueDirectoryException : RicohGSNXDocumentException
		{
			public CreateQueueDirectoryException(Exception innerException) : base(innerException) {}
		}

		[Serializable] public class DocumentEnqueueException : RicohGSNXDocumentException {
			public DocumentEnqueueException(Exception innerException) : base(innerException) {}
		}
	
	}
}
