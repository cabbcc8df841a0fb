using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Creates a step dropped from the toolbox: opens the step's dialog on a new activity and
    /// returns it after OK; Cancel returns null, so nothing is added.
    /// </summary>
    public static class TemplateFactory<TActivity, TWizard>
        where TActivity : Activity, new()
        where TWizard : DWDesignerDialog
    {
        public static Activity CreateNewActivity(DependencyObject target)
        {
            var wfViewElement = target as WorkflowViewElement;
            var wfVM = wfViewElement.Context.Items.GetValue<ContextWorkflowVM>();

            var modelItem = ModelFactory.CreateItem(wfViewElement.Context, new TActivity());
            var wizard = (TWizard)Activator.CreateInstance(typeof(TWizard), wfVM.ViewModel);
            wizard.Owner = Application.Current.MainWindow;
            wizard.DataContext = modelItem;
            wizard.ShowInTaskbar = false;

            return wizard.ShowDialog() == true ? modelItem.GetCurrentValue() as Activity : null;
        }
    }

    /// <summary>
    /// Toolbox entry of the web-service step: opens the external code editor on the new step.
    /// </summary>
    public sealed class ExtCodeFactoryTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<RalviVik.Activities.ExtCodeActivity, ExternalCodeEditor>.CreateNewActivity(target);
        }
    }
}
