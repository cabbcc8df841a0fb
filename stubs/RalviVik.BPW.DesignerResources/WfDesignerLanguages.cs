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
	}
}
