/*
 * Holds the folder name under which DW5BasketDocument creates queue baskets, and the exceptions a
 * document source reports. DW5BasketDocumentSource maps basket errors onto these subclasses.
 */
using System;

namespace RalviVik.UploadService
{
    public class DocumentSource
    {
        public static string UploadQueueDirectoryName { get { return ".uploadQueue"; } }


        [Serializable]
        public class DocumentSourceException : Exception
        {
            /// <summary>
            /// Reads innerException.Message, so a null inner exception throws
            /// NullReferenceException. Being protected, this constructor is used only by the
            /// subclasses.
            /// </summary>
            protected DocumentSourceException(Exception innerException) : base(innerException.Message, innerException) { }
        }


        [Serializable]
        public class DirectoryNotFoundException : DocumentSourceException
        {
            public DirectoryNotFoundException(Exception innerException) : base(innerException) { }
        }


        [Serializable]
        public class DocumentSourceDirectoryHasInvalidTypeException : DocumentSourceException
        {
            public DocumentSourceDirectoryHasInvalidTypeException(Exception innerException) : base(innerException) { }
        }


        [Serializable]
        public class GetDocumentsException : DocumentSourceException
        {
            public GetDocumentsException(Exception innerException) : base(innerException) { }
        }
    }
}
