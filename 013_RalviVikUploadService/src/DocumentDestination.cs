/*
 * Holds the exceptions raised when adding a document to a destination. AddException reuses the
 * wrapped exception's message, so it needs a non-null inner exception.
 */
using System;
using RalviVik.Gapi.Document;

namespace RalviVik.UploadService
{
    public class DocumentDestination
    {
        [Serializable]
        public class DocumentDestinationException : Exception
        {
            protected DocumentDestinationException() { }
            protected DocumentDestinationException(string message, Exception innerException) : base(message, innerException) { }
        }


        [Serializable]
        public class AddException : DocumentDestinationException
        {
            public AddException(Exception innerException) : base(innerException.Message, innerException)
            {
            }
        }
    }
}
