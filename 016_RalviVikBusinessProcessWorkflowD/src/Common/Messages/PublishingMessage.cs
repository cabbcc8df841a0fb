using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Messages
{
    /// <summary>
    /// Message that pops up or creates a publishing popup
    /// </summary>
    public class PublishingMessage
    {
        /// <summary>
        /// Gets or sets the selected workflow.
        /// </summary>
        public WorkflowDefinition Workflow { get; set; }

        /// <summary>
        /// Gets or sets the workflow version.
        /// </summary>
        public WorkflowVersion Version { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we are currently publishing the workflow.
        /// </summary>
        public bool IsPublishing { get; set; }
    }
}
