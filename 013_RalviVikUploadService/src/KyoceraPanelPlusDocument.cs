/*
 * Wraps one Kyocera PanelPlus scan job, made of scan files and one XML metadata file, as an
 * IDocument. Enqueue uploads the scan files to the Gapi client as one unfiled document. It then
 * reads the metadata through KyoceraPanelPlusMetadataFile and converts its custom fields into
 * typed values in Metadata. DeleteQueue removes the metadata file and then the scan files, logging
 * failures instead of throwing them.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

using RalviVik.Common.Logging;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Common.Exceptions;


namespace RalviVik.UploadService
{
	public class KyoceraPanelPlusDocument : IDocument
	{
		private List<string> ScanFilenames { get; set; }
		public string MetadataFilename { get; set; }

		public KyoceraPanelPlusDocument( List<string> scanFilenames, string metadataFilename)
		{
			ScanFilenames = scanFilenames;
			MetadataFilename = metadataFilename;
			
			Metadata = null;
		}

		public DocumentMetadata Metadata { get; private set; }


		//
		// Members
		//
		
		public IUnfiledDocument Enqueue()
		{
			IUnfiledDocument unfiledDocument = null;

			try {
				// All scan files go into a single unfiled document, and a GapiException is
				// rewrapped in this class's own exception type.
				unfiledDocument = Gapi.Client.Gapi.CreateUnfiledDocument(ScanFilenames.ToArray());
			}
			catch (GapiException ex) {
					throw new KyoceraPanelPlusDocumentException(ex);
			}

	
			// The unfiled document already exists at this point, so a metadata failure below is
			// thrown after it has been created.
			KyoceraPanelPlusMetadataFile metadataFile = new KyoceraPanelPlusMetadataFile(MetadataFilename);
			
			GenericMFPMetadata metadata = null;
			
			// Only these three metadata exception types are rewrapped; any other type thrown by
			// Read leaves this method unchanged, unless it derives from one of them.
			try {
				metadata = metadataFile.Read();
			}
			catch (MetadataFile.SyntaxErrorException ex) {
				throw new KyoceraPanelPlusDocumentException(ex);
			}
			catch (MetadataFile.FileDoesNotExistException ex) {
				throw new KyoceraPanelPlusDocumentException(ex);
			}
			catch (MetadataFile.ReadException ex) {
				throw new KyoceraPanelPlusDocumentException(ex);
			}

			DocumentMetadata.FieldList docMetadataFields = new DocumentMetadata.FieldList();
			
			// create dictionary of all fields
			foreach (GenericMFPMetadataField metadataField in metadata.CustomData) {
			
				// add new metadata field to list
				object value = null;
				// A TEXT value that parses as an int becomes an int, so "42" is stored as 42,
				// while "A42" stays a string and "" gives null. A DATE value must match one of the
				// two listed formats, or DocumentEnqueueException is thrown. Other types and empty
				// DATE values are stored as null.
				if (metadataField.Type.Equals("TEXT")) {
					int intValue;
					if (int.TryParse(metadataField.Value, out intValue))
						value = intValue;
					else if (metadataField.Value.Length > 0)
						value = metadataField.Value;
				}
				else if (metadataField.Type.Equals("DATE") && !String.IsNullOrEmpty(metadataField.Value))
				{
					try{
						string[] formats = new string[]{"yyyy-MM-dd HH:mm", "yyyy-MM-dd"};
						value = DateTime.ParseExact(metadataField.Value, formats, null, DateTimeStyles.None);
					}catch(FormatException ex)
					{
						throw new DocumentEnqueueException(ex);
					}
				}
				// Add throws on a repeated field name, so each name may occur only once per
				// metadata file.
				docMetadataFields.Add(metadataField.Name, value);
			}
			
			// Metadata stays null until every field has been converted, and the document name is
			// left null.
			Metadata = new DocumentMetadata(null, docMetadataFields);
			return unfiledDocument;
		}


		/// <summary>
		/// The two deletions are tried separately, so a failure to remove the metadata file does
		/// not stop the scan files from being removed.
		/// </summary>
		public void DeleteQueue()
		{
			try {
					Log.Debug("Deleting \"{0}\"", MetadataFilename);
					File.Delete(MetadataFilename);
			}
			catch( Exception ex ) {
				Log.Debug("While deleting KyoceraPanelPlus metadata.xml file \"{0}\": {1}.", MetadataFilename, ex.Message);
				Log.Error(string.Format(Resources.Strings.DirectoryDocument_UnableToDeleteQueueDirectory, MetadataFilename, ex.Message));
			}

			try {
					Log.Debug("Deleting \"{0}\"", string.Join(", ", this.ScanFilenames));
					DeleteScanFiles();
			}
			catch (Exception ex) {
				Log.Debug("Could not delete \"{0}\". Cause: {1}", string.Join(", ", ScanFilenames), ex.Message);
				Log.Error(string.Format(Resources.Strings.DirectoryDocument_UnableToDeleteQueueDirectory, string.Join(", ", ScanFilenames), ex.Message));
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
		// Private methods
		//
		private void DeleteScanFiles()
		{
			// Stops at the first file whose delete throws: later files in the list stay on disk,
			// and the exception reaches DeleteQueue.
			foreach (string filename in ScanFilenames) {
				try {
					Log.Debug("Deleting \"{0}\"", filename);
					File.Delete(filename);
				}
				catch (Exception) {
					throw;
				}
			}
		}

		//
		// Private members
		//

		private static readonly InstanceLogger Log = new InstanceLogger("KyoceraPanelPlusDocument", true);




		/// <summary>
		/// DocumentEnqueueException derives from this type, so one catch of it covers everything
		/// Enqueue wraps.
		/// </summary>
		[Serializable] public class KyoceraPanelPlusDocumentException : Document.DocumentException
		{
			public KyoceraPanelPlusDocumentException(Exception innerException) : base(innerException) {}
		}
		[Serializable] public class CreateQueueDirectoryException : KyoceraPanelPlusDocumentException
		{
			public CreateQueueDirectoryException(Exception innerException) : base(innerException) {}
		}

		[Serializable] public class DocumentEnqueueException : KyoceraPanelPlusDocumentException {
			public DocumentEnqueueException(Exception innerException) : base(innerException) {}
		}
	
	}
}
