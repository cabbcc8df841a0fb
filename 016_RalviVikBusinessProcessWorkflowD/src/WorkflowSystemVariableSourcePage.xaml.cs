/*
 * Provides a designer page, derived from BasePrefillSourcePage, whose ListValues dependency
 * property holds DWVariable entries for the cbSystemVariables combo box. TargetField carries the
 * DWFormField being configured, and clearing the prefill value resets the combo box selection.
 */
using RalviVik.BPW.Infrastructure;
using System.Collections.Generic;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public partial class WorkflowSystemVariableSourcePage : BasePrefillSourcePage
    {
        /// <summary>
        /// Plain backing field rather than a dependency property, so setting TargetField raises no
        /// WPF property-change notification for bindings.
        /// </summary>
        private DWFormField _targetField;

        public static readonly DependencyProperty ListValuesProperty = DependencyProperty.Register(
            "ListValues",
            typeof(List<DWVariable>),
            typeof(WorkflowSystemVariableSourcePage), new UIPropertyMetadata());


        /// <summary>
        /// Liste an Values
        /// </summary>
        public List<DWVariable> ListValues
        {
            get { return (List<DWVariable>)GetValue(ListValuesProperty); }
            set { SetValue(ListValuesProperty, value); }
        }

        /// <summary>
        /// Das Feld, welches gerade konfiguriert wird
        /// </summary>
        public DWFormField TargetField
        {
            get { return _targetField; }
            set { _targetField = value; }
        }

        public WorkflowSystemVariableSourcePage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent runs first and
        /// ListValues is assigned only after the controls exist.
        /// </summary>
        public WorkflowSystemVariableSourcePage(List<DWVariable> list)
            : this()
        {
            ListValues = list;
        }
        protected override void ClearPrefillValue()
        {
            // Assigning the default of DWVariable removes the current system variable selection.
            cbSystemVariables.SelectedItem = default(DWVariable);
        }
    }
}
