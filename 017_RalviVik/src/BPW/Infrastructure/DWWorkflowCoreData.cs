/*
 * Carries serializable core data about a document in a workflow: the document and its version, its
 * file cabinet and organization, the workflow's name, ID and version, and the instance's start
 * date.
 */
using System;
namespace RalviVik.BPW.Infrastructure
{
	[Serializable]
	public class DWWorkflowCoreData
	{
		public long DocumentId { get; set; }
		public string DWDocUserVersion { get; set; }
		public long DWDocumentVersionId { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
		public string FileCabinetName { get; set; }
		public Guid FileCabinetID { get; set; }
		public Guid OrganizationID { get; set; }
		public string WorkflowName { get; set; }
		public Guid WorkflowId { get; set; }
		public int WorkflowVersion { get; set; }
		public DateTime InstanceStartDate { get; set; }
		public DWUser ModificationUser { get; set; }
		public bool IsDBRecord { get; set; }
		public string SysVersion { get; set; }
	}
}
