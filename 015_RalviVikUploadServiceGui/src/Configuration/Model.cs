/*
 * Runs login and logout against the document destination name provider on background threads and
 * reports each outcome through an event. Login hands the connection configuration to a new thread,
 * where StartLogin sets the server parameters, sets up either RalviVik or Windows credentials, and
 * calls Login. It then raises LoginFinishedEventHandler with any error message. Logout calls the
 * provider's Logout on its own thread and raises LogoutFinishedEventHandler whether or not that
 * call failed. Both workers lock on the instance, so overlapping login and logout requests run one
 * after the other, and the handlers are invoked on the worker thread.
 */
namespace RalviVik.UploadService.Gui.Configuration
{
    using System;
    using System.Threading;
    using Threading;
    using UploadService.Configuration;
    using Common;
    using Common.Logging;

    public class Model
    {
        private readonly static InstanceLogger Log = new InstanceLogger("Model", true);

        public Model(IDocumentDestinationNameProvider documentDestinationNameProvider)
        {
            DocumentDestinationNameProvider = documentDestinationNameProvider;
        }

        public IDocumentDestinationNameProvider DocumentDestinationNameProvider { get; private set; }

        public event Action<object, LoginFinishedEventArgs> LoginFinishedEventHandler;

        /// <summary>
        /// Returns at once; the outcome is delivered only through LoginFinishedEventHandler. The
        /// configuration travels as the thread's start argument and is cast back in StartLogin.
        /// </summary>
        public void Login(Connection connectionConfiguration)
        {
            Thread loginThread = CulturedThreadHelper.CreateThread(StartLogin);
            loginThread.Start(connectionConfiguration);
        }

        public event Action<object, EventArgs> LogoutFinishedEventHandler;

        /// <summary>
        /// Returns at once; completion is signalled only through LogoutFinishedEventHandler.
        /// </summary>
        public void Logout()
        {
            Thread logoutThread = CulturedThreadHelper.CreateThread(StartLogout);
            logoutThread.Start();
        }

        public class LoginFinishedEventArgs : EventArgs
        {
            /// <summary>
            /// Null means the login succeeded; otherwise it holds the message of the exception that
            /// stopped it.
            /// </summary>
            public string ErrorMessage { get; set; }
        }

        private void StartLogout()
        {
            // Shares the instance lock with StartLogin, so a logout never interleaves with a login
            // in progress.
            lock (this)
            {
                try
                {
                    DocumentDestinationNameProvider.Logout();
                }
                catch (Exception ex)
                {
                    // The failure is logged and swallowed so that the finished event below is
                    // still raised.
                    Log.DebugExceptionStack(ex);
                }
                if (LogoutFinishedEventHandler != null)
                {
                    LogoutFinishedEventHandler(this, new EventArgs());
                }
            }
        }

        private void StartLogin(object connectionConfigurationObject)
        {
            lock (this)
            {
                string errorMessageIfLoginFailed = null;
                var connectionConfiguration = (Connection)connectionConfigurationObject;
                // At most one of these casts succeeds; if both are null, the else branch below
                // reports an unknown login type.
                var ralviVikLogin = connectionConfiguration.Login as RalviVikLogin;
                var windowsLogin = connectionConfiguration.Login as WindowsLogin;

                try
                {
                    // Order matters: server parameters first, then the credential type, then
                    // Login.
                    DocumentDestinationNameProvider.SetConnectionParameters(
                        connectionConfiguration.AuthenticationServer.Host,
                        connectionConfiguration.AuthenticationServer.Port,
                        connectionConfiguration.AuthenticationServer.Organization);

                    if (ralviVikLogin != null)
                    {
                        Log.Debug("Setting up RalviVik login type (user '{0}')", ralviVikLogin.Username);
                        DocumentDestinationNameProvider.SetupRalviVikLogin(ralviVikLogin.Username, ralviVikLogin.PasswordDecrypted);
                    }
                    else if (windowsLogin != null)
                    {
                        Log.Debug("Setting up Windows login type.");
                        DocumentDestinationNameProvider.SetupWindowsLogin();
                    }
                    else
                    {
                        // Caught below, so an unknown login type is reported through the
                        // finished event.
                        throw new Exception("INTERNAL ERROR - unknown login type");
                    }

                    DocumentDestinationNameProvider.Login();
                }
                catch (ServerConnection.ServerConnectionException ex)
                {
                    Log.Debug(ex);
                    errorMessageIfLoginFailed = ex.Message;
                }
                catch (Exception ex)
                {
                    Log.DebugExceptionStack(ex);
                    errorMessageIfLoginFailed = ex.Message;
                }

                // Raised inside the lock after every attempt, successful or not, with ErrorMessage
                // null on success.
                if (LoginFinishedEventHandler != null)
                {
                    LoginFinishedEventHandler(this, new LoginFinishedEventArgs() { ErrorMessage = errorMessageIfLoginFailed });
                }
            }
        }
    }
}
