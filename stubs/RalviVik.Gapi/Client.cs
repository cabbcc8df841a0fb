// Stand-in for the RalviVik.Gapi.Client namespace of the document server's client library (not to be had).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using RalviVik.Common.Exceptions;
using RalviVik.Gapi.Common;
using RalviVik.Gapi.Common.Exceptions;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.User;

namespace RalviVik.Gapi.Client
{
    /// <summary>LoggedIn and Authenticated are the names of the two client versions for one state.</summary>
    public enum GapiClientStatus
    {
        NotAuthenticated,
        LoggedIn,
        Authenticated = LoggedIn
    }

    /// <summary>Where an authentication server is reached.</summary>
    public interface IConnectionSetting
    {
        string Name { get; }
        string Server { get; }
        int Port { get; }
        string Organization { get; }
    }

    public interface IGapiClientOptions
    {
        List<IConnectionSetting> ASConnectionSettings { get; }
    }

    public interface IGapiClient : IDisposable
    {
        GapiClientStatus ClientStatus { get; }
        IGapiClientOptions Options { get; }
        IUser User { get; }
        void CheckAccess();
        void LoginRalviVikAuthentication(string user, string password);
        void LoginRalviVikAuthentication(string user, string password, string organization);
        void LoginWindowsAuthentication();
        void LoginWindowsAuthentication(WindowsIdentity identity);
        void Logout();
        bool HasValidLicense(ProductTypes product);
        IUnfiledDocument CreateDocument(string fileName);
        IUnfiledDocument CreateDocument(string[] fileNames);
    }

    /// <summary>Entry points of the client library.</summary>
    public static class Gapi
    {
        /// <summary>A new client, not logged in, with the data folder's server as its connection setting.</summary>
        public static IGapiClient newClient()
        {
            return new GapiClient();
        }

        public static IConnectionSetting newConnectionSetting(string name, string host, int port, string organization)
        {
            return new ConnectionSetting(name, host, port, organization);
        }

        /// <summary>One section per file.</summary>
        public static IUnfiledDocument CreateUnfiledDocument(string fileName)
        {
            return CreateUnfiledDocument(new[] { fileName });
        }

        public static IUnfiledDocument CreateUnfiledDocument(string[] fileNames)
        {
            return UnfiledDocument.FromFiles(fileNames);
        }

        /// <summary>A document of a file basket: each header DOCUnnnn.sss names the content file Dnnnnsss.* beside it.</summary>
        public static IUnfiledDocument LoadUnfiledDocument(string[] headerFiles)
        {
            return UnfiledDocument.FromBasketHeaders(headerFiles);
        }
    }

    internal class ConnectionSetting : IConnectionSetting
    {
        public ConnectionSetting(string name, string server, int port, string organization)
        {
            Name = name;
            Server = server;
            Port = port;
            Organization = organization;
        }

        public string Name { get; }
        public string Server { get; }
        public int Port { get; }
        public string Organization { get; }
    }

    internal class GapiClientOptions : IGapiClientOptions
    {
        public List<IConnectionSetting> ASConnectionSettings { get; } = new List<IConnectionSetting>();
    }

    internal class GapiClient : IGapiClient
    {
        private ServerData server;

        public GapiClient()
        {
            var data = ServerData.TryLoad();
            if (data != null)
                Options.ASConnectionSettings.Add(new ConnectionSetting(data.Name, data.Host, data.Port, data.Organization));
        }

        public GapiClientStatus ClientStatus { get; private set; } = GapiClientStatus.NotAuthenticated;
        public IGapiClientOptions Options { get; } = new GapiClientOptions();
        public IUser User { get; private set; }

        public void CheckAccess()
        {
            if (ClientStatus != GapiClientStatus.LoggedIn)
                throw new GapiException("The client is not logged in.");
            server.CheckReachable();
        }

        public void LoginRalviVikAuthentication(string user, string password)
        {
            LoginRalviVikAuthentication(user, password, null);
        }

        public void LoginRalviVikAuthentication(string user, string password, string organization)
        {
            var setting = Connect();
            var account = server.FindUser(user, organization ?? setting.Organization);
            if (account == null || account.Password != password)
                throw new GapiException("Login failed: wrong user name or password.");
            LoggedIn(account);
        }

        public void LoginWindowsAuthentication()
        {
            LoginWindowsAuthentication(null);
        }

        /// <summary>The Windows account (without its domain) must be a user of the organization.</summary>
        public void LoginWindowsAuthentication(WindowsIdentity identity)
        {
            var setting = Connect();
            string account = identity != null ? identity.Name : Environment.UserName;
            account = account.Substring(account.LastIndexOf('\\') + 1);
            var user = server.FindUser(account, setting.Organization);
            if (user == null)
                throw new GapiException(string.Format("Login failed: Windows account '{0}' is no user of the organization.", account));
            LoggedIn(user);
        }

        public void Logout()
        {
            ClientStatus = GapiClientStatus.NotAuthenticated;
            User = null;
        }

        /// <summary>The licence server of this stand-in always refuses.</summary>
        public bool HasValidLicense(ProductTypes product)
        {
            return false;
        }

        public IUnfiledDocument CreateDocument(string fileName)
        {
            return Gapi.CreateUnfiledDocument(fileName);
        }

        public IUnfiledDocument CreateDocument(string[] fileNames)
        {
            return Gapi.CreateUnfiledDocument(fileNames);
        }

        public void Dispose()
        {
            Logout();
        }

        /// <summary>The first connection setting must name the data folder's server.</summary>
        private IConnectionSetting Connect()
        {
            var setting = Options.ASConnectionSettings.FirstOrDefault();
            if (setting == null)
                throw new GapiException("No authentication server is configured.");
            var data = ServerData.Load();
            if (!string.Equals(setting.Server, data.Host, StringComparison.OrdinalIgnoreCase) || setting.Port != data.Port)
                throw new DWRemotingException(string.Format("Unable to connect to the authentication server {0}:{1}.", setting.Server, setting.Port));
            server = data;
            return setting;
        }

        private void LoggedIn(UserData user)
        {
            User = new GapiUser(this, server, user);
            ClientStatus = GapiClientStatus.LoggedIn;
        }
    }
}
