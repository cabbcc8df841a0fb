using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Shared base of the assignment page's fill pages (the source of a row's value). Their
    /// DataContext is the row's AssignmentData.
    /// </summary>
    public class BaseFillType : UserControl
    {
        /// <summary>Adds the page's validation rules to its input.</summary>
        protected virtual void Validate()
        {
        }

        /// <summary>Removes the page's validation rules.</summary>
        protected virtual void ClearValidationRules()
        {
        }
    }
}
