/*
 * Implements IWorkflowServer and IWorkflowServerEvents for a debug run, with an in-memory
 * collection of DebugDWVariable entries taking the place of server-side document data. Document
 * properties are read from that collection. SaveDocumentIndexField and SaveDocumentIndexFields
 * update matching entries by name, then rebind the optional display control on its dispatcher so
 * the screen shows the new values. Most other members ignore their arguments and return fixed
 * values, empty collections or null, or do nothing. EventsQueue, SettingsProxy and WakeUpInstance
 * throw NotSupportedException. The field list given to the constructor is read only by
 * GetFileCabinetFieldType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RalviVik.BPW.Infrastructure;
using System.Activities;
using System.Collections.ObjectModel;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.Activities;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.BPW.Infrastructure.DW_entities.Enums;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer.DebugExtensions
{
    using Debuging;
    using FileCabinet.Settings;
    using RalviVik.Bpw.DataContracts.Events;
    using RalviVik.Bpw.DataContracts.Exceptions;
    using RalviVik.Bpw.DataContracts.TaskList;
    using RalviVik.BPW.Infrastructure.EventQueue;
    using RalviVik.Settings.FCProfiles;

    /// <summary>
    /// Provides methods to retrieve and set Doc-Fields for debugging.
    /// </summary>
    public class DebugWorkflowService : IWorkflowServer, IWorkflowServerEvents
    {
        /// <summary>
        /// Holds the caller's collection reference itself, not a copy, so values written here are
        /// visible to every other holder of the same collection.
        /// </summary>
        private readonly ObservableCollection<DebugDWVariable> debugDocumentFields;
        private readonly IEnumerable<DWVariable> fcFields;
        /// <summary>
        /// Stays null when the two-argument constructor is used; RefreshDocumentFieldsBinding
        /// checks for that and skips rebinding.
        /// </summary>
        private readonly FrameworkElement displayControl;


        public DebugWorkflowService(ObservableCollection<DebugDWVariable> dwDocumentFields, FrameworkElement displayControl, IEnumerable<DWVariable> fcFields)
        {
            debugDocumentFields = dwDocumentFields;
            this.fcFields = fcFields;
            this.displayControl = displayControl;
            // Dispatcher.Invoke runs the assignment synchronously on the control's own thread, so
            // the service can be constructed from a thread that does not own the control.
            this.displayControl.Dispatcher.Invoke(() => displayControl.DataContext = debugDocumentFields);
        }

        /// <summary>
        /// Without a display control, field writes change only the collection and nothing is
        /// rebound.
        /// </summary>
        public DebugWorkflowService(ObservableCollection<DebugDWVariable> dwDocumentFields, IEnumerable<DWVariable> fcFields)
        {
            debugDocumentFields = dwDocumentFields;
            this.fcFields = fcFields;
        }

        public void GetDocument(string loginToken, Guid fcGuid, int docId)
        {

        }

        /// <summary>
        /// The doc, loginToken and includeEmpty arguments are ignored. Indexer assignment means a
        /// later field with a duplicate name overwrites an earlier one. DWDOCID is set last, so it
        /// replaces any field of that name: fields {Amount=5, DWDOCID=7} yield {Amount=5,
        /// DWDOCID=0}.
        /// </summary>
        public Dictionary<string, object> ListDocumentProperties(DWWorkflowCoreData doc, string loginToken, bool includeEmpty = false)
        {
            Dictionary<string, object> retDic = new Dictionary<string, object>();

            foreach (DebugDWVariable field in debugDocumentFields)
            {
                retDic[field.Name] = field.Value;
            }
            retDic["DWDOCID"] = 0;

            return retDic;
        }

        public void SendEmail(SendEmailSettings settings, Guid fcId, int docID, Guid wfId, List<DWUser> taskOwners = null)
        {
            
        }

        public object GetFileCabinetFieldValue(DWFileCabinet cab, int docID, DWVariable field)
        {
            return null;
        }

        public object GetFileCabinetMetadata(DWFileCabinet cab, string where, DWVariable field)
        {
            return null;
        }


        /// <summary>
        /// Only the field name and value are used. An unknown name changes nothing and triggers no
        /// rebind. When names repeat, only the first matching entry is updated.
        /// </summary>
        public void SaveDocumentIndexField(Guid fileCabinetId, int dwVerId, string fieldName, object value, string loginToken = "")
        {
            DebugDWVariable field = GetDocumentFieldByName(fieldName);
            if (field != null)
            {
                field.Value = value;
                RefreshDocumentFieldsBinding();
            }
        }

        /// <summary>
        /// Each key is forwarded separately, so with a display control present the control is
        /// rebound once per key, not once per call.
        /// </summary>
        public void SaveDocumentIndexFields(DWWorkflowCoreData coreData, Dictionary<string, object> fieldValues, string loginToken = "")
        {

            foreach (string field in fieldValues.Keys)
            {
                SaveDocumentIndexField(Guid.Empty, 0, field, fieldValues[field], "");
            }
        }

        /// <summary>
        /// Whatever roles are passed, the result is a single user named by DebugConstants.UserName.
        /// GetUsersFromSubstitutionRules does the same.
        /// </summary>
        public List<DWUser> GetUsersFromRole(IEnumerable<DWRole> roles)
        {
            return new List<DWUser> { new DWUser { Name = DebugConstants.UserName } };
        }

        public List<DWUser> GetUsersFromSubstitutionRules(IEnumerable<DWSubstitutionRule> subRules)
        {
            return new List<DWUser> { new DWUser { Name = DebugConstants.UserName } };
        }

        /// <summary>
        /// Returns the same constant string for any arguments; CreateViewerUrl does likewise.
        /// </summary>
        public string CreateTaskUrl(Guid workflowId, Guid taskId, Guid organizationId, IntegrationTypeEnum integrationType)
        {
            return "http://www.vendor.example";
        }

        public string CreateViewerUrl(Guid fcGuid, int docId)
        {
            return "http://www.vendor.example";
        }


        public object GetExternalData(Guid dbConId, string table, string column, string where, NativeActivityContext context)
        {
            return null;
        }


        public List<object> GetValueFromFileCabinet(Guid fileCabinetId, string where, string fieldName, string loginToken = "")
        {
            return new List<object>();
        }

        public BpwSelectList GetSelectList(Guid cabinetID, Guid selectListGuid, string selectListType)
        {
            return new BpwSelectList();
        }

        /// <summary>
        /// DebugDWVariable raises no change notifications, and reassigning the same reference to
        /// DataContext would not refresh anything. Clearing DataContext and then setting it again
        /// makes WPF re-evaluate every binding against the updated values.
        /// </summary>
        private void RefreshDocumentFieldsBinding()
        {
            if (displayControl == null) return;
            displayControl.Dispatcher.Invoke(() =>
            {
                displayControl.DataContext = null;
                displayControl.DataContext = debugDocumentFields;
            });
        }

        /// <summary>
        /// Linear search using string !=, which compares ordinally and is case-sensitive. Returns
        /// the first entry whose Name matches, or null if none does.
        /// </summary>
        private DebugDWVariable GetDocumentFieldByName(string fieldName)
        {
            DebugDWVariable field = null;
            foreach (DebugDWVariable currentField in debugDocumentFields)
            {
                if (currentField.Name != fieldName) continue;
                field = currentField;
                break;
            }
            return field;
        }

        public List<Guid> GetWorkflowControllers(Guid wfID)
        {
            return new List<Guid>();
        }

        public void UpdateAndSendEvents(Guid instanceId)
        {
            
        }

        public void CreatePendingStamp(Guid fileCabinetId, ConfirmDecision confirmDecision, Dictionary<string, object> fieldValues, string loginToken = "")
        {
            
        }

        public RalviVik.BPW.Infrastructure.Threading.StampTransactionData GetStampTransactionData(Guid transactionId)
        {
            return new RalviVik.BPW.Infrastructure.Threading.StampTransactionData();
        }

        public void CreateInitialControllerEvent(Guid instanceId, Guid actionId, Guid userId, EventTypes eventType)
        {
        }

        public void CreateInitialEvent(Guid instanceId, Guid actionId, Guid userId, EventTypes eventType, FaultData exData = null)
        {
        }

        public void CreateInitialEventList(Guid instanceId, Guid actionId, IList<DWUser> users, EventTypes eventType)
        {
        }

        public void CreateInitialExceptionEvent(Exception ex, Guid instanceId, Guid actionId, Guid userId, EventTypes eventType)
        {
        }

        public void CreateInitialExceptionEventList(Exception ex, Guid instanceId, Guid ActionId, IList<DWUser> users, EventTypes eventType)
        {
        }

        public void CreateInitialRelatedEventsData(Guid instanceId, EventTypes eventType, FaultData exData = null)
        {
        }

        /// <summary>
        /// Any access throws NotSupportedException, so debug workflows must not reach the events
        /// queue.
        /// </summary>
        public RalviVik.BPW.Infrastructure.EventQueue.IEventsQueue EventsQueue
        {
            get { throw new NotSupportedException(); }
        }

        public string UnlockTaskInDb(DWUser user, Guid instanceId, Guid actionId)
        {
            return String.Empty;
        }

        /// <summary>
        /// This overload, without a context argument, returns null, not an empty list.
        /// </summary>
        public List<object> GetExternalData(Guid dbConId, string table, string column, string where)
        {
            return null;
        }

        public void UpdateActionXmlData(Guid actionId, Dictionary<string, object> globalVariables)
        {
        }

        public Guid GetWorkflowActivityId(Guid activityID, Guid workflowVersionID)
        {
            return Guid.Empty;
        }

        public bool CheckFileCabinetForVMSatellite(string loginToken, Guid fcGuid)
        {
            return false;
        }

        public void UnpublishWorkflow(Guid definitionID)
        {
            
        }

        /// <summary>
        /// Returns one controller entry named "Debug Controller" with Guid.Empty as its ID,
        /// whatever version id is passed.
        /// </summary>
        public List<DWUser> GetControllers(Guid wfVersionId)
        {
            return new List<DWUser>
            {
                new DWUser
                {
                    Name = "Debug Controller",
                    ID = Guid.Empty
                }
            };
        }

        public string GetOrganizationName(string loginToken)
        {
            return "Debug Organisation";
        }


        public string GetSystemActivityToken(Guid wfVersionId)
        {
            return String.Empty;
        }

        /// <summary>
        /// Grants every field right for any token, cabinet and field.
        /// </summary>
        public bool HasFCFieldRights(string loginToken, Guid fileCabinetId, string fieldName, RightsEnumeration right)
        {
            return true;
        }

        /// <summary>
        /// Ignores the user name and returns a new "Debug User" with Guid.Empty as its ID;
        /// GetUserFromUserId behaves the same way.
        /// </summary>
        public DWUser GetUserFromUserName(string loginToken, string userName)
        {
            return new DWUser
            { 
                Name = "Debug User", 
                ID=Guid.Empty
            };
        }


        public DWUser GetUserFromUserId(string systemLoginToken, Guid userId)
        {
            return new DWUser
            {
                Name = "Debug User",
                ID = Guid.Empty
            };
        }

        /// <summary>
        /// Explicit implementation, so it can only be called through an IWorkflowServer reference.
        /// </summary>
        ExternalEntity IWorkflowServer.CheckUserCredentials(string loginToken)
        {
            return new ExternalEntity();
        }


        public bool HasFileCabinetRights(string loginToken, Guid fcGuid)
        {
            return true;
        }

        public string GetFileCabinetName(Guid fcGuid)
        {
            return String.Empty;
        }

        public void ResumeWorkflow(Guid actionId, BookmarkNames bookmark, ResumeBookmarkData data, Guid? instanceId = null)
        {
        }

        public ArrayList GetActionUsers(Guid actionId)
        {
            return new ArrayList();
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void WakeUpInstance(Guid instanceId)
        {
            throw new NotSupportedException();
        }

        public List<FieldValue> GetContextPropertiesFromXmlData(Guid instanceId)
        {
            return new List<FieldValue>();
        }

        /// <summary>
        /// Matches fieldName against RalviVikDBName, not Name, and takes the first match.
        /// </summary>
        public RalviVikType GetFileCabinetFieldType(Guid fileCabinetID, string fieldName)
        {
            DWVariable var = fcFields.FirstOrDefault(f => f.RalviVikDBName == fieldName);
            // Converts between the two enum types by member name. Enum.Parse throws
            // ArgumentException when a name has no match in RalviVikType.
            return (RalviVikType)Enum.Parse(typeof(RalviVikType), var.RalviVikType.ToString());
        }

        /// <summary>
        /// Any access throws NotSupportedException.
        /// </summary>
        public RalviVik.BPW.Infrastructure.ISettingsProxy SettingsProxy
        {
            get { throw new NotSupportedException(); }
        }

        public OrganizationCalendar GetOrganizationCalendar(Guid orgId)
        {
            return new OrganizationCalendar();
        }
    }
}
