/*
 * Defines two contracts for reaching the server from workflow code. IWorkflowServer covers
 * document index-field reads and writes, external data, user, role and controller lookups, viewer
 * and task URLs, e-mail, rights checks, resuming or waking instances, and settings access.
 * IWorkflowServerEvents creates initial events for one user, a list of users, a controller or
 * related data. It then updates and sends them for an instance and exposes an IEventsQueue.
 */
using RalviVik.Bpw.DataContracts;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.BPW.Infrastructure.EventQueue;
using RalviVik.Platform.ServerClient;
using RalviVik.Platform.ServerClient.Organization;
using RalviVik.WAFServices.Clients;
using RalviVik.WAFServices.Interface;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace RalviVik.BPW.Infrastructure
{
    public interface IWorkflowServer
    {
        Dictionary<string, object> ListDocumentProperties(DWWorkflowCoreData doc, string loginToken, bool includeEmpty = false);
        /// <summary>
        /// The @ only escapes where in source. loginToken falls back to an empty string when
        /// callers omit it, as in the other token-taking writes.
        /// </summary>
        List<object> GetValueFromFileCabinet(Guid fileCabinetId, string @where, string fieldName, string loginToken = "");
        /// <summary>
        /// Addresses one field by cabinet and int version id. SaveDocumentIndexFields instead takes
        /// the whole core data and a field-name-to-value map.
        /// </summary>
        void SaveDocumentIndexField(Guid fileCabinetId, int dwVerId, string fieldName, object value, string loginToken = "");
        void SaveDocumentIndexFields(DWWorkflowCoreData coreData, Dictionary<string, object> fieldValues, string loginToken = "");
        /// <summary>
        /// Takes a ConfirmDecision together with the field values to stamp, scoped to one file
        /// cabinet.
        /// </summary>
        void CreatePendingStamp(Guid fileCabinetId, RalviVik.Bpw.DataContracts.TaskList.ConfirmDecision confirmDecision, Dictionary<string, object> fieldValues, string loginToken = "");
        /// <summary>
        /// Unlike the file-cabinet reads, this takes a database connection id and no login token.
        /// </summary>
        List<object> GetExternalData(Guid dbConId, string table, string column, string @where);
        List<DWUser> GetUsersFromRole(IEnumerable<DWRole> roles);
        List<DWUser> GetUsersFromSubstitutionRules(IEnumerable<DWSubstitutionRule> subRules);
        string CreateViewerUrl(Guid fcGuid, int docId);
        /// <summary>
        /// CreateViewerUrl addresses a document by cabinet and int id. This method addresses a task
        /// by workflow, instance and organization, in one of the IntegrationTypeEnum forms.
        /// </summary>
        string CreateTaskUrl(Guid workflowId, Guid instanceId, Guid organizationId, RalviVik.BPW.Infrastructure.DW_entities.Enums.IntegrationTypeEnum integrationType);
        /// <summary>
        /// taskOwners is optional and null when omitted.
        /// </summary>
        void SendEmail(SendEmailSettings settings, Guid fcId, int docID, Guid wfId, List<DWUser> taskOwners = null);
        List<Guid> GetWorkflowControllers(Guid wfID);
        void UpdateActionXmlData(Guid actionId, Dictionary<string, object> globalVariables);
        /// <summary>
        /// The type name resolves against this namespace, so it refers to the Threading
        /// sub-namespace here.
        /// </summary>
        Threading.StampTransactionData GetStampTransactionData(Guid transactionId);
        string UnlockTaskInDb(DWUser user, Guid instanceId, Guid actionId);
        Guid GetWorkflowActivityId(Guid activityID, Guid workflowVersionID);
        RalviVik.WAFServices.DataContracts.BpwDesignService.ExternalEntity CheckUserCredentials(string loginToken);
        bool CheckFileCabinetForVMSatellite(string loginToken, Guid fcGuid);
        void UnpublishWorkflow(Guid definitionID);
        List<DWUser> GetControllers(Guid wfVersionId);
        string GetOrganizationName(string loginToken);
        string GetSystemActivityToken(Guid wfVersionId);
        bool HasFCFieldRights(string loginToken, Guid fileCabinetId, string fieldName, Settings.FCProfiles.RightsEnumeration right);
        /// <summary>
        /// One lookup is by user name with the caller's token. The other is by id with a token its
        /// parameter names as the system's.
        /// </summary>
        DWUser GetUserFromUserName(string loginToken, string userName);
        DWUser GetUserFromUserId(string systemLoginToken, Guid userId);
        bool HasFileCabinetRights(string loginToken, Guid fcGuid);
        string GetFileCabinetName(Guid fcGuid);
        /// <summary>
        /// instanceId is nullable and optional, so callers may resume by action id alone.
        /// </summary>
        void ResumeWorkflow(Guid actionId, BookmarkNames bookmark, ResumeBookmarkData data, Guid? instanceId = null);
        System.Collections.ArrayList GetActionUsers(Guid actionId);
        void WakeUpInstance(Guid instanceId);
        List<RalviVik.Bpw.DataContracts.TaskList.FieldValue> GetContextPropertiesFromXmlData(Guid instanceId);
        RalviVik.FileCabinet.Settings.RalviVikType GetFileCabinetFieldType(Guid fileCabinetID, string fieldName);
        ISettingsProxy SettingsProxy { get; }
        OrganizationCalendar GetOrganizationCalendar(Guid orgId);
    }


    public interface IWorkflowServerEvents
    {
        /// <summary>
        /// exData defaults to null when no fault data accompanies the event.
        /// </summary>
        void CreateInitialEvent(Guid instanceId, Guid actionId, Guid userId,
            EventTypes eventType, RalviVik.Bpw.DataContracts.Exceptions.FaultData exData = null);

        void CreateInitialExceptionEvent(Exception ex, Guid instanceId, Guid actionId, Guid userId,
            EventTypes eventType);

        /// <summary>
        /// The list variants take many users in place of a single userId. The exception form also
        /// carries the exception that triggered the events.
        /// </summary>
        void CreateInitialEventList(Guid instanceId, Guid actionId, IList<DWUser> users, EventTypes eventType);
        void CreateInitialExceptionEventList(Exception ex, Guid instanceId, Guid ActionId, IList<DWUser> users,
            EventTypes eventType);

        void CreateInitialControllerEvent(Guid instanceId, Guid actionId, Guid userId, EventTypes eventType);
        void UpdateAndSendEvents(Guid instanceId);

        void CreateInitialRelatedEventsData(Guid instanceId, EventTypes eventType,
            RalviVik.Bpw.DataContracts.Exceptions.FaultData exData = null);

        EventQueue.IEventsQueue EventsQueue { get; }
    }

}
