using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Event class to store args from asynchronous web service calls.
    /// </summary>
    public class RemoteApiEventArgs : EventArgs
    {
        /// <summary>
        /// Holds whatever text the remote call reports and may be null.
        /// </summary>
        public string strInfo { get; set; }
    }
}
