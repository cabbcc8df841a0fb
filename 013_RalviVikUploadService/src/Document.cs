/*
 * Holds the common base exception for the document types. Its constructors are protected, so only
 * subclasses can be created, and the inner-exception form copies that exception's message and so
 * needs a non-null argument.
 */
using System;

namespace RalviVik.UploadService
{
    public class Document
    {
        [Serializable]
        public class DocumentException : Exception
        {
            protected DocumentException(Exception innerException)
                : base(innerException.Message, innerException)
            {
            }

            protected DocumentException(string message)
                : base(message)
            {
            }
        }
    }
}
