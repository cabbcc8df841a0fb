/*
 * Edits one connection configuration in a dialog. The constructor copies host, port, organization
 * and login out of a Connection into private fields, data-bound properties let the view change
 * them, and GetConnectionConfiguration builds a new Connection from the current values. Each
 * setter that sees a real change stores the value, sets IsModified and raises PropertyChanged with
 * its own property name, so the view and any listener on IsModified stay in step. IsComplete and
 * GetErrorMessages both rebuild a Connection and pass it to ConnectionConfigurationValidator, so
 * validation reflects the values as they are at that moment.
 */
using RalviVik.Common.Logging;
using RalviVik.UploadService.Configuration;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RalviVik.UploadService.Gui.Configuration
{
    public class ConnectionConfigurationDialogViewModel : INotifyPropertyChanged
    {
        private static readonly InstanceLogger Log = new InstanceLogger(nameof(ConnectionConfigurationDialogViewModel), true);

        /// <summary>
        /// The constructor assigns these backing fields directly, so loading a configuration raises
        /// no events and leaves IsModified false. The string fields may hold null, which their
        /// getters read as an empty string.
        /// </summary>
        private string _Hostname;
        private int _Port;
        private string _Organization;
        private bool _IsModified;
        private bool _WindowsLogin;
        private string _Username;
        private string _Password;

        private PropertyChangedEventHandler _PropertyChanged;

        public ConnectionConfigurationDialogViewModel(Connection connectionConfiguration)
        {
            _Hostname = connectionConfiguration.AuthenticationServer.Host;
            _Port = connectionConfiguration.AuthenticationServer.Port;
            _Organization = connectionConfiguration.AuthenticationServer.Organization;
            // Any login that is not a WindowsLogin is treated as a RalviVikLogin. Login must be one
            // of these two types: a null or other login leaves dwLogin null and the next line
            // throws.
            _WindowsLogin = (connectionConfiguration.Login as WindowsLogin) != null;
            if (!_WindowsLogin)
            {
                RalviVikLogin dwLogin = connectionConfiguration.Login as RalviVikLogin;
                _Password = dwLogin.PasswordDecrypted;
                _Username = dwLogin.Username;
            }
            // Assigned directly rather than through IsModified, so no change event is raised while
            // the dialog is being filled.
            _IsModified = false;
        }

        /// <summary>
        /// Builds a fresh Connection on every call rather than returning the one passed in. Strings
        /// come through the getters, so nulls become empty strings. With WindowsLogin set, Username
        /// and Password are left out of the result but stay in the fields, so switching back
        /// restores them.
        /// </summary>
        public Connection GetConnectionConfiguration()
        {
            Connection connection = new Connection();
            connection.AuthenticationServer = new AuthenticationServer()
            {
                Host = this.Hostname,
                Port = this.Port,
                Organization = this.Organization
            };
            if (WindowsLogin)
                connection.Login = new WindowsLogin();
            else
            {
                connection.Login = new RalviVikLogin()
                {
                    Username = this.Username,
                    PasswordDecrypted = this.Password
                };
            }
            return connection;
        }

        /// <summary>
        /// Counts the validator's messages for a newly built Connection and is true only when there
        /// are none. Each read repeats the whole build and validation.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                return (ConnectionConfigurationValidator.Validate(GetConnectionConfiguration()).Count() == 0);
            }
        }

        #region View Model Data Binding Helpers

        public IEnumerable<string> GetErrorMessages()
        {
            return ConnectionConfigurationValidator.Validate(GetConnectionConfiguration());
        }

        #endregion

        public bool IsModified
        {
            get
            {
                return _IsModified;
            }
            set
            {
                if (value != _IsModified)
                {
                    _IsModified = value;
                    this.SendPropertyChangedEvent("IsModified");
                }
            }
        }

        // Hostname, Port and Organisation #####

        public string Hostname
        {
            // Example: a hostname never set (null) reads as "", yet writing "" then counts as a
            // change because the setter compares against the raw null field, so IsModified becomes
            // true.
            get { return _Hostname == null ? "" : _Hostname; }
            set
            {
                if (_Hostname != value)
                {
                    _Hostname = value;
                    // IsModified is set before this property's own event is raised, so listeners
                    // on IsModified hear first.
                    IsModified = true;
                    this.SendPropertyChangedEvent("Hostname");
                }
            }
        }

        public int Port
        {
            get { return _Port; }
            set
            {
                if (_Port != value)
                {
                    _Port = value;
                    IsModified = true;
                    this.SendPropertyChangedEvent("Port");
                }
            }
        }

        public string Organization
        {
            get { return _Organization == null ? "" : _Organization; }
            set
            {
                if (_Organization != value)
                {
                    _Organization = value;
                    IsModified = true;
                    this.SendPropertyChangedEvent("Organization");
                }

            }
        }

        // Authentication #####

        public bool WindowsLogin
        {
            get { return _WindowsLogin; }
            set
            {
                if (_WindowsLogin != value)
                {
                    this._WindowsLogin = value;
                    IsModified = true;
                    this.SendPropertyChangedEvent("WindowsLogin");
                    // RalviVikLogin is the inverse of this flag, so both are announced.
                    this.SendPropertyChangedEvent("RalviVikLogin");
                }
            }
        }

        /// <summary>
        /// Has no backing field. Reads and writes go through WindowsLogin, so this property's
        /// change event is raised from that setter.
        /// </summary>
        public bool RalviVikLogin
        {
            get { return !WindowsLogin; }
            set { WindowsLogin = !value; }
        }

        // RalviVik Username and Password #####

        public string Username
        {
            get { return _Username == null ? "" : _Username; }
            set
            {
                if (_Username != value)
                {
                    _Username = value;
                    IsModified = true;
                    this.SendPropertyChangedEvent("Username");
                }
            }
        }

        public string Password
        {
            get { return _Password == null ? "" : _Password; }
            set
            {
                if (_Password != value)
                {
                    _Password = value;
                    IsModified = true;
                    this.SendPropertyChangedEvent("Password");
                }
            }
        }

        /// <summary>
        /// The explicit add and remove only attach or detach handlers on the private delegate that
        /// SendPropertyChangedEvent invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._PropertyChanged += value; }
            remove { this._PropertyChanged -= value; }
        }
        

        /// <summary>
        /// Does nothing when no handler is attached; otherwise passes this instance and the
        /// property name to every attached handler.
        /// </summary>
        private void SendPropertyChangedEvent(string propName)
        {
            if (null != _PropertyChanged)
                _PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }
    }
}
