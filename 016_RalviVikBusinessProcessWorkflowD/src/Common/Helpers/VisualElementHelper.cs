/*
 * Walks the WPF visual tree to find descendants by type and name, or ancestors by type and,
 * optionally, by name.
 */
using System.Windows;
using System.Windows.Media;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Helpers
{
    public static class VisualElementHelper
    {
        /// <summary>
        /// Depth-first: each child is checked, then its own subtree, before the next sibling, so
        /// the first match in that order wins; null when nothing matches.
        /// </summary>
        public static T FindVisualChildByName<T>(DependencyObject parent, string name) where T : FrameworkElement
        {
            T childControl = null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                childControl = child as T;

                if (childControl != null && childControl.Name == name)
                {
                    break;
                }
                childControl = FindVisualChildByName<T>(child, name);
                if (childControl != null)
                    break;
            }
            return childControl;
        }

        /// <summary>
        /// The search starts at the parent, so the control itself never matches; the result is the
        /// nearest ancestor of type T, or null at the root.
        /// </summary>
        public static DependencyObject FindParentControl<T>(DependencyObject control)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(control);

            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent;
        }

        public static T FindParentByName<T>(UIElement child, string name) where T : UIElement
        {
            var parentObject = default(T);
            if (child != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(child);
                if (parent is T)
                {
                    // A null or empty name accepts any ancestor of type T.
                    if (string.IsNullOrEmpty(name) || (parent as FrameworkElement).Name == name)
                    {
                        return parent as T;
                    }
                }
                // Recursion ends when the next parent is not a UIElement, which returns null.
                parentObject = FindParentByName<T>(parent as UIElement, name);
            }

            return parentObject;
        }
    }
}
