// Stand-in for RalviVik.Settings.Servers.BusinessProcessWorkflow.BusinessProcessWorkflowSettings of the
// maker's settings library: the workflow server's configuration as the central server keeps it.
namespace RalviVik.Settings.Servers.BusinessProcessWorkflow
{
	public class BusinessProcessWorkflowSettings
	{
		/// <summary>Address at which the workflow server's web services are reached.</summary>
		public string WebAddress { get; set; }
	}
}
