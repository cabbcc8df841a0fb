// Stand-in for RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages, the workflow designer's string
// resources shared by 016 and 017: the keys their code uses, with English texts written from the names.
namespace RalviVik.BPW.DesignerResources.Resources
{
	public static class WfDesignerLanguages
	{
		public static string DWBPW_ENUM_PrefillType_None { get { return "None"; } }
		public static string DWBPW_ENUM_PrefillType_Metadata { get { return "Document metadata"; } }
		public static string DWBPW_ENUM_PrefillType_FileCabinet { get { return "File cabinet"; } }
		public static string DWBPW_ENUM_PrefillType_FixedValue { get { return "Fixed value"; } }
		public static string DWBPW_ENUM_PrefillType_GlobalVariable { get { return "Global variable"; } }
		public static string DWBPW_ENUM_PrefillType_SystemVariable { get { return "System variable"; } }
		public static string DWBPW_ENUM_PrefillType_ExternalData { get { return "External data"; } }
		public static string DWBPW_ENUM_PrefillType_Expression { get { return "Expression"; } }
		public static string DWBPW_ENUM_PrefillType_FormField { get { return "Form field"; } }
		public static string DWBPW_SYS_Timeout { get { return "Timeout"; } }
		/// <summary>{0}: the server's version.</summary>
		public static string DWBPW_MSG_WrongDesignerVersion { get { return "This designer does not match the workflow server's version {0}."; } }
		public static string DWBPW_ERR_MSG_WorkflowServerIsNotAvailable { get { return "The workflow server is not available."; } }
		public static string DWBPW_ERR_MSG_DocumentMetadataAssignmentFailure { get { return "The value could not be assigned to the document's metadata."; } }
		/// <summary>{0}: activity, {1}: item, {2}: decision.</summary>
		public static string DWBPW_ERR_MSG_EmptyAssignmentDestinationAssignData { get { return "Activity '{0}': the assignment destination of '{1}' in decision '{2}' is empty."; } }
		/// <summary>{0}: activity, {1}: item, {2}: decision.</summary>
		public static string DWBPW_ERR_MSG_EmptyAssignmentSourceAssignData { get { return "Activity '{0}': the assignment source of '{1}' in decision '{2}' is empty."; } }
		/// <summary>{0}: activity, {1}: item, {2}: decision.</summary>
		public static string DWBPW_ERR_MSG_emptyPrefill { get { return "Activity '{0}': the prefill of '{1}' in decision '{2}' is empty."; } }
		public static string Confirmation { get { return "Confirmation"; } }
		public static string DWBPW_ActivityName_AssignData { get { return "Assign data"; } }
		public static string DWBPW_ActivityName_AssignTo { get { return "Assign to"; } }
		public static string DWBPW_ActivityName_Assignment { get { return "Assignment"; } }
		public static string DWBPW_ActivityName_Email { get { return "E-mail"; } }
		public static string DWBPW_ActivityName_ExportToXML { get { return "Export to XML"; } }
		public static string DWBPW_ActivityName_ExternalCode { get { return "External code"; } }
		public static string DWBPW_ActivityName_IfElse { get { return "If/Else"; } }
		public static string DWBPW_ActivityName_ParallelTask { get { return "Parallel task"; } }
		public static string DWBPW_ActivityName_Task { get { return "Task"; } }
		public static string DWBPW_Attention { get { return "Attention"; } }
		public static string DWBPW_Confirmation { get { return "Confirmation"; } }
		public static string DWBPW_DEBUG_CONST_DebugPassword { get { return "Debug password"; } }
		public static string DWBPW_DEBUG_CONST_DebugUser { get { return "Debug user"; } }
		public static string DWBPW_DEBUG_CONST_TestDebugType { get { return "Test debug type"; } }
		public static string DWBPW_DEBUG_CONST_TestDocument { get { return "Test document"; } }
		public static string DWBPW_Days { get { return "Days"; } }
		public static string DWBPW_ENUM_AssignmentDestinationType_ExtData { get { return "External data"; } }
		public static string DWBPW_ENUM_AssignmentDestinationType_GlobalVariable { get { return "Global variable"; } }
		public static string DWBPW_ENUM_AssignmentFillingType_ArithmeticExpression { get { return "Arithmetic expression"; } }
		public static string DWBPW_ENUM_AssignmentFillingType_DocumentIndexEntry { get { return "Document index entry"; } }
		public static string DWBPW_ENUM_AssignmentFillingType_FixedEntry { get { return "Fixed entry"; } }
		public static string DWBPW_ENUM_AssignmentFillingType_FormField { get { return "Form field"; } }
		public static string DWBPW_ENUM_AssignmentFillingType_SystemVariable { get { return "System variable"; } }
		public static string DWBPW_ENUM_COLORS_Black { get { return "Black"; } }
		public static string DWBPW_ENUM_COLORS_Blue { get { return "Blue"; } }
		public static string DWBPW_ENUM_COLORS_Green { get { return "Green"; } }
		public static string DWBPW_ENUM_COLORS_Red { get { return "Red"; } }
		public static string DWBPW_ENUM_DataType_Date { get { return "Date"; } }
		public static string DWBPW_ENUM_DataType_Numeric { get { return "Numeric"; } }
		public static string DWBPW_ENUM_DataType_Role { get { return "Role"; } }
		public static string DWBPW_ENUM_DataType_Rule { get { return "Rule"; } }
		public static string DWBPW_ENUM_DataType_Text { get { return "Text"; } }
		public static string DWBPW_ENUM_DataType_UserOfGroup { get { return "User of group"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_BeginsWith { get { return "Begins with"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_Contains { get { return "Contains"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_EndsWith { get { return "Ends with"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_Equals { get { return "Equals"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_GreaterThan { get { return "Greater than"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_GreaterThanOrEqualsTo { get { return "Greater than or equal to"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_HasChanged { get { return "Has changed"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_IsEmpty { get { return "Is empty"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_IsNotEmpty { get { return "Is not empty"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_LessThan { get { return "Less than"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_LessThanOrEqualTo { get { return "Less than or equal to"; } }
		public static string DWBPW_ENUM_OPERATIONTYPE_NotEquals { get { return "Not equals"; } }
		/// <summary>{0}: the form field.</summary>
		public static string DWBPW_ERR_MSG_CannotDeleteFormField { get { return "The form field '{0}' is used and cannot be deleted."; } }
		public static string DWBPW_ERR_MSG_CannotSaveInReadOnly { get { return "The workflow is read-only and cannot be saved."; } }
		public static string DWBPW_ERR_MSG_IncorrectFieldsFormat { get { return "Some fields have an incorrect format. Continue anyway?"; } }
		/// <summary>{0}: user, {1}: organization.</summary>
		public static string DWBPW_ERR_MSG_LoginFail { get { return "The user '{0}' could not log in to organization '{1}': wrong user name or password."; } }
		public static string DWBPW_ERR_MSG_LoginFailAS { get { return "The login failed: the authentication server is not available."; } }
		public static string DWBPW_ERR_MSG_MissingColumnDefinition { get { return "A column definition is missing."; } }
		public static string DWBPW_ERR_MSG_MissingDesignerService { get { return "The workflow design service is not available."; } }
		public static string DWBPW_ERR_MSG_NameEmpty { get { return "The name must not be empty."; } }
		/// <summary>{0}: what was changed.</summary>
		public static string DWBPW_ERR_MSG_NameHasDependencies { get { return "The name is used elsewhere in the workflow; the {0} cannot be changed."; } }
		public static string DWBPW_ERR_MSG_NameNotUnique { get { return "The name is already used."; } }
		public static string DWBPW_ERR_MSG_NoDesignRights { get { return "You have no rights to design workflows."; } }
		public static string DWBPW_ERR_MSG_SymbolNotAllowed { get { return "The name contains a symbol that is not allowed."; } }
		public static string DWBPW_ERR_MSG_TimeoutTimeError { get { return "The timeout time is not valid."; } }
		public static string DWBPW_ERR_MSG_UnitsChangeError { get { return "Changing the unit changes the time. Continue?"; } }
		public static string DWBPW_ERR_MSG_WorkflowCannotBeDeleted { get { return "The workflow cannot be deleted."; } }
		public static string DWBPW_ERR_MSG_WrongURLFormat { get { return "The URL of the settings service is not valid."; } }
		public static string DWBPW_ERR_ValidationErrors { get { return "Validation errors"; } }
		public static string DWBPW_Elapsed { get { return "Elapsed"; } }
		public static string DWBPW_EnterCredentials { get { return "Enter the credentials"; } }
		public static string DWBPW_ExSettingServerURL { get { return "The settings service did not answer. Check its URL."; } }
		public static string DWBPW_FormField { get { return "Form field"; } }
		public static string DWBPW_Hours { get { return "Hours"; } }
		public static string DWBPW_LBL_CopyAndCreateNewVersion { get { return "Copy and create new version"; } }
		public static string DWBPW_LBL_EnterInitialValues { get { return "Enter initial values"; } }
		public static string DWBPW_LBL_FileCabinetCaps { get { return "FILE CABINET"; } }
		public static string DWBPW_LBL_PixelAbbreviation { get { return "px"; } }
		public static string DWBPW_LBL_RalviVikAuthentication { get { return "RalviVik authentication"; } }
		public static string DWBPW_LBL_RalvivikActivities { get { return "RalviVik activities"; } }
		public static string DWBPW_LBL_TAG_Where { get { return "WHERE"; } }
		public static string DWBPW_LBL_VariableUserName { get { return "User name variable"; } }
		public static string DWBPW_LBL_WindowsAuthentication { get { return "Windows authentication"; } }
		public static string DWBPW_MSG_ConfirmDisableExpirationExit { get { return "Disabling the expiration removes its exit from the workflow. Continue?"; } }
		public static string DWBPW_MSG_ConfirmSaveChanges { get { return "Do you want to save the changes?"; } }
		public static string DWBPW_MSG_ConfirmWFVersionOverwrite { get { return "This overwrites the workflow version. Continue?"; } }
		public static string DWBPW_MSG_EmailCannotBeEmpty { get { return "The e-mail address must not be empty."; } }
		public static string DWBPW_MSG_EscalationReminderVariable { get { return "The reminder uses a variable that has no value yet."; } }
		public static string DWBPW_MSG_LoginTokenExpired { get { return "Your session has expired. Please log in again."; } }
		public static string DWBPW_MSG_LoginTokenExpiredTitle { get { return "Session expired"; } }
		/// <summary>{0}: the field.</summary>
		public static string DWBPW_MSG_MadatoryField { get { return "The field '{0}' is mandatory."; } }
		public static string DWBPW_MSG_NoControllersWithEmail { get { return "None of the controllers has an e-mail address."; } }
		public static string DWBPW_MSG_NoUserCredentialsForAutomaticActivities { get { return "No user credentials are set for the automatic activities."; } }
		/// <summary>{0}: the organization.</summary>
		public static string DWBPW_MSG_OrganisationHasNoFileCabinets { get { return "The organization '{0}' has no file cabinets."; } }
		public static string DWBPW_MSG_RemoveNextAssignedUser { get { return "Remove the next assigned user?"; } }
		public static string DWBPW_MSG_SelectWFDefinition { get { return "Select a workflow definition."; } }
		public static string DWBPW_MSG_WFIsReadOnly { get { return "The workflow is read-only."; } }
		public static string DWBPW_MSG_WrongEmailFormat { get { return "The e-mail address has a wrong format."; } }
		public static string DWBPW_MSG_WrongUserCredentialsForAutomaticActivities { get { return "The user credentials for the automatic activities are wrong."; } }
		public static string DWBPW_Minutes { get { return "Minutes"; } }
		public static string DWBPW_No { get { return "No"; } }
		public static string DWBPW_SYS_All { get { return "All"; } }
		public static string DWBPW_SYS_Any { get { return "Any"; } }
		public static string DWBPW_SYS_CurrentUser { get { return "Current user"; } }
		public static string DWBPW_SYS_DueDate { get { return "Due date"; } }
		public static string DWBPW_SYS_ModifDocuments { get { return "Modified documents"; } }
		public static string DWBPW_SYS_NewDocuments { get { return "New documents"; } }
		public static string DWBPW_SYS_NewOrModifDocuments { get { return "New or modified documents"; } }
		public static string DWBPW_SYS_NewOutput { get { return "New output"; } }
		public static string DWBPW_SYS_ReminderDate { get { return "Reminder date"; } }
		public static string DWBPW_SYS_Roles { get { return "Roles"; } }
		public static string DWBPW_SYS_SubstitutionRule { get { return "Substitution rule"; } }
		public static string DWBPW_SYS_WorkflowActivity { get { return "Workflow activity"; } }
		public static string DWBPW_SYS_WorkflowInstanceId { get { return "Workflow instance ID"; } }
		public static string DWBPW_Task { get { return "Task"; } }
		public static string DWBPW_TaskList_Confirm { get { return "Confirm"; } }
		public static string DWBPW_TaskList_HelpText { get { return "Help"; } }
		public static string DWBPW_Warning { get { return "Warning"; } }
		public static string DWBPW_Working { get { return "Working..."; } }
		public static string DWBPW_Yes { get { return "Yes"; } }
		public static string NoHelpText { get { return "No help is available for this topic."; } }
		/// <summary>Looks a string up by its key (Global asks for DWBPW_ENUM_COLORS_{colour}); null for a key not here.</summary>
		public static System.Resources.ResourceManager ResourceManager { get { return KeyLookup.Instance; } }

		private sealed class KeyLookup : System.Resources.ResourceManager
		{
			public static readonly KeyLookup Instance = new KeyLookup();

			public override string GetString(string name, System.Globalization.CultureInfo culture)
			{
				var property = typeof(WfDesignerLanguages).GetProperty(name, typeof(string));
				return property == null ? null : (string)property.GetValue(null, null);
			}
		}
	}
}
