/*
 * Defines a destination page, derived from BaseDestinationPage, that lets the user pick one
 * document metadata variable from a combo box filled with the list passed to the constructor.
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
    /// DestDocMetadata
    /// </summary>
    public partial class DestDocMetadata : RalviVik.BusinessProcessWorkflow.Designer.BaseDestinationPage {
        
        public DestDocMetadata(System.Collections.Generic.List<RalviVik.BPW.Infrastructure.DWVariable> variables) {
            InitializeComponent();
            // The caller's list becomes the items source as is, and List<T> sends no change
            // notifications.
            cbDocumentMetadata.ItemsSource = variables;
        }
    }
}
