// Stand-in for RalviVik.Common.Exceptions.DWRemotingException of the maker's common library (not in the repository).
using System;

namespace RalviVik.Common.Exceptions
{
    /// <summary>A failure of the remote call to the document server.</summary>
    [Serializable]
    public class DWRemotingException : Exception
    {
        public DWRemotingException(string message)
            : base(message)
        {
        }

        public DWRemotingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
