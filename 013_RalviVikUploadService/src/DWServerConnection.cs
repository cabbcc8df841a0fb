/*
 * Manages one logged-in client session to a RalviVik server, created through a client factory and
 * authenticated either with RalviVik user credentials or with the Windows identity of the process.
 * Host, port and organization must be set before Login, which first logs out any existing client
 * and then builds a fresh one configured with a single connection setting. IsLoggedIn treats the
 * session as valid only while the client reports a logged-in status, the maximum logged-in time
 * has not passed and a CheckAccess round trip succeeds. Logout always drops the client, so the
 * next Login starts clean.
 */
using System;
using RalviVik.Gapi;
using RalviVik.Common.Exceptions;
using RalviVik.Gapi.Client;
using RalviVik.Common.Logging;

namespace RalviVik.UploadService
{
    public class DWServerConnection : IServerConnection
    {
        /// <summary>
        /// Used by the constructors that take no explicit limit.
        /// </summary>
        private static TimeSpan DefaultAllowedMaximumLoggedInTimeSpan = TimeSpan.FromHours(1);

        private IGapiClientFactory GapiClientFactory { get; set; }
        protected IGapiClient Client { get; private set; }
        private DateTime LoggedInAt { get; set; }
        /// <summary>
        /// Session age limit measured from LoggedInAt; once it has passed, IsLoggedIn reports false
        /// even if the client still says it is logged in.
        /// </summary>
        private TimeSpan MaximumAllowedLoggedInTimeSpan { get; set; }

        private string Host { get; set; }
        private int Port { get; set; }
        private string Organization { get; set; }
        
        private bool UseRalviVikLogin { get; set; }
        
        private string Username { get; set; }
        private string Password { get; set; }

        private static readonly InstanceLogger Log = new InstanceLogger("RalviVikServerConnection", true);
        /// <summary>
        /// Static, so client creation in Login is serialized across all instances; the login calls
        /// themselves run outside the lock.
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Every constructor makes Windows authentication the default; SetupRalviVikLogin switches
        /// to user credentials afterwards. This constructor and the parameterless one leave host
        /// and organization unset, so SetConnectionParameters must be called before Login.
        /// </summary>
        public DWServerConnection(
            IGapiClientFactory gapiClientFactory,
            TimeSpan maximumLoggedInTime)
        {
            GapiClientFactory = gapiClientFactory;
            MaximumAllowedLoggedInTimeSpan = maximumLoggedInTime;
            SetupWindowsLogin();
        }

        public DWServerConnection()
        {
            GapiClientFactory = new GapiClientFactory();
            MaximumAllowedLoggedInTimeSpan = DefaultAllowedMaximumLoggedInTimeSpan;
            SetupWindowsLogin();
        }

        public DWServerConnection(string host, int port, string organization)
        {
            GapiClientFactory = new GapiClientFactory();
            MaximumAllowedLoggedInTimeSpan = DefaultAllowedMaximumLoggedInTimeSpan;
            SetConnectionParameters(host, port, organization);
            SetupWindowsLogin();
        }

        public void SetConnectionParameters(string host, int port, string organization)
        {
            Organization = organization;
            Port = port;
            Host = host;
        }

        /// <summary>
        /// The checks short-circuit in order, so CheckAccess is only sent for a client that reports
        /// itself logged in within the time limit. Any exception from CheckAccess counts as not
        /// logged in and is only logged.
        /// </summary>
        public bool IsLoggedIn()
        {
            bool isLoggedIn = false;
            if (Client != null && Client.ClientStatus == GapiClientStatus.LoggedIn && !MaxLoggedInTimeReached())
            {
                //  CheckAccess() macht einen kleinen Masterpage Request, damit wird die Bereitschaft vom DWSERVER geprueft
                try
                {
                    Log.Debug("Checking access to AS ...");
                    Client.CheckAccess();
                    isLoggedIn = true;
                    Log.Debug("  `-> OK.");
                }
                catch (Exception ge)
                {
                    Log.Debug("  `-> FAILED!");
                    Log.Debug(ge);
                }
            }

            return isLoggedIn;
        }

