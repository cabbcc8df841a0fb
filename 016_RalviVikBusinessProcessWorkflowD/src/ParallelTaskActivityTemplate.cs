using System.Activities;
using System.Windows;

using RalviVik.Activities;
using System.Activities.Presentation;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Creates a ParallelTaskActivity for the workflow designer by passing the drop target to
    /// TemplateFactory with ParallelGeneralTaskWizzard, returning its result.
    /// </summary>
    public sealed class ParallelTaskActivityTemplate : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return TemplateFactory<ParallelTaskActivity, ParallelGeneralTaskWizzard>.CreateNewActivity(target);
        }
    }
}
