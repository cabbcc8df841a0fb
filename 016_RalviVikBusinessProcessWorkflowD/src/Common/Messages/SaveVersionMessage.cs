using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Messages
{
    /// <summary>
    /// Represents a message that pops up or creates a save version pop up
    /// </summary>
    public class SaveVersionMessage
    {
        /// <summary>
        /// Gets or sets the workflow version.
        /// </summary>
        public WorkflowVersion Version { get; set; }

        /// <summary>
        /// Gets or sets the name of the workflow.
        /// </summary>
        /// <value>
        /// The name of the workflow.
        /// </value>
        public string WorkflowName { get; set; }
    }
}
