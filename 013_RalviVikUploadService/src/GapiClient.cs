/*
 * Declares the exceptions for the Gapi client, with separate types for a second initialization and
 * for use before initialization.
 */
using System;
using RalviVik.Gapi;

namespace RalviVik.UploadService
{
    public class GapiClient
    {
        [Serializable]
        public class GapiClientException : Exception
        {
            /// <summary>
            /// Copies the inner exception's message, so the inner exception must not be null.
            /// </summary>
            protected GapiClientException(Exception innerException) : base(innerException.Message, innerException) { }
        }


        [Serializable]
        public class GapiClientAlreadyInitializedException : GapiClientException
        {
            public GapiClientAlreadyInitializedException(Exception innerException) : base(innerException)
            {
            }
        }


        [Serializable]
        public class GapiClientNotInitializedException : GapiClientException
        {
            public GapiClientNotInitializedException(Exception innerException) : base(innerException) { }
        }
    }
}
