/*
 * Code-behind for a WPF page that offers a list of DWVariable values in the cbGlobalVariables
 * combo box as a prefill source. The list arrives through the ListValues dependency property. The
 * list-taking constructor chains to the default one first, so the XAML is built before ListValues
 * is assigned. ClearPrefillValue resets only the combo's selection.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using System.CodeDom;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for WorkflowGlobalVariableSourcePage.xaml
    /// </summary>
    public partial class WorkflowGlobalVariableSourcePage : BasePrefillSourcePage
    {
        #region Properties

        public static readonly DependencyProperty ListValuesProperty = DependencyProperty.Register("ListValues", typeof(List<DWVariable>), typeof(WorkflowGlobalVariableSourcePage), new UIPropertyMetadata());

        public List<DWVariable> ListValues
        {
            get { return (List<DWVariable>)this.GetValue(ListValuesProperty); }
            set { this.SetValue(ListValuesProperty, value); }
        }

        DWFormField _targetField;
        public DWFormField TargetField
        {
            get
            {
                return _targetField;
            }
            set
            {
                _targetField = value;
            }
        }
        public object AdditionalParameter { get; set; }

        #endregion

        #region Constructors

        public WorkflowGlobalVariableSourcePage()
        {
            InitializeComponent();
        }

        public WorkflowGlobalVariableSourcePage(List<DWVariable> list)
            : this()
        {
            ListValues = list;
        }

        #endregion

        protected override void ClearPrefillValue()
        {
            // Overrides the base reset by setting the selection to DWVariable's default value,
            // leaving ListValues untouched.
            this.cbGlobalVariables.SelectedItem = default(DWVariable);
        }
    }
}
