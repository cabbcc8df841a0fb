/*
 * Opens a client session against a settings service and a BPW design service, logging in either
 * with database credentials or through Windows/NTLM, and keeps a short-lived relogin token fresh.
 * The constructor builds both bindings from the same settings URL, logs in, refuses to continue
 * when the server and local versions differ, then connects to the platform BPW service and starts
 * a timer that renews the token. CreateLoginToken must run before CreatePlatformBpwService,
 * because the latter reads ClientServiceSession and LoginToken. PlatformBpwService compares
 * lastPlatformLoginToken with loginToken and reconnects lazily whenever the token has been renewed
 * since the last connection.
 */
namespace RalviVik.BPW.Infrastructure.Common {
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.ServiceModel;
    using System.Net.Security;
    using RalviVik.Bpw.DataContracts.Enums;
    using RalviVik.WAFServices;
    using RalviVik.WAFServices.Behaviours;
    using System.Windows.Threading;
    using RalviVik.WAFServices.DataContracts.BpwDesignService;
    using RalviVik.WAFServices.DataContracts.Web;
    using RalviVik.WAFServices.Clients;
    using System.Reflection;
    using System.Net.Http;
    using RalviVik.Platform.ServerClient;
    using System.Net;
    using RalviVik.Common.Logging;
    using System.Net.Http.Headers;
    using RalviVik.Platform.Bpw.Schemas;
    using RalviVik.Settings.Licenses;

    public class BpwClientSession {
        /// <summary>
        /// Both names are passed to BasicHttpBinding(string), which loads a binding section of that
        /// name from the application configuration.
        /// </summary>
        const string DesignerServiceBindingName = "BasicHttpBinding_Bpw";
        const string SettingsServiceBindingName = "BasicHttpBinding_ISettingsService";

        /// <summary>
        /// Key placed in Exception.Data when the server version differs from the local one.
        /// </summary>
        public const string WrongVersionException = "wrong_version";
        readonly SettingsServiceClient settingServiceClient;
        readonly BpwDesignServiceClient bpwDesignServiceClient;

        RalviVik.WAFServices.ClientServiceSession clientServiceSession;
        BpwService platformBpwService;

        readonly Uri settingServiceUri;
        readonly AuthenticationMethod authMethod;
        readonly ExternalEntity organization;
        public ExternalEntity Organization {
            get { return this.organization; }
        }
        string loginToken = string.Empty;
        /// <summary>
        /// Token that was current when CreatePlatformBpwService last got as far as building a
        /// connection; PlatformBpwService reconnects when it differs from loginToken.
        /// </summary>
        string lastPlatformLoginToken = string.Empty;
        readonly DispatcherTimer tokenCreatingTimer;
        readonly string userName = string.Empty;
        readonly string password = string.Empty;
        /// <summary>
        /// Lifetime requested for each relogin token, and the base from which the renewal timer
        /// interval is computed.
        /// </summary>
        readonly TimeSpan tokenTimeout = new TimeSpan(0, 10, 0);

