/*
 * Creates a ConditionTaskActivity for the workflow designer by passing the drop target to
 * TemplateFactory along with ConditionDialog, and returns that factory's result unchanged.
 */
using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public sealed class ConditionActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<ConditionTaskActivity, ConditionDialog>.CreateNewActivity(target);
        }
    }
}
