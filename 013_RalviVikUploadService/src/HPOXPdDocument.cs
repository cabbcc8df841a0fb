/*
 * Represents one scan job made of one or more scan files plus a metadata XML file, all left in
 * place in the source directory. Enqueue passes every scan file to the Gapi client, then reads the
 * metadata file and converts its custom fields into typed DocumentMetadata values. DeleteQueue
 * removes the metadata file and then the scan files. Dequeue does nothing because no file is ever
 * moved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Document;
using RalviVik.Common.Logging;
using RalviVik.UploadService.Resources;

namespace RalviVik.UploadService
{
    public class HPOXPdDocument : IDocument
    {
        private static readonly InstanceLogger Log = new InstanceLogger("HPDSSDocument");

        /// <summary>
        /// List of all filenames, scanfiles & metadata.xml
        /// </summary>
        private List<string> ScanFilenames { get; set; }

        /// <summary>
        /// Filename of metadata.xml
        /// </summary>
        public string MetadataFilename { get; set; }

        public HPOXPdDocument(List<string> scanFilenames, string metadataFilename)
        {
            ScanFilenames = scanFilenames;
            MetadataFilename = metadataFilename;
            // Metadata stays null until Enqueue has read and converted the metadata file.
            Metadata = null;
        }

        public DocumentMetadata Metadata { get; private set; }

        #region IDocument Members

        public IUnfiledDocument Enqueue()
        {
            IUnfiledDocument doc = null;

            try
            {
                // The unfiled document is created before the metadata is read, so a metadata
                // failure further down throws after creation and the document is not returned.
                doc = RalviVik.Gapi.Client.Gapi.CreateUnfiledDocument(ScanFilenames.ToArray());
            }
            catch (RalviVik.Gapi.Common.Exceptions.GapiException ex)
            {
                throw new HPOXPdDocumentException(ex);
            }
            
            var metadataFile = new HPOXPdMetadataFile(MetadataFilename);
            GenericMFPMetadata metaData = null;
            try
            {
                metaData = metadataFile.Read();
            }
            catch (MetadataFile.SyntaxErrorException ex)
            {
                throw new HPOXPdDocumentException(ex);
            }
            catch (MetadataFile.FileDoesNotExistException ex)
            {
                throw new HPOXPdDocumentException(ex);
            }
            catch (MetadataFile.ReadException ex)
            {
                throw new HPOXPdDocumentException(ex);
            }

            var metaDataFieldList = new DocumentMetadata.FieldList();
            var customFields = metaData.CustomData;
            foreach (var field in customFields)
            {
                object value = null;
                // Type names are compared case-sensitively. A field of any other type is still
                // added with a null value, and so is a DATE field with an empty value.
                if(field.Type.Equals("TEXT"))
                {
                    value = field.Value;
                }
                else if (field.Type.Equals("NUMERIC"))
                {
                    try
                    {
                        // int.Parse accepts whole numbers only: "42" becomes 42, while "4.2"
                        // throws FormatException and is wrapped. A value beyond the int range
                        // throws OverflowException, which is not caught here.
                        value = int.Parse(field.Value);
                    }
                    catch (FormatException ex)
                    {
                        throw new DocumentEnqueueException(ex);
                    }
                }
                else if(field.Type.Equals("DATE"))
                {
                    if(!string.IsNullOrEmpty(field.Value))
                    {
                        try
                        {
                            // Only a four-digit year, two-digit month and two-digit day joined by
                            // hyphens are accepted; any other layout throws FormatException.
                            value = DateTime.ParseExact(field.Value, "yyyy-MM-dd", null);
                        }
                        catch (FormatException ex)
                        {
                            throw new DocumentEnqueueException(ex);
                        }                       
                    }
                }
                metaDataFieldList.Add(field.Name, value);
            }
            // The document name is left null; only the converted custom fields are kept.
            Metadata = new DocumentMetadata(null, metaDataFieldList);

            return doc;
        }

        public void DeleteQueue()
        {
            try
            {
                Log.Debug("Deleting \"{0}\"", MetadataFilename);
                File.Delete(MetadataFilename);
            }
            catch (Exception ex)
            {
                Log.Debug("While deleting HP metadata.xml file \"{0}\": {1}.", MetadataFilename, ex.Message);
                Log.Error(string.Format(Strings.DirectoryDocument_UnableToDeleteQueueDirectory, MetadataFilename, ex.Message));
            }
            // Scan files are deleted in a separate try, so they are still attempted when the
            // metadata file could not be removed; failures in both steps are only logged.
            try
            {
                Log.Debug("Deleting \"{0}\"", string.Join(", ", ScanFilenames));
                DeleteScanFiles();
            }
            catch (Exception ex)
            {
                Log.Debug("Could not delete \"{0}\". Cause: {1}", string.Join(", ", ScanFilenames), ex.Message);
                Log.Error(string.Format(Strings.DirectoryDocument_UnableToDeleteQueueDirectory, string.Join(", ", ScanFilenames), ex.Message));
            }
        }

        /// <summary>
        /// There is nothing to undo, since Enqueue never moves the files.
        /// </summary>
        public void Dequeue()
        {
        }

        #endregion

        [Serializable]
        public class HPOXPdDocumentException : Document.DocumentException
        {
            public HPOXPdDocumentException(Exception innerException)
                : base(innerException)
            {
            }
        }

        [Serializable]
        public class CreateQueueDirectoryException : HPOXPdDocumentException
        {
            public CreateQueueDirectoryException(Exception innerException)
                : base(innerException)
            {
            }
        }

        [Serializable]
        public class DocumentEnqueueException : HPOXPdDocumentException
        {
            public DocumentEnqueueException(Exception innerException)
                : base(innerException)
            {
            }
        }
        
        public override string ToString()
        {
            return QueuedFilename ?? Filename;
        }

        private string Filename { get; set; }
        public string QueuedFilename { get; private set; }

        private void DeleteScanFiles()
        {
            // The first file that cannot be deleted stops the loop, leaving the remaining scan
            // files in place and passing the error up to DeleteQueue.
            foreach (var scanFilename in ScanFilenames)
            {
                try
                {
                    Log.Debug("Deleting \"{0}\"", scanFilename);
                    File.Delete(scanFilename);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
