// Stand-in for RalviVik.XChange.Exceptions.CtSNotEnoughDiskSpace of the maker's server libraries (not in the repository).
using System;

namespace RalviVik.XChange.Exceptions
{
    /// <summary>Raised by the document server when its storage quota is reached.</summary>
    [Serializable]
    public class CtSNotEnoughDiskSpace : Exception
    {
        public CtSNotEnoughDiskSpace(string message)
            : base(message)
        {
        }
    }
}
