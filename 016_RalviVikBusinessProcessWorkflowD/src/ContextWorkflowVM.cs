using System;
using System.Activities.Presentation;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// ViewModel to hold a WorkFlowVM for the WorkflowDesigner.Context property
    /// </summary>
    public class ContextWorkflowVM : ContextItem
    {

        /// <summary>
        /// Gets the wrapped view model
        /// </summary>
        public WorkflowVM ViewModel { get; private set; }

        /// <summary>
        /// Gets the Type of this item.
        /// This used by the WorkflowDesigner to map the ViewModel to the correct view
        /// </summary>
        public override Type ItemType
        {
            // The designer context keys items by this type, so a second instance stored in the
            // same context replaces the earlier one rather than adding to it.
            get { return typeof(ContextWorkflowVM); }
        }

        #region ctors
        /// <summary>
        /// Creates a new ContextWorkflowVM
        /// </summary>
        public ContextWorkflowVM()
        {
        }

        /// <summary>
        /// Creates a new ContextWorkflowVM
        /// </summary>
        /// <param name="vm">The WorkflowVM view model</param>
        public ContextWorkflowVM(WorkflowVM vm)
        {
            // May be null when created through the parameterless constructor; consumers must check
            // before use.
            this.ViewModel = vm;
        }
        #endregion

    }

}
