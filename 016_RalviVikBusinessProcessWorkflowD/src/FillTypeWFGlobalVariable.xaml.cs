using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Fill page: the value comes from a workflow global variable.
    /// </summary>
    public partial class FillTypeWFGlobalVariable : BaseFillType
    {
        public FillTypeWFGlobalVariable(List<DWVariable> variables)
        {
            InitializeComponent();
            cbGlobalVariables.ItemsSource = variables;
        }

        protected override void Validate()
        {
        }

        protected override void ClearValidationRules()
        {
        }
    }
}
