/*
 * Creates an EmailActivity for the workflow designer by passing the drop target to TemplateFactory
 * with EmailActivityDialog, returning its result.
 */
using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public sealed class EmailActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<EmailActivity, EmailActivityDialog>.CreateNewActivity(target);
        }
    }
}
