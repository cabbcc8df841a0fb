/*
 * Lets XAML fill a ToolboxControl through an attached property: whenever that property's value
 * changes, the toolbox's categories are replaced by one fixed category of the designer's activity
 * templates.
 */
using System.Activities.Presentation.Toolbox;
using System.Collections.Generic;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Various
{
    public class ToolboxManager : DependencyObject
    {
        /// <summary>
        /// The change callback runs only when the new value differs from the old one, so assigning
        /// the same object again does not rebuild the toolbox.
        /// </summary>
        public static readonly DependencyProperty CategoriesSourceProperty =
            DependencyProperty.RegisterAttached("CategoriesSource", typeof(IEnumerable<ToolboxCategory>),
                                                typeof(ToolboxManager),
                                                new PropertyMetadata(null, OnCategoriesSourceChanged));

        public static void SetCategoriesSource(UIElement element, IEnumerable<ToolboxCategory> value)
        {
            element.SetValue(CategoriesSourceProperty, value);
        }

        public static IEnumerable<ToolboxCategory> GetCategoriesSource(UIElement element)
        {
            return (IEnumerable<ToolboxCategory>)element.GetValue(CategoriesSourceProperty);
        }

        private static void OnCategoriesSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property can be set on any UIElement, but only a ToolboxControl is filled; other
            // elements are left unchanged.
            var toolbox = d as ToolboxControl;

            if (toolbox != null)
            {
                // Clearing first stops repeated changes from stacking duplicate categories.
                toolbox.Categories.Clear();
                // The assigned value is not read; the category always holds these seven templates,
                // with a localized title and the display names from Globals.
                var activities = new ToolboxCategory(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_LBL_RalvivikActivities)
                    {
                        new ToolboxItemWrapper(typeof(AssignToActivityTemplate), RalviVik.Activities.Globals.AssignToName),
                        new ToolboxItemWrapper(typeof(GeneralTaskActivityTemplate), RalviVik.Activities.Globals.TaskName),
                        new ToolboxItemWrapper(typeof(ParallelTaskActivityTemplate), RalviVik.Activities.Globals.ParallelTaskName),
                        new ToolboxItemWrapper(typeof(AssignDataActivityTemplate), RalviVik.Activities.Globals.AssignDataName),
                        new ToolboxItemWrapper(typeof(ConditionActivityTemplate), RalviVik.Activities.Globals.IfElseName),
                        new ToolboxItemWrapper(typeof(EmailActivityTemplate), RalviVik.Activities.Globals.EmailName),
                        new ToolboxItemWrapper(typeof(ExtCodeFactoryTemplate), RalviVik.Activities.Globals.ExternalCodeName)
                    };

                toolbox.Categories.Add(activities);
            }
        }
    }
}
