/*
 * Exceptions for server storage: a general one that wraps any underlying failure, and a not-found
 * subtype built from an already localized message.
 */
using System;

namespace RalviVik.UploadService
{
    public class ServerStorage
    {
        [Serializable]
        public class ServerStorageException : Exception
        {
            /// <summary>
            /// Reads innerException.Message, so a null inner exception is not allowed.
            /// </summary>
            public ServerStorageException(Exception innerException)
                : base(innerException.Message, innerException)
            {
            }
            /// <summary>
            /// Protected, so only subtypes can build one from a message alone.
            /// </summary>
            protected ServerStorageException(string localizedMessage)
                : base(localizedMessage)
            {
            }
        }

        [Serializable]
        public class ServerStorageNotFoundException : ServerStorageException
        {
            public ServerStorageNotFoundException(string localizedMessage)
                : base(localizedMessage)
            {
            }
        }

    }
}
