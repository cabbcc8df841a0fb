/*
 * An empty UserControl base type whose only member is a parameterless constructor.
 */
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class BaseDestinationPage : UserControl
    {
        #region Constructor

        public BaseDestinationPage()
        {
            
        }

        #endregion
    }
}
