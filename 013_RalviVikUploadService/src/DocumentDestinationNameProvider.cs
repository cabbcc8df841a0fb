/*
 * Holds only the exception that destination name lookups throw when a server query fails in a way
 * the caller must treat as fatal.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.UploadService
{
    public class DocumentDestinationNameProvider
    {
        [Serializable]
        public class FatalErrorException : Exception
        {
            public FatalErrorException() : base() { }
            public FatalErrorException(string message) : base(message) { }
            public FatalErrorException(string message, Exception innerException) : base(message, innerException) { }
            /// <summary>
            /// Serialization constructor that goes with the Serializable attribute.
            /// </summary>
            protected FatalErrorException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }
    }
}