        public BpwClientSession(AuthenticationMethod authMethod, string organization, string userName, string password, string settingServiceUrl) {
            this.userName = userName;
            this.password = password;
            this.organization = new ExternalEntity() {
                Name = organization,
                EntityType = ExternalEntityType.Organization
            };
            this.authMethod = authMethod;
            this.settingServiceUri = new Uri(settingServiceUrl);

            string settingServiceEndpointUrl;
            string bpwDesignServiceUrl;
            var settingsServiceBinding = new BasicHttpBinding(SettingsServiceBindingName);
            var bpwDesignServiceBinding = new BasicHttpBinding(DesignerServiceBindingName);

            if (authMethod == AuthenticationMethod.AuthDb) {
                settingServiceEndpointUrl = settingServiceUrl;
            } else {
                settingServiceEndpointUrl = settingServiceUrl + "/ntlm";

                settingsServiceBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                settingsServiceBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
                settingsServiceBinding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

                bpwDesignServiceBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                bpwDesignServiceBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
                bpwDesignServiceBinding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            }
           
              bpwDesignServiceUrl =
                    Regex.Replace(settingServiceEndpointUrl, @"settingsservice.svc", @"BpwDesignService.svc", RegexOptions.IgnoreCase);
          

            // The scheme is read from the URL as passed in; for https the mode becomes Transport,
            // replacing TransportCredentialOnly while keeping any NTLM credential type already
            // set.
            if (settingServiceUri.Scheme == "https") {
                settingsServiceBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                bpwDesignServiceBinding.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            // ServicePointManager is process-wide, so this callback applies to every request that
            // uses it, and each new session replaces it; certificates are accepted only when there
            // are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback = this.RemoteCertValidate;

            settingServiceClient =
                new SettingsServiceClient(settingsServiceBinding, new EndpointAddress(settingServiceEndpointUrl));

            settingServiceClient.AutoRelog = true;
            settingServiceClient.ApplyCokieBehaviour();

            bpwDesignServiceClient =
               new BpwDesignServiceClient(bpwDesignServiceBinding, new EndpointAddress(bpwDesignServiceUrl));

            bpwDesignServiceClient.ApplyCokieBehaviour();

            // Logging in here also sets organization Name and Guid and loginToken, which the
            // version call below and the platform connection depend on.
            this.CreateLoginToken();

            RalvivikVersion server = new RalvivikVersion(new Version(this.settingServiceClient.GetVersionInfo().AssemblyVersion));
            RalvivikVersion local = new RalvivikVersion(Assembly.GetExecutingAssembly().GetName().Version);

            // Versions are compared by their RalvivikVersion string form. A mismatch throws, and
            // the Data entry keyed "wrong_version" lets callers tell this failure apart from
            // others.
            if (local.ToString() != server.ToString()) {
                // The server version is formatted into a localized message.
                var ex = new Exception(
                    string.Format(BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_MSG_WrongDesignerVersion,
                        server)) { Data = { { WrongVersionException, true } } };
                throw ex;
            }

            this.platformBpwService = this.CreatePlatformBpwService(this.settingServiceUri);
            // DispatcherTimer raises Tick on the dispatcher of the thread that builds this
            // session, so the token renewal runs there too.
            this.tokenCreatingTimer = new DispatcherTimer(DispatcherPriority.Input) {
                Interval = this.tokenTimeout.Subtract(TimeSpan.FromMinutes(2)) // 10min - 2 min = more then 80% of lifetime
            };

            this.tokenCreatingTimer.Tick += this.TokenCreatingTimerTick;
            this.tokenCreatingTimer.Start();
        }

        /// <summary>
        /// Takes the first web connection header for the session, reads its Platform module URL,
        /// moves it to the settings service host through Hellper.ChangeHostUri, connects with the
        /// current LoginToken and loads the BpwService behind the first organization's "bpwService"
        /// link. It returns null when there is no header or when any step throws, because every
        /// exception is swallowed.
        /// </summary>
        BpwService CreatePlatformBpwService(Uri settingServiceUri) {
            try {
                var webConnectionHeader = SettingServiceClient
                    .GetWebConnectionHeaders(this.ClientServiceSession, null)
                    .FirstOrDefault();
                if (webConnectionHeader != null) {
                    var clientHandler = new WebRequestHandler {
                        CookieContainer = new CookieContainer(),
                        AutomaticDecompression = DecompressionMethods.GZip,
                        AllowAutoRedirect = true,
                        UseCookies = true
                    };

                    var platformUri = new Uri(webConnectionHeader.ModuleURLs[WAFServices.DataContracts.Web.WebConnectionModules.Platform].ToString());
                    platformUri = Hellper.ChangeHostUri(platformUri, settingServiceUri);
                    DWLog.Information(platformUri.AbsoluteUri);
                    var platformConnection = ServiceConnection.Create(platformUri, this.LoginToken,
                    DWProductTypes.Platform, clientHandler, new ProductInfoHeaderValue("BpwWorkflowDesigner", Assembly.GetEntryAssembly().GetName().Version.ToString()));

                    // Throws when there is no organization or no "bpwService" link, which the
                    // catch turns into a null result.
                    string rel = platformConnection.Organizations[0].Links.FirstOrDefault(l => l.rel == "bpwService").href;
                    // Recorded before GetXml runs, so if GetXml throws, the getter does not retry
                    // until the token changes again.
                    this.lastPlatformLoginToken = this.loginToken;
                    return platformConnection.GetXml<BpwService>(rel);
                }
            } catch { }
            return null;
        }

        bool RemoteCertValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslPolicyErrors) {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Called from the constructor and on every timer tick; each call replaces
        /// clientServiceSession and loginToken with fresh values.
        /// </summary>
        void CreateLoginToken() {
            if (this.authMethod == AuthenticationMethod.AuthDb) {
                this.clientServiceSession = this.SettingServiceClient.Login(this.userName, this.password, this.organization.Name);
            } else {
                this.clientServiceSession = this.SettingServiceClient.LoginWithWindowsAuthentication(this.organization.Name);
            }
            //set the organization name and guid, that we are really working with. this is necessary now, because
            //for example if we connect with the NTLM login without specifiing an organization the server will
            //connect us to any available organization and we dont know in the BPWDESIGNERUI in wich one we are now!
            this.organization.Name = this.clientServiceSession.Organization;
            this.organization.Guid = this.clientServiceSession.OrganizationGuid;

            var tokenDetails = new TokenDetails {
                Usage = TokenType.ReLogin,
                Lifetime = this.tokenTimeout
            };
            // A new token value makes the next PlatformBpwService read rebuild the platform
            // connection.
            this.loginToken = this.SettingServiceClient.CreateLoginToken(this.ClientServiceSession, tokenDetails);
        }

        void TokenCreatingTimerTick(object sender, EventArgs e) {
            this.CreateLoginToken();
        }

        public string UserName {
            get { return this.userName; }
        }

        public ClientServiceSession ClientServiceSession {
            get { return this.clientServiceSession; }
        }

        public BpwService PlatformBpwService {
            get {
                // For example, after a timer tick loginToken is new, so this read reconnects; if
                // that reconnect fails, null is stored and returned.
                if (this.lastPlatformLoginToken != this.loginToken) {
                    this.platformBpwService = this.CreatePlatformBpwService(this.settingServiceUri);
                }
                return this.platformBpwService;
            }
        }

        public string LoginToken {
            get { return this.loginToken; }
        }

        public SettingsServiceClient SettingServiceClient {
            get { return this.settingServiceClient; }
        }

        public BpwDesignServiceClient BpwDesignServiceClient {
            get { return this.bpwDesignServiceClient; }
        }
    }
}
