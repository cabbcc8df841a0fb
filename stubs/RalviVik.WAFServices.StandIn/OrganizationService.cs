// Stand-in for the maker's settings service: the organization's data it hands out (users, groups, roles and
// their relations, file cabinets, select lists, substitution lists and rules, database connections, field
// masks, functional rights), kept in memory, and the logins with a token and the logoffs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts.Common;
using RalviVik.WAFServices.DataContracts.FileCabinet;
using RalviVik.WAFServices.DataContracts.Organization;
using RalviVik.WAFServices.DataContracts.RegEx;
using RalviVik.WAFServices.DataContracts.Relations;
using RalviVik.WAFServices.DataContracts.SelectLists;
using RalviVik.WAFServices.DataContracts.SystemSettings;
using RalviVik.WAFServices.DataContracts.UserManagement;
using RalviVik.WAFServices.Exceptions;
using SubstitutionList = RalviVik.WAFServices.DataContracts.Organization.SubstitutionList;

namespace RalviVik.WAFServices.StandIn
{
	/// <summary>What the stand-in knows of the organization; filled by its owner before the service is opened.</summary>
	public class OrganizationData
	{
		public readonly List<UserHeader> Users = new List<UserHeader>();
		public readonly List<GroupHeader> Groups = new List<GroupHeader>();
		public readonly List<RoleHeader> Roles = new List<RoleHeader>();
		public readonly List<ResourceRelation> Relations = new List<ResourceRelation>();
		public readonly List<FileCabinetDefinition> FileCabinets = new List<FileCabinetDefinition>();
		/// <summary>Select lists with their values.</summary>
		public readonly Dictionary<SelectListHeader, List<string>> SelectLists = new Dictionary<SelectListHeader, List<string>>();
		public readonly List<SubstitutionList> SubstitutionLists = new List<SubstitutionList>();
		public readonly List<SubstitutionRuleHeader> SubstitutionRules = new List<SubstitutionRuleHeader>();
		/// <summary>Database connections with their tables and each table's columns.</summary>
		public readonly Dictionary<DatabaseConnectionHeader, Dictionary<string, List<DataField>>> DatabaseConnections =
			new Dictionary<DatabaseConnectionHeader, Dictionary<string, List<DataField>>>();
		public readonly List<RegularExpression> RegularExpressions = new List<RegularExpression>();
		/// <summary>The functional rights each user (by id) holds.</summary>
		public readonly Dictionary<Guid, List<DWFunctionalRights>> Rights = new Dictionary<Guid, List<DWFunctionalRights>>();

		public void Grant(Guid userGuid, DWFunctionalRights right)
		{
			List<DWFunctionalRights> rights;
			if (!Rights.TryGetValue(userGuid, out rights))
				Rights[userGuid] = rights = new List<DWFunctionalRights>();
			rights.Add(right);
		}

		public void Relate(Guid sourceId, RelationSettingsType sourceType, Guid targetId, RelationSettingsType targetType)
		{
			Relations.Add(new ResourceRelation { SourceID = sourceId, SourceType = sourceType, TargetID = targetId, TargetType = targetType });
		}
	}

	public partial class SettingsService
	{
		public readonly OrganizationData Organization = new OrganizationData();

		private static bool Selects(Guid queried, Guid guid)
		{
			return queried == Guid.Empty || queried == guid;
		}

		/// <summary>Opens a new session for the user a login token was made for.</summary>
		public ClientServiceSession LoginWithToken(string loginToken)
		{
			lock (sync)
			{
				ClientServiceSession known;
				if (loginToken == null || !tokens.TryGetValue(loginToken, out known))
					throw new FaultException<DWLoginException>(
						new DWLoginException { Reason = LoginFailedReason.WrongUserNameOrPassword, Message = "The login token is not valid." },
						"The login token is not valid.");
				var session = new ClientServiceSession
				{
					SessionId = Guid.NewGuid(),
					User = known.User,
					UserGuid = known.UserGuid,
					Organization = known.Organization,
					OrganizationGuid = known.OrganizationGuid
				};
				sessions[session.SessionId] = session;
				return session;
			}
		}

		public void Logoff(ClientServiceSession session)
		{
			lock (sync)
				sessions.Remove(Check(session).SessionId);
		}

		public bool HasRight(ClientServiceSession session, DWFunctionalRights right)
		{
			lock (sync)
			{
				List<DWFunctionalRights> rights;
				return Organization.Rights.TryGetValue(Check(session).UserGuid, out rights) && rights.Contains(right);
			}
		}

		public List<ResourceRelation> GetResourceRelations(ClientServiceSession session, ResourceRelationQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.Relations.Where(r => r.SourceType == query.SourceType && r.TargetType == query.TargetType
					&& Selects(query.SourceID, r.SourceID) && Selects(query.TargetID, r.TargetID)).ToList();
			}
		}

		public List<FileCabinetDefinition> GetFileCabinets(ClientServiceSession session, FileCabinetQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.FileCabinets.Where(fc => Selects(query.Guid, fc.Guid)).ToList();
			}
		}

		public List<FileCabinetHeader> GetFileCabinetHeaders(ClientServiceSession session, FileCabinetQuery query)
		{
			return GetFileCabinets(session, query).Select(fc => new FileCabinetHeader { Guid = fc.Guid, Name = fc.Header.Name }).ToList();
		}

		public List<UserHeader> GetUserHeaders(ClientServiceSession session, UserQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.Users.Where(u => Selects(query.Guid, u.Guid) && (query.Active == null || query.Active == u.Active)).ToList();
			}
		}

		public List<GroupHeader> GetGroupHeaders(ClientServiceSession session, GroupQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.Groups.Where(g => Selects(query.Guid, g.Guid)).ToList();
			}
		}

		public List<RoleHeader> GetRoleHeaders(ClientServiceSession session, RoleQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.Roles.Where(r => Selects(query.Guid, r.Guid)).ToList();
			}
		}

		/// <summary>The connections, or those with the relation the query names (the connection as its source).</summary>
		public List<DatabaseConnectionHeader> GetDatabaseConnectionHeaders(ClientServiceSession session, DatabaseConnectionQuery query)
		{
			lock (sync)
			{
				Check(session);
				var relation = query.Relations;
				return Organization.DatabaseConnections.Keys.Where(c => relation == null || Organization.Relations.Any(r =>
					r.SourceType == relation.SourceType && r.TargetType == relation.TargetType && r.SourceID == c.Guid
					&& Selects(relation.TargetID, r.TargetID))).ToList();
			}
		}

		public List<RegularExpression> GetRegularExpressions(ClientServiceSession session, RegExQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.RegularExpressions.Where(r => Selects(query.Guid, r.Header.Guid)).ToList();
			}
		}

		public List<SelectListHeader> GetSelectListHeaders(ClientServiceSession session, SelectListQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.SelectLists.Keys.Where(l => Selects(query.Guid, l.Guid)).ToList();
			}
		}

		public List<SubstitutionList> GetSubstitutionLists(ClientServiceSession session, SubstitutionListQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.SubstitutionLists.Where(l => Selects(query.Guid, l.Guid)).ToList();
			}
		}

		public List<SubstitutionRuleHeader> GetSubstitutionRuleHeaders(ClientServiceSession session, SubstitutionRuleQuery query)
		{
			lock (sync)
			{
				Check(session);
				return Organization.SubstitutionRules.Where(r => Selects(query.Guid, r.Guid)).ToList();
			}
		}
	}
}
