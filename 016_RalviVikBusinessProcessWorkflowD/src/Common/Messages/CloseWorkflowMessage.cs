namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Messages
{
    /// <summary>
    /// A message to ask for closing a workflow tab
    /// </summary>
    public class CloseWorkflowMessage
    {
        /// <summary>
        /// Gets or sets the name of the workflow.
        /// </summary>
        /// <value>
        /// The name of the workflow.
        /// </value>
        public string WorkflowName { get; set; }
    }
}
