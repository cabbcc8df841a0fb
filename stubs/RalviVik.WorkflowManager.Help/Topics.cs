// Stand-in for the workflow designer's help topics (RalviVik.WorkflowManager.Help), which can't be had:
// one HelpItem per topic the designer opens, named after its page.
using RalviVik.Help;

namespace RalviVik.WorkflowManager.Help
{
	public static class Topics
	{
		public static readonly HelpItem WFDes_Email_activity_Body = new HelpItem("WFDes_Email_activity_Body");
		public static readonly HelpItem WFDes_Email_activity_Recipients = new HelpItem("WFDes_Email_activity_Recipients");
		public static readonly HelpItem WFDes_Email_activity_Subject = new HelpItem("WFDes_Email_activity_Subject");
		public static readonly HelpItem WFDesigner_Assign_data_activity = new HelpItem("WFDesigner_Assign_data_activity");
		public static readonly HelpItem WFDesigner_Assign_to = new HelpItem("WFDesigner_Assign_to");
		public static readonly HelpItem WFDesigner_CallWebService_activity = new HelpItem("WFDesigner_CallWebService_activity");
		public static readonly HelpItem WFDesigner_Subst_rules_lists = new HelpItem("WFDesigner_Subst_rules_lists");
		public static readonly HelpItem WFDesigner_WF_tasks_structure = new HelpItem("WFDesigner_WF_tasks_structure");
		public static readonly HelpItem WFDesigner_create_new_workflow = new HelpItem("WFDesigner_create_new_workflow");
		public static readonly HelpItem WFDesigner_overview_permissions = new HelpItem("WFDesigner_overview_permissions");
		public static readonly HelpItem WFDesigner_parallel_task = new HelpItem("WFDesigner_parallel_task");
		public static readonly HelpItem WFDesigner_start_site_overview = new HelpItem("WFDesigner_start_site_overview");
		public static readonly HelpItem WFDesigner_task = new HelpItem("WFDesigner_task");
	}
}
