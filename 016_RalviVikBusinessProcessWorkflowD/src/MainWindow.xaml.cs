namespace RalviVik.BusinessProcessWorkflow.Designer
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// DatatemplateSelector to provide different workflow tabs for different TabItemViewModel
    /// </summary>
    public class TabTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Workflow tab template
        /// </summary>
        public DataTemplate WorkflowTabTemplate { get; set; }

        /// <summary>
        /// Workflow tab template for editing workflows
        /// </summary>
        public DataTemplate EditWorkflowTabTemplate { get; set; }

        /// <summary>
        /// Overview tab template
        /// </summary>
        public DataTemplate OverviewTabTemplate { get; set; }
        
        /// <summary>
        /// Selects the template.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns></returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The "is" checks also match subclasses and the first match wins, so a subclass of
            // OverviewViewModel always gets the overview layout.
            if (item is OverviewViewModel)
            {
                return this.OverviewTabTemplate;
            }
            else if (item is WorkflowEditViewModel)
            {
                return this.EditWorkflowTabTemplate;
            }
            else
            {
                // Every other item, including null, falls through to the plain workflow layout; if
                // this template is unset, null is returned.
                return this.WorkflowTabTemplate;
            }
        }

    }
}
