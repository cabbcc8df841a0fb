using System.Configuration;

namespace RalviVik.BusinessProcessWorkflow.Designer.Properties
{
    /// <summary>
    /// The designer's user settings, saved when the shell closes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }
    }
}
