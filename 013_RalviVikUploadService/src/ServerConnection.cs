/*
 * Holds the base exception for server connection failures. Its protected constructors let only
 * subclasses such as DWServerConnectionException create it, either from a message or by wrapping
 * an inner exception and reusing its message.
 */
using System;
using RalviVik.Gapi;
using RalviVik.Gapi.Client;
using RalviVik.Common.Exceptions;

namespace RalviVik.UploadService
{        
    public class ServerConnection
    {
        public ServerConnection()
        {           
        }

        [System.Serializable]
        public class ServerConnectionException : System.Exception
        {
            protected ServerConnectionException(string msg) : base(msg)
            {
                
            }
            protected ServerConnectionException(Exception innerException) : base(innerException.Message, innerException)
            {
            }
        }
    }
}
