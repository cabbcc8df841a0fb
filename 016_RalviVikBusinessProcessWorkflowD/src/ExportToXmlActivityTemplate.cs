/*
 * Builds an ExportToXmlActivity by creating a model item in the drop target's editing context and
 * editing it in a modal ExportToXmlWizard. The new activity is returned only when the wizard is
 * confirmed; otherwise null is returned.
 */
using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public sealed class ExportToXmlActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            // The target must be a WorkflowViewElement whose context holds a ContextWorkflowVM,
            // because neither value is checked for null before use.
            WorkflowViewElement viewElement = target as WorkflowViewElement;
            ContextWorkflowVM activityVM = viewElement.Context.Items.GetValue<ContextWorkflowVM>();
            ModelItem newItem = ModelFactory.CreateItem(viewElement.Context, typeof(ExportToXmlActivity));

            var wizz = new ExportToXmlWizard(activityVM.ViewModel)
            {
                Owner = Application.Current.Windows[0],
                DataContext = newItem,
                ShowInTaskbar = false
            };

            bool? res = wizz.ShowDialog();

            // ShowDialog gives false or null when the window is closed without confirming, and
            // only true yields the activity.
            if (res.HasValue && res.Value)
            {
                return ((newItem.GetCurrentValue() as Activity));
            }

            return null;
        }
    }
}
