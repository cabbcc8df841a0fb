using System;
using System.Windows.Forms;

namespace DrabeTia.Client
{
    internal static partial class Program
    {
        /// <summary>
        /// Closes the splash screen on its own thread (which then leaves its message loop) and
        /// stops counting loaded assemblies; a splash screen not shown yet closes as soon as it
        /// shows. Calling it again does nothing.
        /// </summary>
        private static void HideSplashScreen()
        {
            lock (splashLockObject)
            {
                AppDomain.CurrentDomain.AssemblyLoad -= CurrentDomainOnAssemblyLoad;

                Form splash = splashScreen;
                if (splash == null || splash.IsDisposed)
                {
                    return;
                }

                if (splash.IsHandleCreated)
                {
                    splash.BeginInvoke(new MethodInvoker(splash.Close));
                }
                else
                {
                    splash.Shown += (sender, args) => splash.Close();
                }
            }
        }
    }
}
