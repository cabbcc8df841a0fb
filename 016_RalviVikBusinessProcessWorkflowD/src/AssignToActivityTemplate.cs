/*
 * Creates a UsersActivity for the workflow designer by passing the drop target to TemplateFactory
 * along with UsersAssigmentWizzard, and returns that factory's result unchanged.
 */
using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public sealed class AssignToActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<UsersActivity, UsersAssigmentWizzard>.CreateNewActivity(target);
        }
    }
}
