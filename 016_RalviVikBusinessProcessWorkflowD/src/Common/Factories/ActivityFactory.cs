/*
 * Returns the view model already held by a wizard window for an activity type; types other than
 * UsersActivity yield null.
 */
using System;
using System.Activities.Presentation.Model;
using System.Windows;
using RalviVik.Activities;
using RalviVik.BusinessProcessWorkflow.Designer.Forms.AssignToActivity;
using RalviVik.BusinessProcessWorkflow.Designer.Common.ViewModels;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Factories
{
    internal class ActivityFactory<TActivity> where TActivity : BaseFlowNode
    {
        public static WizzardViewModelBase GetViewModelByActivityType(Type activityType, Window wizzard)
        {
            if (activityType == typeof(UsersActivity))
            {
                // This is also null when the window's DataContext is some other kind of object.
                return wizzard.DataContext as AssignToWizzardViewModel;
            }

            return null;
        }
    }
}
