/*
 * Creates an export-to-XML activity when its template is dropped in the workflow designer. A model
 * item for the activity is built in the target's editing context and shown in a wizard owned by
 * the application's first window. The activity is returned only when the wizard closes with true;
 * any other outcome returns null. The target must be a WorkflowViewElement whose context holds a
 * ContextWorkflowVM.
 */
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using RalviVik.Activities;
using RalviVik.Activities.Designers;
using RalviVik.Activities.Common;
using RalviVik.BusinessProcessWorkflow.Designer;
using RalviVikBusinessProcessServer;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class ExportToXmlFactoryTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            var wfViewElement = target as WorkflowViewElement;
            var wfVM = wfViewElement.Context.Items.GetValue<ContextWorkflowVM>();

            var modelItem = ModelFactory.CreateItem(wfViewElement.Context, typeof(ExportToXmlActivity));
            var exportToXmlWizard = new ExportToXmlWizard(wfVM.ViewModel) { Owner = System.Windows.Application.Current.Windows[0], DataContext = modelItem };

            if(exportToXmlWizard.ShowDialog() == true)
            {
                return modelItem.GetCurrentValue() as Activity;
            }
            else
            {
                return null;
            }
        }
    }
}
