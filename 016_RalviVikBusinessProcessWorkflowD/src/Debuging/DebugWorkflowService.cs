/*
 * Stands in for the workflow server while a workflow is debugged in the designer. Document field
 * reads and writes go to an in-memory collection of debug variables, and most other server calls
 * return fixed or empty results. The collection is shared with a display control whose DataContext
 * is bound to it. Each saved field value resets that DataContext on the control's dispatcher, so
 * the display shows the change. User and role lookups return a single debug user, rights checks
 * return true, and a few members throw NotSupportedException.
 */
using System.Collections.ObjectModel;
using System.Windows;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.DataContracts;
using System;
using System.Collections.Generic;
using System.Activities;
using RalviVik.Bpw.DataContracts.Exceptions;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.BPW.Infrastructure.Threading;
using RalviVik.BPW.Infrastructure.EventQueue;

namespace RalviVik.BusinessProcessWorkflow.Designer.Debuging
{
	public class DebugWorkflowService : IWorkflowServer, IWorkflowServerEvents
	{
        #region members

        /// <summary>
        /// Shared with the caller and the display control; lookups by name take the first exact
        /// match.
        /// </summary>
        private ObservableCollection<DebugDWVariable> _debugDocumentFields;
        private FrameworkElement _displayControl;

        #endregion

        #region ctor

        public DebugWorkflowService(ObservableCollection<DebugDWVariable> dwDocumentFields, FrameworkElement displayControl)
		{
            this._debugDocumentFields = dwDocumentFields;

            _displayControl = displayControl;

            // Dispatcher.Invoke runs the assignment on the control's UI thread and blocks until it
            // is done, so construction may happen on another thread.
            _displayControl.Dispatcher.Invoke(new Action(() => _displayControl.DataContext = _debugDocumentFields));
		}
        #endregion

		#region IWorkflowServer Members
		
		/// <summary>
		/// Returns the passed list reference unchanged; ruleId and skipUserId are ignored.
		/// </summary>
		public List<DWUser> GetUsers(List<DWUser> users, Guid ruleId, Guid skipUserId)
		{
            List<DWUser> DWUserList = new List<DWUser>();
            DWUserList = users;
            return DWUserList;
        }

		public Dictionary<string, object> ListDocumentProperties(DWWorkflowCoreData doc, string loginToken, bool includeEmpty = false)
		{
            // Built from the debug fields' current values; the document argument, token and
            // includeEmpty flag are ignored.
            Dictionary<string, object> returnDict = new Dictionary<string, object>();

            foreach ( DebugDWVariable field in _debugDocumentFields )
            {
                // The indexer is used, so a duplicate field name keeps the last value instead of
                // throwing.
                returnDict[field.Name] = field.Value;
            }
            // Written after the loop, so it overrides any debug field named DWDOCID with 0.
            returnDict["DWDOCID"] = 0;

            return returnDict;
        }

	    /// <summary>
	    /// Nothing is sent while debugging.
	    /// </summary>
	    public void SendEmail(SendEmailSettings settings, List<DWUser> taskOwners = null)
		{
		}

		public object GetFileCabinetFieldValue(DWFileCabinet cab,int docID, DWVariable field)
		{
			return null;
		}

        public object GetFileCabinetMetadata(DWFileCabinet cab, string where, DWVariable field)
        {
            return null;
        }

		/// <summary>
		/// Every public SaveFileCabinetField overload ignores the cabinet, document id, filter and
		/// token, and forwards to the private save by name.
		/// </summary>
		public void SaveFileCabinetField(DWFileCabinet cab,string where, DWVariable field, object value)
		{
			SaveFileCabinetField(field, value);
		}

		public void SaveFileCabinetField(DWFileCabinet cab, int docID, int dwVerId, DWVariable field, object value)
		{
			SaveFileCabinetField(field, value);
		}

        public void SaveExternalData(Guid dbConId, string table, string column, string where, object value, bool overwrite)
        {
        }

        public void SaveFileCabinetField(DWFileCabinet cab, string where, DWVariable field, object value, string loginToken = "")
        {
            SaveFileCabinetField(field, value);
        }

