using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for NoSourcePage.xaml
    /// </summary>
    public partial class NoSourcePage : UserControl
    {
        /// <summary>
        /// This page has no logic; its content is defined in XAML.
        /// </summary>
        public NoSourcePage()
        {
            InitializeComponent();
        }
    }
}