        /// <summary>
        /// Example: a login at 10:00 with a one-hour limit gives a deadline of 11:00. CompareTo is
        /// negative only once the clock is past 11:00, so exactly 11:00 still counts as within the
        /// limit.
        /// </summary>
        private bool MaxLoggedInTimeReached()
        {
            Log.Debug("Auto logout at {0} (now {1})", LoggedInAt + MaximumAllowedLoggedInTimeSpan, DateTime.Now);
            return ((LoggedInAt + MaximumAllowedLoggedInTimeSpan).CompareTo(DateTime.Now) < 0);
        }

        public void SetupRalviVikLogin(string username, string password)
        {
            Username = username;
            Password = password;
            UseRalviVikLogin = true;
        }

        public void SetupWindowsLogin()
        {
            Username = null;
            Password = null;
            UseRalviVikLogin = false;
        }

        public void Login()
        {
            // Tearing down an existing client first means the null check below always creates a
            // fresh one with the current connection parameters.
            if (Client != null)
            {
                Logout();
            }

            lock (syncRoot)
            {
                if (Client == null)
                {
                    // Checked only when creating a client; this exception is thrown outside the
                    // try below and reaches the caller unwrapped. Port is not checked.
                    if (String.IsNullOrEmpty(Host) || String.IsNullOrEmpty(Organization))
                    {
                        throw new DWServerConnectionException("Host and organization must not be empty.");
                    }

                    Log.Debug(@"Connecting to {0}:{1} (""{2}"")", Host, Port, Organization);

                    Client = GapiClientFactory.CreateGapiClient();
                    // Clearing first leaves the new connection setting as the only one the client
                    // will use.
                    Client.Options.ASConnectionSettings.Clear();
                    Client.Options.ASConnectionSettings.Add(Gapi.Client.Gapi.newConnectionSetting("DefaultConnectionSettings", 
                                                                                                  Host, 
                                                                                                  Port, 
                                                                                                  Organization));
                }
            }            

            //  RalviVik AS oder Windows-Authentifizierung
            try
            {
                // LoggedInAt is set only after the login call returns, so a failed login does not
                // restart the time limit.
                if (UseRalviVikLogin)
                {
                    Client.LoginRalviVikAuthentication(this.Username, this.Password);
                    LoggedInAt = DateTime.Now;
                    Log.Debug("Login successful as RalviVik user '{0}'.", Username);
                }
                else
                {                    
                    Client.LoginWindowsAuthentication();
                    LoggedInAt = DateTime.Now;
                    Log.Debug("Login successful (using Windows credentials).");
                }
            }
            catch (DWRemotingException dwre)
            {
                // Remoting failures get their own subtype; anything else that is not already a
                // DWServerConnectionException is wrapped into one.
                throw new RemotingException(dwre);
            }
            catch (DWServerConnectionException)
            {
                throw;
            }
            catch (Exception ex)
            {                                
                throw new DWServerConnectionException(ex);
            }
        }

        public void Logout()
        {
            if (Client != null)
            {
                try
                {
                    // IsLoggedIn sends a CheckAccess request, so a logout request is made only to
                    // a server that still answers; the client is disposed either way.
                    if (IsLoggedIn())
                    {
                        Log.Debug("Logging out ...");
                        Client.Logout();
                    }

                    Log.Debug("Disposing client ...");
                    Client.Dispose();

                }
                catch (Exception ex)
                {
                    // Errors while logging out or disposing are only logged, and the finally
                    // clears Client regardless.
                    Log.Debug(ex);
                }
                finally
                {                    
                    Client = null;
                    Log.Debug("Logout finished.");
                }
            }
        }

        [System.Serializable]
        public class DWServerConnectionException : ServerConnection.ServerConnectionException
        {
            public DWServerConnectionException(string msg) : base(msg)
            {

            }
            public DWServerConnectionException(Exception innerException) : base(innerException)
            {
            }
        }

        [System.Serializable]
        public class RemotingException : DWServerConnectionException
        {
            public RemotingException(Exception innerException) : base(innerException)
            {                
            }            
        }
    }
}
