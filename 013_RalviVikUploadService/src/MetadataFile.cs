/*
 * Defines the exceptions for metadata files. Base and derived types offer two constructors: one
 * wraps an inner exception and copies its message, the other takes a ready-made message. The two
 * missing-section exceptions derive from SyntaxErrorException.
 */
using System;

namespace RalviVik.UploadService
{
    public class MetadataFile
    {
        [Serializable]
        public class MetadataFileException : Exception
        {
            /// <summary>
            /// Reads innerException.Message, so the inner exception must not be null.
            /// </summary>
            public MetadataFileException(Exception innerException) : base(innerException.Message, innerException) { }
            /// <summary>
            /// Used by subclasses that raise an error of their own with a fixed text.
            /// </summary>
            protected MetadataFileException(string localizedMessage) : base(localizedMessage) { }
        }




        [Serializable]
        public class SyntaxErrorException : MetadataFileException
        {
            public SyntaxErrorException(Exception innerException) : base(innerException) { }
            protected SyntaxErrorException(string localizedMessage) : base(localizedMessage) { }
        }


        [Serializable]
        public class SystemMetadataMissingException : SyntaxErrorException
        {
            /// <summary>
            /// This and the custom-section error carry no inner exception, because they come from
            /// checking parsed data rather than from a failed call.
            /// </summary>
            public SystemMetadataMissingException() : base("No System Metadata found.") { }
            protected SystemMetadataMissingException(string localizedMessage) : base(localizedMessage) { }
        }


        [Serializable]
        public class CustomMetadataMissingException : SyntaxErrorException
        {
            /// <summary>
            /// GenericMFPMetadataFile.Read throws this when the parsed CustomData is null.
            /// </summary>
            public CustomMetadataMissingException() : base("No Custom Metadata found. At least one field must be set to store the document.") { }
        }


        [Serializable]
        public class FileDoesNotExistException : MetadataFileException
        {
            public FileDoesNotExistException(Exception innerException) : base(innerException) { }
        }


        [Serializable]
        public class ReadException : MetadataFileException
        {
            public ReadException(Exception innerException) : base(innerException) { }
        }


        [Serializable]
        public class TransformationException : MetadataFileException
        {
            public TransformationException(Exception innerException) : base(innerException) { }
        }


        [Serializable]
        public class XMLException : MetadataFileException
        {
            public XMLException(Exception innerException) : base(innerException) { }
        }
    }
   
}
