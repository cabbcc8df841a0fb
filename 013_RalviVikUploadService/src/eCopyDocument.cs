/*
 * Represents one job made of a scan file and its metadata XML file, both left in the source
 * directory. Enqueue picks the XML and non-XML paths out of Filenames, sends the non-XML file to
 * the Gapi client, reads the XML through GenericMFPMetadataFile and keeps the TEXT custom fields.
 * DeleteQueue deletes the listed files, and Dequeue has nothing to undo.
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
    public class eCopyDocument : IDocument
    {
        private static readonly InstanceLogger Log = new InstanceLogger("eCopyDocument");

        /// <summary>
        /// Filenames of documents
        /// </summary>
        public List<string> Filenames { get; set; }

        public string DirectoryName { get; set; }

        public eCopyDocument(List<string> targetFiles, string dir)
        {
            Filenames = targetFiles;
            DirectoryName = dir;
            Metadata = null;
        }

        public DocumentMetadata Metadata { get; private set; }

        #region IDocument Members

        public IUnfiledDocument Enqueue()
        {
            string scanFilename = null;
            string metadataFile = null;
            // If several paths share a kind, the last one wins; the two-item list built by the
            // source gives exactly one of each. A path ending in ".XML" in upper case counts as
            // the scan file.
            foreach (var filename in Filenames)
            {
                if (filename.EndsWith(".xml"))
                {
                    metadataFile = filename;
                }
                else
                {
                    scanFilename = filename;
                }
            }

            IUnfiledDocument doc = null;

            try
            {
                // The unfiled document is created before the metadata is read, so a metadata
                // failure further down throws after creation and the document is not returned.
                doc = RalviVik.Gapi.Client.Gapi.CreateUnfiledDocument(scanFilename);
             }
            catch (RalviVik.Gapi.Common.Exceptions.GapiException ex)
            {
                throw new eCopyDocumentException(ex);
            }

            var metadataFileReader = new GenericMFPMetadataFile(metadataFile);
            GenericMFPMetadata metaData = null;
            try
            {
                metaData = metadataFileReader.Read();
            }
            catch (MetadataFile.SyntaxErrorException ex)
            {
                throw new eCopyDocumentException(ex);
            }
            catch (MetadataFile.FileDoesNotExistException ex)
            {
                throw new eCopyDocumentException(ex);
            }
            catch (MetadataFile.ReadException ex)
            {
                throw new eCopyDocumentException(ex);
            }

            var metaDataFieldList = new DocumentMetadata.FieldList();
            var customFields = metaData.CustomData;
            foreach (var field in customFields)
            {
                object value = null;
                // Only TEXT values are kept; fields of any other type are still added, with a null
                // value.
                if (field.Type.Equals("TEXT"))
                {
                    value = field.Value;
                }
                metaDataFieldList.Add(field.Name, value);
            }
            // The document name comes from the metadata's system section rather than from the file
            // path.
            Metadata = new DocumentMetadata(metaData.SystemData.Filename, metaDataFieldList);

            return doc;
        }

        public void Dequeue()
        {
        }

        public void DeleteQueue()
        {
            try
            {
                Log.Debug("\"{0}\"", DirectoryName);
                // Deletion stops at the first file that fails, leaving the remaining files in
                // place, and the error is logged under the directory name rather than the file
                // name.
                foreach (string file in Filenames)
                {
                    System.IO.File.Delete(file);
                }

            }
            catch (Exception ex)
            {
                Log.Debug("While deleting file \"{0}\": {1}.", DirectoryName, ex.Message);
                Log.Error(string.Format(Strings.DirectoryDocument_UnableToDeleteQueueDirectory, DirectoryName, ex.Message));
            }
        }

        #endregion

        
        #region private Members

        [Serializable]
        public class eCopyDocumentException : Document.DocumentException
        {
            public eCopyDocumentException(Exception innerException) : base(innerException)
            {
            }
        }

        [Serializable]
        public class CreateQueueDirectoryException : eCopyDocumentException
        {
            public CreateQueueDirectoryException(Exception innerException)
                : base(innerException)
            {
            }
        }

        [Serializable]
        public class DocumentEnqueueException : eCopyDocumentException
        {
            public DocumentEnqueueException(Exception innerException)
                : base(innerException)
            {
            }
        }


        #endregion
    }
}
