/*
 * Defines a destination page, derived from BaseDestinationPage, that lets the user pick one
 * workflow global variable from a combo box filled with the list passed to the constructor.
 */
namespace RalviVik.BusinessProcessWorkflow.Designer {
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Documents;
    
    
    /// <summary>
    /// DestWFGlobalVar
    /// </summary>
    public partial class DestWFGlobalVar : RalviVik.BusinessProcessWorkflow.Designer.BaseDestinationPage {

        public DestWFGlobalVar(System.Collections.Generic.List<RalviVik.BPW.Infrastructure.DWVariable> variables) {
            InitializeComponent();
            // This is filled after InitializeComponent, since cbGlobalVariables only exists once
            // the XAML has been loaded.
            cbGlobalVariables.ItemsSource = variables;
        }
    }
}
