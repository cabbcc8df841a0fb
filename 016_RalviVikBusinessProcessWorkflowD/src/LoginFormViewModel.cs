/*
 * Backs the designer's login form with bindable properties that raise PropertyChanged, seeded
 * through LoginInformtaion from a settings file under the user's application data folder. The
 * login command reads the password and opens a BpwClientSession in Global. If the organization has
 * no file cabinets, it stops there. Otherwise it saves the entered values back to the same file,
 * makes a new DesignerApplicationShell the main window and raises CloseWindowEvent so the form can
 * close. Login failures are turned into user messages according to the exception type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Common.Logging;
using RalviVik.WAFServices.Exceptions;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    internal class LoginFormViewModel : INotifyPropertyChanged
    {
        private string FileName = "DesignerSettings.xml";
        private List<AuthenticationMethod> authenticationMethods;
        private AuthenticationMethod _selectedAuthenticationMethod;
        private string _userName;
        private string _settingServiceURL;
        private string _password;
        private string _organization;
        ObservableCollection<Organization> _usedOrganizations;
        LoginInformtaion logInfo;
        public delegate void CloseWindowHandler();
        public event CloseWindowHandler CloseWindowEvent;
        List<string> _organizationsList;


        public DelegateCommand<object> LoginCommand { get; private set; }

        public LoginFormViewModel()
        {
            // Turns the bare file name into a path inside a RalviVikWfDesigner folder under the
            // roaming application data folder; changeSettings later writes to this same path.
            FileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                              @"\RalviVikWfDesigner\" + FileName;
            UsedOrganizations = new ObservableCollection<Organization>();
            // read settings from the file
            logInfo = new LoginInformtaion(FileName);
            UserName = logInfo.UserName;

            // The authentication choices are fixed at these two, in this order;
            // AuthenticationMethods has no setter, so the view cannot replace the list.
            authenticationMethods = new List<AuthenticationMethod>();
            authenticationMethods.Add(AuthenticationMethod.Windows);
            authenticationMethods.Add(AuthenticationMethod.DO2AUTH);
            SettingServiceURL = logInfo.SettingsServiceURL;
            Organization = logInfo.Organization;
            OrganizationsList = logInfo.OrganizationsList;
            LoginCommand = new DelegateCommand<object>(loginMethod);
            // The stored boolean maps true to DO2AUTH and anything else to Windows; changeSettings
            // writes it back with the same test, so the choice survives between runs.
            if (logInfo.IsDwAuthentication)
            {
                SelectedAuthenticationMethod = AuthenticationMethod.DO2AUTH;
            }
            else
            {
                SelectedAuthenticationMethod = AuthenticationMethod.Windows;
            }
            
        }

        /// <summary>
        /// Raised only at the end of a successful login, after the shell is shown, so a subscriber
        /// that closes the login window does so once the new main window exists.
        /// </summary>
        private void OnCloseWindowEvent()
        {
            // If any subscribers, notify them
            if (CloseWindowEvent != null)
                CloseWindowEvent();
        }

        #region Properties

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; OnPropertyChanged("UserName"); }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; OnPropertyChanged("Password"); }
        }

        public string Organization
        {
            get { return _organization; }
            set { _organization = value; OnPropertyChanged("Organization"); }
        }

        public string SettingServiceURL
        {
            get { return _settingServiceURL; }
            set { _settingServiceURL = value; OnPropertyChanged("SettingServiceURL"); }
        }

        public List<string> OrganizationsList
        {
            get
            {
                return _organizationsList;
            }
            set
            {
                _organizationsList = value;
                OnPropertyChanged("OrganizationsList");
            }
        }

        public AuthenticationMethod SelectedAuthenticationMethod
        {
            get { return _selectedAuthenticationMethod; }
            set
            {
                _selectedAuthenticationMethod = value;
                OnPropertyChanged("SelectedAuthenticationMethod");
            }
        }

        public List<AuthenticationMethod> AuthenticationMethods
        {
            get
            {
                return authenticationMethods;
            }
        }

        public ObservableCollection<Organization> UsedOrganizations
        {
            get { return _usedOrganizations; }
            set
            {
                _usedOrganizations = value;
                OnPropertyChanged("usedOrganizations");
            }
        }
        #endregion

        #region interface implementation
        // Event
        public event PropertyChangedEventHandler PropertyChanged;

        // Method
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        // save last entered settings in file
        private void changeSettings()
        {
            logInfo.UserName = UserName;
            logInfo.IsDwAuthentication = SelectedAuthenticationMethod == AuthenticationMethod.DO2AUTH;
            logInfo.SettingsServiceURL = SettingServiceURL;
            logInfo.Organization = Organization;
            // Adds the organization to the remembered list only when it is not already there, so
            // logging in to the same organization again does not add a duplicate entry.
            if (!OrganizationsList.Contains(Organization))
            {
                OrganizationsList.Add(Organization);
            }
            logInfo.OrganizationsList = OrganizationsList;

            // The settings are serialized to XML and written here; this is reached only after a
            // session was created and file cabinets were found, so failed attempts leave the file
            // unchanged.
            logInfo.SaveWorkflowFile(logInfo.ConvertToXML(), FileName);
        }

        public void loginMethod(object param)
        {
            try
            {
                // The password is taken from the PasswordBox passed as the command parameter, not
                // from a binding; it is then stored in Password before the session is built.
                Password = (param as PasswordBox).Password;
                Global.CurrentSession = new BpwClientSession(SelectedAuthenticationMethod, Organization, UserName, Password, SettingServiceURL);
                Global.RestartInProgress = false;

                Global.SetSystemScopeData();
                // With zero file cabinets the user sees a message naming the organization and the
                // method returns early, so no settings are saved and no shell opens, though
                // Global.CurrentSession has already been replaced.
                if (Global.FileCabinets.Count == 0)
                {
                    MessageBox.Show(string.Format(WfDesignerLanguages.DWBPW_MSG_OrganisationHasNoFileCabinets, Organization));
                    return;
                }

                changeSettings();
                var shell = new DesignerApplicationShell();
                // The shell is made the application's main window before the login form is closed
                // through the event.
                Application.Current.MainWindow = shell;
                shell.Show();
                OnCloseWindowEvent();
            }
            catch (EndpointNotFoundException ex)
            {
                // An unreachable service endpoint is caught ahead of the general handler, then
                // logged and reported as a missing designer service.
                DWLog.Exception(ex);
                MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_MissingDesignerService);
            }
            catch (Exception ex)
            {
                // An exception whose Data holds the "wrong_version" key has its message shown, and
                // then the process exits with code 0 before any logging or further handling.
                if (ex.Data.Contains("wrong_version"))
                {
                    MessageBox.Show(ex.Message);
                    Environment.Exit(0);
                }
                DWLog.Exception(ex);
                // The checks run in order: timeouts point to the settings server URL, bad URI or
                // argument errors to the URL format, and login faults to the credentials or
                // service state.
                if (ex is TimeoutException)
                {
                    MessageBox.Show(WfDesignerLanguages.DWBPW_ExSettingServerURL);
                }
                else if (ex is UriFormatException || ex is ArgumentException)
                {
                    MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_WrongURLFormat);
                }
                else if (ex is FaultException<DWLoginException>)
                {
                    var loginException = ex as FaultException<DWLoginException>;
                    var isLoginExceptionDetailExists = loginException.Detail != null;
                    // A login fault with no detail, or with a reason other than these two, shows
                    // no message; it is only logged below.
                    if (isLoginExceptionDetailExists && loginException.Detail.Reason == LoginFailedReason.WrongUserNameOrPassword)
                    {
                        MessageBox.Show(string.Format(WfDesignerLanguages.DWBPW_ERR_MSG_LoginFail, UserName, Organization));
                    }
                    else if (isLoginExceptionDetailExists && loginException.Detail.Reason == LoginFailedReason.ServiceDown)
                    {
                        MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_LoginFailAS);
                    }
                    DWLog.Exception(DWLogLevel.Exception, ex, "Can't login the user into the designer.");
                }
                else
                {
                    // Any other exception type, already logged above, is rethrown to whatever
                    // invoked the command.
                    throw;
                }
            }
        }
    }
}
