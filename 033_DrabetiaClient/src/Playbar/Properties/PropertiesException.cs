using System;

namespace DrabeTia.Client.Playbar.Properties
{
    /// <summary>
    /// The job properties (view, controller, their events) could not be set up or reached.
    /// </summary>
    public class PropertiesException : Exception
    {
        public PropertiesException(string message) : base(message)
        {
        }
    }
}
