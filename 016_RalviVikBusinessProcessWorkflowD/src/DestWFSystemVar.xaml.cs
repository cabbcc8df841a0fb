/*
 * A destination page listing workflow system variables, whose only handler looks up the enclosing
 * AssignmentPage with Global.GetParent when the selection changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for DestWFSystemVar.xaml
    /// </summary>
    public partial class DestWFSystemVar : BaseDestinationPage
    {
        public DestWFSystemVar()
        {
            InitializeComponent();
        }

        private void cbSystemVariables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AssignmentPage ap = Global.GetParent<AssignmentPage>(cbSystemVariables);
        }
    }
}