        public void SaveFileCabinetField(DWFileCabinet cab, int docID, int dwVedId, DWVariable field, object value, string loginToken = "")
        {
            SaveFileCabinetField(field, value);
        }

        /// <summary>
        /// Each entry becomes a name-only variable and is saved separately, so the display
        /// refreshes once per entry; for example, three entries give three DataContext resets.
        /// </summary>
        public void SaveFileCabinetFields(DWWorkflowCoreData coreData, Dictionary<string, object> fieldValues, string loginToken = "")
        {
            foreach ( string fieldName in fieldValues.Keys)
            {
                DWVariable variable = new DWVariable() { Name = fieldName };
                SaveFileCabinetField(variable, fieldValues[fieldName]);
            }
        }

        /// <summary>
        /// Unknown names are ignored; only an existing debug field is updated, and then the display
        /// is refreshed.
        /// </summary>
        private void SaveFileCabinetField(DWVariable field, object value)
        {
            
			DebugDWVariable fieldToSave = GetDocumentFieldByName(field.Name);
			if (fieldToSave != null)
			{
				fieldToSave.Value = value;
				RefreshDocumentFieldsBinding();
			}
            
        }

        public void SaveExternalData(Guid dbConId, string table, string column, string where, object value, bool overwrite, string loginToken = "")
        {
            
        }

		/// <summary>
		/// Any role set, an empty one included, resolves to one user named DebugConstants.UserName.
		/// </summary>
		public List<DWUser> GetUsersFromRole(IEnumerable<DWRole> roles)
		{
            List<DWUser> DWUserList = new List<DWUser>();
            DWUserList.Add(new DWUser()
            {
                Name = DebugConstants.UserName
            });
			return DWUserList;
		}

        /// <summary>
        /// Returns the same single debug user whatever substitution rules are passed.
        /// </summary>
        public List<DWUser> GetUsersFromSubRule(IEnumerable<DWSubstitutionRule> subRules)
        {
            List<DWUser> DWUserList = new List<DWUser>();
            DWUserList.Add(new DWUser()
            {
                Name = DebugConstants.UserName
            });
            return DWUserList;
        }

        /// <summary>
        /// Both URL builders return the same fixed string whatever their arguments.
        /// </summary>
        public string CreateSingleTaskUrl(Guid workflowId, Guid taskId, Guid organizationId)
        {
            return "http://www.vendor.example";
        }

        public string CreateViewerUrl(Guid fcGuid, int docId)
        {
            return "http://www.vendor.example";
        }

        /// <summary>
        /// Metadata reads return empty dictionaries and external data reads return null, because no
        /// cabinet or database is reached.
        /// </summary>
        public Dictionary<string, object> GetFileCabinetMetadata(DWFileCabinet cab, string where, DWVariable field, NativeActivityContext context, string loginToken = null)
        {
            return new Dictionary<string, object>();
        }

        public object GetExternalData(Guid dbConId, string table, string column, string where, NativeActivityContext context)
        {
            return null;
        }

        public Dictionary<string, object> GetFileCabinetMetadata(DWFileCabinet cab, string where, DWVariable field, string loginToken = "")
        {
            return new Dictionary<string, object>();
        }

        public List<DWUser> GetUsersFromSubRule(IEnumerable<DWSubstitutionRule> subRules, bool ignorOutOfOffice)
        {
            List<DWUser> DWUserList = new List<DWUser>();
            DWUserList.Add(new DWUser()
            {
                Name = DebugConstants.UserName
            });
            return DWUserList;
        }

        public BpwSelectList GetSelectList(Guid cabinetID, Guid selectListGuid, string selectListType)
        {
            return new BpwSelectList();
        }
        #endregion

        #region Helper-methods

        /// <summary>
        /// DataContext is cleared before the same collection is assigned again, because setting a
        /// dependency property to its current value raises no change and the bindings would not
        /// re-read the updated values.
        /// </summary>
        private void RefreshDocumentFieldsBinding()
        {
            _displayControl.Dispatcher.Invoke(new Action(() => 
            {
                _displayControl.DataContext = null;
                _displayControl.DataContext = _debugDocumentFields;
            }));
        }

