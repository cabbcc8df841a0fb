/*
 * Creates a GeneralTaskActivity for the workflow designer by passing the drop target to
 * TemplateFactory with GeneralTaskWizzard, returning its result.
 */
using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public sealed class GeneralTaskActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<GeneralTaskActivity, GeneralTaskWizzard>.CreateNewActivity(target);
        }
    }
}
