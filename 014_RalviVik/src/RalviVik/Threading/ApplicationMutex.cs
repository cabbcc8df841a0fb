using System;
using System.Threading;

using RalviVik.Common.Logging;

namespace RalviVik.Threading {
    /// <summary>
    /// Provides an application unique named mutex utility that may be used to detect multiple instances of
    /// the same application running in the same windows user session
    /// </summary>
    /// <remarks>
    /// Windows mutexes come in two flavours; session local and sessions bound together.
    ///
    /// 1) Will be visible only with the current terminal services session;
    /// "\Windows 2000" - the current TS session will always be 1
    /// 
    /// or
    /// 
    /// 2) Will be visible with all terminal services sessions.
    /// "Global\&lt;name of mutex&gt;";
    /// 
    /// when a mutex is created with session bounding, the executing user
    /// 
    /// <code>
    /// // User domainName\userName  
    /// mutex = new ApplicationMutex("Global\\" + userName + ":" + userDomainName + ":" + machineName);
    /// </code>
    ///
    /// http://msdn.microsoft.com/en-us/library/ms682411(VS.85).aspx
    /// </remarks>
    public class ApplicationMutex {
        #region Private Fields
        private static readonly InstanceLogger Log = new InstanceLogger("ApplicationMutex", true);
        #endregion

        /// <summary>
        /// Synchronizer for application blocking
        /// </summary>
        /// <remarks>
        /// This instance is used to block application startup, preventing multiple concurrent startups of the application 
        /// in either the same or differing Windows user sessions
        /// </remarks>
        private static Mutex appMutex;

        /// <summary>
        /// Acquires the application block mutex
        /// </summary>
        /// <returns>True if the mutex was acquired, otherwise false</returns>
        public static bool Acquire() {
            bool result = false;

            // Construct the mutex
            if (appMutex == null) {
                try {
                    Log.Debug("Creating \"{0}\".", GetName());
                    // If the mutex already exists, this thread does not own it despite the true
                    // argument; the WaitOne below decides ownership.
                    appMutex = new Mutex(true, GetName());
                } catch (Exception exc) {
                    Log.Debug(exc);
                    // A failed construction leaves the field null so the next call tries again.
                    appMutex = null;
                }
            }

            // Lock the mutex
            if (appMutex != null) {
                try {
                    Log.Debug("Acquiring \"{0}\".", GetName());
                    // A zero timeout tests and returns at once rather than waiting for another
                    // copy to exit. An abandoned mutex throws here and counts as not acquired.
                    result = appMutex.WaitOne(TimeSpan.Zero, true);
                } catch (Exception exc) {
                    Log.Debug(exc);
                    appMutex = null;
                }
            }

            return result;
        }


        /// <summary>
        /// Acquires the application block mutex
        /// </summary>
        /// <exception cref="ApplicationMutexException">If the mutex could not be acquired</exception>
        public static void AcquireOrThrow() {
            if (!Acquire()) {
                // Dropping the reference means a later Acquire constructs a fresh Mutex.
                appMutex = null;

                throw new ApplicationMutexException(String.Format("Unable to acquire application mutex \"{0}\".", GetName()));
            }
        }

        /// <summary>
        /// Releases the application block mutex
        /// </summary>
        public static void Release() {
            if (appMutex != null) {
                try {
                    Log.Debug("Releasing \"{0}\"", GetName());
                    // This throws, and is only logged, when the calling thread does not own the
                    // mutex. The field is kept, so a later Acquire reuses this handle.
                    appMutex.ReleaseMutex();
                } catch (Exception exc) {
                    Log.Debug(exc);
                }
                Log.Debug("  `-> Finished.");
            }
        }

        public static string GetName()
        {
            string name = string.Format("Global\\{0}:{1}@{2}", Environment.UserName, Environment.UserDomainName, Environment.MachineName);
            name += "{51216319-38A3-48bc-98CA-4F0D71A34DC2}";

            return name;
        }

    }
}
