// Stand-in for the maker's settings service and workflow design service (WCF, BasicHttp): logs users in
// against the accounts it was given, hands out login tokens, reports its version and the web connection
// that points at the stand-in platform REST service. The organization's data and the design service's
// operations are in OrganizationService.cs and DesignService.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using RalviVik.WAFServices.DataContracts.UserManagement;
using RalviVik.WAFServices.DataContracts.Web;
using RalviVik.WAFServices.Exceptions;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.Interfaces.BpwDesignService;

namespace RalviVik.WAFServices.StandIn
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public partial class SettingsService : ISettingsService, IBpwDesignService
	{
		private class Account
		{
			public string UserName;
			public string Password;
			public string Organization;
			public Guid OrganizationGuid;
			public Guid UserGuid;
		}

		private readonly object sync = new object();
		private readonly List<Account> accounts = new List<Account>();
		private readonly Dictionary<Guid, ClientServiceSession> sessions = new Dictionary<Guid, ClientServiceSession>();
		private readonly Dictionary<string, ClientServiceSession> tokens = new Dictionary<string, ClientServiceSession>();
		private readonly List<string> workflowNames = new List<string>();

		public SettingsService(string serverVersion, string platformUrl)
		{
			ServerVersion = serverVersion;
			PlatformUrl = platformUrl;
		}

		/// <summary>The version the service reports (the designer must be of the same version).</summary>
		public string ServerVersion { get; set; }

		/// <summary>The platform address the web connection names.</summary>
		public string PlatformUrl { get; set; }

		/// <summary>Adds an account and its user (active) to the organization's users; returns the user's id.</summary>
		public Guid AddAccount(string userName, string password, string organization)
		{
			lock (sync)
			{
				var account = new Account { UserName = userName, Password = password, Organization = organization, OrganizationGuid = Guid.NewGuid(), UserGuid = Guid.NewGuid() };
				accounts.Add(account);
				Organization.Users.Add(new UserHeader { Guid = account.UserGuid, Name = userName, Active = true });
				return account.UserGuid;
			}
		}

		public void AddWorkflowName(string name)
		{
			lock (sync)
				workflowNames.Add(name);
		}

		/// <summary>The session a login token was made for, or null for a token it never gave out.</summary>
		public ClientServiceSession SessionOfToken(string token)
		{
			ClientServiceSession session;
			lock (sync)
				return token != null && tokens.TryGetValue(token, out session) ? session : null;
		}

		public int TokenCount
		{
			get { lock (sync) return tokens.Count; }
		}

		private ClientServiceSession Open(Account account)
		{
			var session = new ClientServiceSession
			{
				SessionId = Guid.NewGuid(),
				User = account.UserName,
				UserGuid = account.UserGuid,
				Organization = account.Organization,
				OrganizationGuid = account.OrganizationGuid
			};
			sessions[session.SessionId] = session;
			return session;
		}

		private ClientServiceSession Check(ClientServiceSession session)
		{
			ClientServiceSession known;
			if (session == null || !sessions.TryGetValue(session.SessionId, out known))
				throw new FaultException("The session is not valid.");
			return known;
		}

		public ClientServiceSession Login(string userName, string password, string organization)
		{
			lock (sync)
			{
				var account = accounts.FirstOrDefault(a => a.UserName == userName && a.Password == password
					&& (string.IsNullOrEmpty(organization) || a.Organization == organization));
				if (account == null)
					throw new FaultException<DWLoginException>(
						new DWLoginException { Reason = LoginFailedReason.WrongUserNameOrPassword, Message = "The user name or password is not correct." },
						"The user name or password is not correct.");
				return Open(account);
			}
		}

		/// <summary>No Windows accounts are known to the stand-in.</summary>
		public ClientServiceSession LoginWithWindowsAuthentication(string organization)
		{
			throw new FaultException("Windows authentication is not available.");
		}

		public string CreateLoginToken(ClientServiceSession session, TokenDetails tokenDetails)
		{
			lock (sync)
			{
				var known = Check(session);
				var token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()) + "." + tokenDetails.Usage;
				tokens[token] = known;
				return token;
			}
		}

		public VersionInfo GetVersionInfo()
		{
			return new VersionInfo { AssemblyVersion = ServerVersion };
		}

		public List<WebConnectionHeader> GetWebConnectionHeaders(ClientServiceSession session, string connectionName)
		{
			lock (sync)
				Check(session);
			return new List<WebConnectionHeader>
			{
				new WebConnectionHeader
				{
					Name = "Web",
					ModuleURLs = new Dictionary<WebConnectionModules, string> { { WebConnectionModules.Platform, PlatformUrl } }
				}
			};
		}
	}
}