        /// <summary>
        /// Linear search for the first field whose name matches exactly (case-sensitive); returns
        /// null when none does.
        /// </summary>
        private DebugDWVariable GetDocumentFieldByName(string fieldName)
        {
            DebugDWVariable foundField = null;

            foreach ( DebugDWVariable field in _debugDocumentFields )
            {
                if (field.Name == fieldName)
                {
                    return field;
                }
            }

            return foundField;
        }


		/// <summary>
		/// The event and task-state members from here on are no-ops or return empty values.
		/// </summary>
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

		/// <summary>
		/// Throws NotSupportedException, as does the EventsQueue getter, so a debug run that
		/// reaches either gets an exception.
		/// </summary>
		public StampTransactionData GetStampTransactionData(Guid transactionId)
		{
			throw new NotSupportedException();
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

        public IEventsQueue EventsQueue
        {
            get { throw new NotSupportedException(); }
        }
		
		public string UnlockTaskInDb(DWUser user, Guid instanceId, Guid actionId)
		{
			return string.Empty;
		}

        public object GetExternalData(Guid dbConId, string table, string column, string where)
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
        #endregion

        #region IWorkflowServer Members

		public bool CheckFileCabinetForVMSatellite(string loginToken, Guid fcGuid)
        {
			return false;
        }

        public void UnpublishWorkflow(string loginToken,Guid definitionID)
		{
			
		}

		/// <summary>
		/// Creates T through its parameterless constructor; Activator throws MissingMethodException
		/// when T has none.
		/// </summary>
		public T GetFromSettingsServerCache<T>(Guid guid)
		{
			return (T) Activator.CreateInstance(typeof (T));
		}

		public string GetLoginToken(string organization, string userName, string password)
		{
			return string.Empty;
		}

		/// <summary>
		/// Controllers and users are fixed debug identities with Guid.Empty ids.
		/// </summary>
		public List<DWUser> GetControllers(Guid wfVersionId)
		{
            return new List<DWUser>{new DWUser{Name = "Debug Controller", ID = Guid.Empty}};
		}

		public string GetOrganizationName(string loginToken)
		{
            return "Debug Organisation";
		}

		public Guid GetOrganizationGuidByServerClient(Guid fileCabinetID)
		{
			return Guid.Empty;
		}

		public string GetSystemActivityToken(Guid wfVersionId)
		{
			return string.Empty;
		}

		/// <summary>
		/// Rights checks here and in HasFileCabinetRights grant access unconditionally.
		/// </summary>
		public bool HasFCFieldRights(string loginToken, Guid fileCabinetId, string fieldName, RalviVik.Settings.FCProfiles.RightsEnumeration right)
		{
			return true;
		}

		public DWUser GetUserFromUserName(string loginToken, string userName)
		{
			return new DWUser { Name = "Debug User", ID = Guid.Empty };
		}

	    public DWUser GetUserFromUserId(string systemLoginToken, Guid userId)
	    {
		    return new DWUser { Name = "Debug User", ID = Guid.Empty };
	    }
        #endregion

        #region IWorkflowServer Members


        /// <summary>
        /// Explicit interface implementation, callable only through an IWorkflowServer reference;
        /// returns an empty entity.
        /// </summary>
        RalviVik.WAFServices.DataContracts.BpwDesignService.ExternalEntity IWorkflowServer.CheckUserCredentials(string loginToken)
        {
            return new RalviVik.WAFServices.DataContracts.BpwDesignService.ExternalEntity();
        }

        #endregion

        #region IWorkflowServer Members


        public bool HasFileCabinetRights(string loginToken, Guid fcGuid)
        {
            return true;
        }

        #endregion

        #region IWorkflowServer Members


        /// <summary>
        /// An empty name is returned for any cabinet.
        /// </summary>
        public string GetFileCabinetName(Guid fcGuid)
        {
            return string.Empty;
        }

        #endregion
    }
}
