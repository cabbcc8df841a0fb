/*
 * Message payload naming the workflow definition to delete.
 */
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Messages
{
    public class DeleteWorkflowMessage
    {
        public WorkflowDefinition Workflow { get; set; }
    }
}
