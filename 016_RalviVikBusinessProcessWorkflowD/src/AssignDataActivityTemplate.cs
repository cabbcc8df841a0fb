/*
 * Creates an AssignDataActivity for the workflow designer by passing the drop target to
 * TemplateFactory along with AssignDataActivityDialog, and returns whatever that factory produces.
 */
using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public sealed class AssignDataActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<AssignDataActivity, AssignDataActivityDialog>.CreateNewActivity(target);
        }
    }
}
