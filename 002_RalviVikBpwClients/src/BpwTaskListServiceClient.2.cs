namespace RalviVik.Bpw.Clients {
    
    
    /// <summary>
    /// This class can be used to call the task list component of the Business Process
    /// Web Service.
    /// The constructors and methods of this class are used to call the workflow controller
    /// and to retrieve the designer information of the process.
    /// </summary>
    public class BpwTaskListServiceClient : System.ServiceModel.ClientBase<RalviVik.Bpw.DataContracts.Services.IBpwTaskListService> {
        
        /// <summary>
        /// The name must match the name attribute of an endpoint element under
        /// system.serviceModel/client in the application configuration, because ClientBase reads
        /// the binding and address from there. A missing or mismatched name makes this constructor
        /// throw.
        /// </summary>
        public BpwTaskListServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// This overload reads no endpoint configuration for the address or binding, so it suits
        /// callers that build the binding in code. The binding must match the one the service
        /// exposes, or the first call fails.
        /// </summary>
        public BpwTaskListServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress address) : 
                base(binding, address) {
        }

        /// <summary>
        /// Identifies if the user is a controller or not.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This parameter cannot 
        /// be null</param>
        /// <returns>Whether the user is a controller.</returns>
        public bool IsController(string loginToken) {
            // Every method on this class is one synchronous remote call through the ClientBase
            // channel, which is opened on first use. Communication failures surface as
            // CommunicationException or TimeoutException, and service errors as FaultException.
            // After an unhandled communication error the channel is left Faulted and later calls
            // on this instance fail, so the caller should Abort it and create a new client.
            return base.Channel.IsController(loginToken);
        }
        
        /// <summary>
        /// This method is to check if the user is a designer or not.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot 
        /// be null</param>
        /// <returns>true or false depending on the login token specified is a designer or not.</returns>
        public bool IsDesigner(string loginToken) {
            return base.Channel.IsDesigner(loginToken);
        }
        
        /// <summary>
        /// This method is to fetch all the active workflows in the system depending on the login token
        /// and the role type.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="roleType">Holds the role type of the user. If a normal user(Participant) then the list of active workflows 
        /// are of Participant. If it is a Controller the list contains procosses of type Controller/Designer.
        /// </param>
        /// <returns>Active Workflows. If there are no active workflows it returns an empty array.</returns>
        public System.Collections.Generic.List<RalviVik.Bpw.DataContracts.TaskList.WorkflowInformation> GetActiveWorkflows(string loginToken, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType) {
            // The list is deserialized from the reply, so changes the caller makes to it stay
            // local and are not sent back to the service.
            return base.Channel.GetActiveWorkflows(loginToken, roleType);
        }

        /// <summary>
        /// This method is to fetch details about a workflow based on the login token and role type
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="roleType">Holds the role type of the user. If a normal user(Participant) then the list contains processes of
        /// type Participant. If it is a Controller the list contains procosses of type Controller/Designer.
        /// </param>
        /// <param name="workflowId">Contains the Guid in the form of string as input to the method.</param>
        /// <returns>WorkflowInformation contains the information about the workflow.</returns>
        public RalviVik.Bpw.DataContracts.TaskList.WorkflowInformation GetWorkflowInformation(string loginToken, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType, string workflowId) {
            return base.Channel.GetWorkflowInformation(loginToken, roleType, workflowId);
        }
        
        /// <summary>
        /// This method is to fetch the number of tasks depending on the login token and role type.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="roleType">Holds the role type of the user. If a normal user(Participant) then the list contains processes of
        /// type Participant. If it is a Controller the list contains procosses of type Controller/Designer.
        /// </param>
        /// <returns>Number of tasks.</returns>
        public int GetTasksCount(string loginToken, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType) {
            return base.Channel.GetTasksCount(loginToken, roleType);
        }
        
        /// <summary>
        /// This is the method that is called to fetch the stipulated lock timeout.
        /// </summary>
        /// <returns>It returns the lock time out.</returns>
        public int GetLockTimeOut() {
            // The value is passed through as returned; this client applies no unit or conversion
            // to it.
            return base.Channel.GetLockTimeOut();
        }
        
        /// <summary>
        /// This method is to fetch the tasks of a workflow.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="workflowId">Holds the Guid of the workflow</param>
        /// <param name="roleType">Holds the role type of the user. If a normal user(Participant) then the list contains processes of
        /// type Participant. If it is a Controller the list contains procosses of type Controller/Designer.
        /// </param>
        /// <param name="listInfo">Contains the list information like the count of the list, the page number and the order in which 
        /// the list is to be sorted.</param>
        /// <returns>TaskListPage</returns>
        public RalviVik.Bpw.DataContracts.TaskList.TaskListPage GetTasks(string loginToken, System.Guid workflowId, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType, RalviVik.Bpw.DataContracts.TaskList.ListInfo listInfo) {
            // The listInfo paging and sort settings are sent as given; this client does no
            // validation or clamping.
            return base.Channel.GetTasks(loginToken, workflowId, roleType, listInfo);
        }
        
        /// <summary>
        /// Gets the details of a single task based on the login token.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="workflowID">Holds the Guid of the workflow</param>
        /// <param name="roleType">Holds the role type of the user. If a normal user(Participant) then the list contains processes of
        /// type Participant. If it is a Controller the list contains procosses of type Controller/Designer.
        /// </param>
        /// <param name="taskId">Contains the Task Guid.</param>
        /// <returns>TaskListItem</returns>
        public RalviVik.Bpw.DataContracts.TaskList.TaskListItem GetSingleTask(string loginToken, System.Guid workflowID, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType, System.Guid taskId) {
            return base.Channel.GetSingleTask(loginToken, workflowID, roleType, taskId);
        }
        
        /// <summary>
        /// This method is to fetch the metadata for all the activities for a process.
        /// </summary>
        /// <param name="loginToken">The login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="taskId">Holds the taskId of the task which is in the process.</param>
        /// <returns>It returns all the activity metadata for the process.</returns>
        public RalviVik.Bpw.DataContracts.TaskList.CompositeTaskData GetTaskData(string loginToken, System.Guid taskId) {
            return base.Channel.GetTaskData(loginToken, taskId);
        }
        
        /// <summary>
        /// Gets all the stamps configured for the registered user
        /// </summary>
        /// <returns>A list of DecisionStamp object having the stamp settings and setting values.</returns>
        public System.Collections.Generic.List<RalviVik.Bpw.DataContracts.TaskList.DecisionStamp> GetStampSettings(string loginToken, System.Guid taskId) {
            return base.Channel.GetStampSettings(loginToken, taskId);
        }
        
        /// <summary>
        /// This method is to confirm the task completion of a task.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        /// <param name="decision">Holds the accept/Revoke/Reject decision</param>
        /// <param name="activityType">Holds the Type of the activity.</param>
        /// <param name="perfomFieldNormalisation">True/False in case of field normalisation</param>
        public void Confirm(string loginToken, RalviVik.Bpw.DataContracts.TaskList.ConfirmDecision decision, RalviVik.Bpw.DataContracts.Enums.ActivityType activityType, bool perfomFieldNormalisation = true) {
            // The default of true for perfomFieldNormalisation is compiled into each caller, as
            // with any C# optional parameter. Changing it here only affects callers that are
            // recompiled. The same applies to the recordCount default in GetSelectList.
            base.Channel.Confirm(loginToken, decision, activityType, perfomFieldNormalisation);
        }
        
        /// <summary>
        /// The method performs following tasks:-
        /// - Creates a transaction of stamp creation
        /// - Create the stamp dialog to be shown to user
        /// </summary>
        public RalviVik.Bpw.DataContracts.TaskList.ProtoStamp ProcessStamp(string loginToken, RalviVik.Bpw.DataContracts.TaskList.ConfirmDecision confirmDecision) {
            // This client keeps no state between calls. After this call, the caller is responsible
            // for following up with exactly one CommitStamp or RollbackStamp using the same
            // transaction id.
            return base.Channel.ProcessStamp(loginToken, confirmDecision);
        }
        
        /// <summary>
        /// commits the transaction by that id
        /// </summary>
        public void CommitStamp(string loginToken, System.Guid transactionId) {
            // This is a separate round trip from ProcessStamp. If it fails in transit, the client
            // cannot tell whether the service committed, so retrying blindly may be unsafe.
            base.Channel.CommitStamp(loginToken, transactionId);
        }
        
        /// <summary>
        /// Rollbacks the transaction that was created with that id
        /// </summary>
        public void RollbackStamp(string loginToken, System.Guid transactionId) {
            // The caller uses this when the stamp dialog is cancelled or when work after
            // ProcessStamp fails, so that the transaction opened there is not left pending.
            base.Channel.RollbackStamp(loginToken, transactionId);
        }
        
        /// <summary>
        /// This method is used to refresh the tasklist.
        /// </summary>
        /// <param name="loginToken">Holds the login token, which is the result of a Login call. This cannot be null.</param>
        public void Refresh(string loginToken, System.Guid taskId) {
            base.Channel.Refresh(loginToken, taskId);
        }
        
        /// <summary>
        /// sets a task to read/unread
        /// </summary>
        /// <param name="loginToken">Usual BPW logintoken</param>
        /// <param name="taksId">The ID of the task containing the submitted document (NULL for no navigation)</param>
        /// <param name="isRead">true - > document read, false - > documenmt unread. </param>
        public void MarkAsRead(string loginToken, System.Guid taksId, bool isRead) {
            base.Channel.MarkAsRead(loginToken, taksId, isRead);
        }
        
        /// <summary>
        /// This method is to stop a running workflow
        /// </summary>
        /// <param name="loginToken">Usual BPW token</param>
        /// <param name="instanceId">List of one or more workflowIds to be Stopped.</param>
        public void StopWorkflow(string loginToken, System.Collections.Generic.List<System.Guid> instanceId) {
            // The list is sent in one request, so every id in it goes to the service in a single
            // call. An empty list is passed through unchanged.
            base.Channel.StopWorkflow(loginToken, instanceId);
        }
        
        /// <summary>
        /// This method is to reassign tasks
        /// </summary>
        /// <param name="loginToken">Usual BPW token</param>
        /// <param name="taskId">TaskId of the task to be reassigned</param>
        /// <param name="roleType">Are user administrator or participant</param>
        /// <param name="reassignData">Where users/roles can be specified
        /// RoleToReassign, UserToReassign or FieldToReassing can be omitted if not needed
        /// Reassign will be performed accordingly all the details filled</param>
        public void Reassign(string loginToken, System.Guid taskId, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType, RalviVik.Bpw.DataContracts.TaskList.ReassignData reassignData) {
            // Which of the reassign targets are filled in is decided by the caller; this client
            // forwards reassignData without checking it.
            base.Channel.Reassign(loginToken, taskId, roleType, reassignData);
        }
        
        /// <summary>
        /// Gets workflows for a document
        /// </summary>
        /// <param name="loginToken">The login token</param>
        /// <param name="fileCabinetId">The file cabinet the document exists in</param>
        /// <param name="dvVerID">The dvVerId for the document</param>
        /// <returns>A list of workflow metadata each representing a workflow running for the document</returns>
        public System.Collections.Generic.List<RalviVik.Bpw.DataContracts.TaskList.DocumentWorkflowMetadata> GetDocumentHistoryWorkflowsMetadata(string loginToken, System.Guid fileCabinetId, int dvVerID) {
            return base.Channel.GetDocumentHistoryWorkflowsMetadata(loginToken, fileCabinetId, dvVerID);
        }
        
        /// <summary>
        /// Gets the history workflow steps for a particular document
        /// </summary>
        /// <param name="loginToken">The login token</param>
        /// <param name="instanceId">The instance Id the document is being processed in</param>
        /// <returns>A list of history steps for that document</returns>
        public System.Collections.Generic.List<RalviVik.Bpw.DataContracts.TaskList.DocumentWorkflowHistoryStep> GetDocumentWorkflowHistory(string loginToken, System.Guid instanceId) {
            return base.Channel.GetDocumentWorkflowHistory(loginToken, instanceId);
        }
        
        /// <summary>
        /// Lock/UnLock the task
        /// </summary>
        /// <param name="loginToken">Login Token for the session</param>
        /// <param name="taskId">TaskId to be locked/Unlocked</param>
        /// <param name="applyLock">True if lock is to be be applied, False if lock is to be removed</param>
        /// <returns>Name of the User as a string</returns>
        public string LockTask(string loginToken, System.Guid taskId, bool applyLock) {
            // The same call both applies and removes the lock, depending on applyLock. A caller
            // that takes a lock should release it on every path, including failures. Otherwise the
            // task stays locked until the timeout returned by GetLockTimeOut.
            return base.Channel.LockTask(loginToken, taskId, applyLock);
        }
        
        /// <summary>
        /// Gets the default system values configured at login
        /// </summary>
        /// <param name="loginToken">Login Token for the session</param>
        /// <returns>SystemScopeDataTaskList</returns>
        public RalviVik.Bpw.DataContracts.TaskList.SystemScopeDataTaskList GetDWInfoLogin(string loginToken) {
            return base.Channel.GetDWInfoLogin(loginToken);
        }
        
        /// <summary>
        /// Gets the selectlist items for the task of a registered user filtered by a startswith text 
        /// </summary>
        /// <param name="loginToken">login token of registered user</param>
        /// <param name="fieldDataType">Type of the data , could be DW.DocType or DW.FileCabinet</param>
        /// <param name="filterGuid">the parent value to filter selectlist items e.g file cabinet id to filter for doctype else TaskId to filter selectlist configure for assign to tree view</param>
        /// <param name="selectListGuid">Guid of selectlist to fetch</param>
        /// <param name="additionalParameter">list id</param>
        /// <param name="filterText">It could be a string or Key value pair of select list name and selectlist key values, used to filter select list</param>
        /// <param name="recordCount">Total number of records to be fetched</param>
        /// <returns>BpwSelectList containing the list of items</returns>
        public RalviVik.Bpw.DataContracts.Common.BpwSelectList GetSelectList(string loginToken, RalviVik.WAFServices.DataContracts.BpwDesignService.DataTypeEnum fieldDataType, System.Guid filterGuid, System.Guid selectListGuid, int additionalParameter, object filterText, int recordCount = -1) {
            // A recordCount of -1 is the default and is forwarded as is. filterText is typed
            // object, so whatever is passed must be serializable by the data contract serializer
            // on this operation, or the call fails before reaching the service.
            return base.Channel.GetSelectList(loginToken, fieldDataType, filterGuid, selectListGuid, additionalParameter, filterText, recordCount);
        }
        
        /// <summary>
        /// Gets the Assign To Entities configured for a user
        /// </summary>
        /// <param name="loginToken">A valid BPW login token</param>
        /// <returns>An AssignToEntities instance containing the required information to call select list ws for obtaining the nesting users and roles</returns>
        public RalviVik.Bpw.DataContracts.Common.AssignToEntities GetAssignToEntities(string loginToken) {
            return base.Channel.GetAssignToEntities(loginToken);
        }
        
        /// <summary>
        /// Creates a template URL based on the provided Docs login token. This is used when calling the viewer with a custom url
        /// template in DocInfo.
        /// </summary>
        /// <param name="fileCabinetID">Required to identify the file cabinet the document exists in</param>
        /// <param name="docId">The document identifier</param>
        /// <param name="loginToken">A valid Login token for RalviVik to provide authentication</param>
        /// <returns>The base template URL with the tokens to be replaced for dynamic values.</returns>
        public string CreateIntegrationViewerUrl(System.Guid fileCabinetID, int docId, string loginToken) {
            // Unlike the other operations here, the login token is the last parameter, after the
            // file cabinet and document ids. Callers that swap the order of the two
            // string-compatible arguments will not get a compile error only if the types line up,
            // so check the argument order here.
            return base.Channel.CreateIntegrationViewerUrl(fileCabinetID, docId, loginToken);
        }
        
        /// <summary>
        /// Gets the item with suspended workflow state for a single task from its workflow InstanceId
        /// </summary>
        /// <param name="loginToken">Token for user login</param>
        /// <param name="workflowID">The workflow from which the task should loaded</param>
        /// <param name="roleType">The roleType of the user</param>
        /// <param name="instanceId">The unique Id of the task's workflow instanceid</param>
        /// <returns>TaskListItem containing the information and metadata of the task with suspended state for display to the user</returns>
        public RalviVik.Bpw.DataContracts.TaskList.TaskListItem GetSingleTaskFromInstanceId(string loginToken, System.Guid workflowID, RalviVik.WAFServices.DataContracts.BpwDesignService.RoleType roleType, System.Guid instanceId) {
            return base.Channel.GetSingleTaskFromInstanceId(loginToken, workflowID, roleType, instanceId);
        }
        
        /// <summary>
        /// This method can be used to restart a workflow. When a task is rejected for a certain reason
        /// and then confirmed again using credentials of someone else who doesn't have
        /// permission to see it then the task is suspended. To resume it for the process
        /// designer this method can be used with the correct login token.
        /// </summary>
        /// <param name="loginToken">login token of the user who is restarting the workflow</param>
        /// <param name="workflowId">workflow id of the workflow the task is part of.</param>
        /// <param name="credentialsLoginToken">login token of the user who had confirmed this task. having the credentials of this login token
        /// user, task will be resumed back. if it is an empty String then credentials of user who
        /// have confirmed this task (loginToken of user) will be used instead</param>
        public void ResumeWorkflow(string loginToken, System.Guid workflowId, string credentialsLoginToken) {
            // credentialsLoginToken is forwarded unchanged, including an empty string. Any
            // substitution of the caller's own credentials for an empty value happens on the
            // service side, not in this client.
            base.Channel.ResumeWorkflow(loginToken, workflowId, credentialsLoginToken);
        }
    }
}
