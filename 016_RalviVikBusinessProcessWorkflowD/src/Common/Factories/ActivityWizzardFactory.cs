/*
 * Builds the wizard dialog for an activity type, creating its view model from the designer's model
 * item and the parent workflow view model; only UsersActivity gets a dialog, any other type yields
 * null.
 */
using System;
using System.Activities.Presentation.Model;
using RalviVik.Activities;
using RalviVik.BusinessProcessWorkflow.Designer.Forms.AssignToActivity;
using RalviVik.BusinessProcessWorkflow.Designer.Common.ViewModels;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Factories
{
    public class ActivityWizzardFactory
    {
        public static DWDesignerDialog CreateActivityWizzard(Type activityType, ModelItem modelItem, WorkflowVM parentViewModel)
        {
            if (activityType == typeof(UsersActivity))
            {
                var vm = new AssignToWizzardViewModel(modelItem, parentViewModel);
                return new AssignToWizzard(vm);
            }

            return null;
        }
    }
}
