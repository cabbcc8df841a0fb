using System.Globalization;
using System.Threading;

namespace DrabeTia.Client.Globalization
{
    /// <summary>
    /// The language the client's windows are shown in: setting it puts the culture in force on
    /// the window thread and for threads started later (the saved setting applies it at the next
    /// start as well).
    /// </summary>
    public static class CultureManager
    {
        public static CultureInfo ApplicationUICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }
    }
}
