/*
 * Provides a designer page, derived from BasePrefillSourcePage, that holds DWVariable entries in
 * the ListValues dependency property and shows them through the cbDocumentFields combo box;
 * clearing the prefill value resets that combo box's selection.
 */
using RalviVik.BPW.Infrastructure;
using System.Collections.Generic;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public partial class WorkflowDocumentSourcePage : BasePrefillSourcePage
    {
        public static readonly DependencyProperty ListValuesProperty = DependencyProperty.Register(
            "ListValues",
            typeof(List<DWVariable>),
            typeof(WorkflowDocumentSourcePage),
            new UIPropertyMetadata());
        

        public List<DWVariable> ListValues
        {
            get { return (List<DWVariable>)GetValue(ListValuesProperty); }
            set { SetValue(ListValuesProperty, value); }
        }

        public WorkflowDocumentSourcePage()
        {
            InitializeComponent();
        }

        public WorkflowDocumentSourcePage(List<DWVariable> list)
        {
            // ListValues is assigned before InitializeComponent, so the list is already in place
            // when the page's controls are built.
            ListValues = list;
            InitializeComponent();
        }

        protected override void ClearPrefillValue()
        {
            // Assigning the default of DWVariable removes the current document field selection.
            cbDocumentFields.SelectedItem = default(DWVariable);
        }
    }
}
