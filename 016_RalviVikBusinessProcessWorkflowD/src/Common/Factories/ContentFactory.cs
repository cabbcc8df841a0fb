/*
 * Creates the user control shown for one section of an activity's settings, given the section
 * kind, the designer model item and the parent workflow view model.
 */
using System.Activities.Presentation.Model;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Enums;
using RalviVik.BusinessProcessWorkflow.Designer.Forms.AssignToActivity;
using RalviVik.BusinessProcessWorkflow.Designer.ViewModels.Email;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Factories
{
    public class ContentFactory
    {
        public static UserControl CreateContent(ActivityContentType contentType, ModelItem modelItem, WorkflowVM parentViewModel)
        {
            switch (contentType)
            {
                // All five listed kinds produce the same AssignToContent control, each with a new
                // view model; any other value returns null, so callers must handle a missing
                // control.
                case ActivityContentType.General:
                case ActivityContentType.Notification:
                case ActivityContentType.Decisions:
                case ActivityContentType.Escalations:
                case ActivityContentType.AssingTo:
                    return new AssignToContent { DataContext = new AssignToContentViewModel(modelItem, parentViewModel) };

                default:
                    return null;
            }
        }
    }
}
