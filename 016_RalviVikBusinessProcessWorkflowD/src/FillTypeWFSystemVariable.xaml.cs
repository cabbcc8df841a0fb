using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Fill page: the value comes from a workflow system variable.
    /// </summary>
    public partial class FillTypeWFSystemVariable : BaseFillType
    {
        public FillTypeWFSystemVariable(List<DWVariable> variables)
        {
            InitializeComponent();
            cbSystemVariables.ItemsSource = variables;
        }

        protected override void Validate()
        {
        }

        protected override void ClearValidationRules()
        {
        }
    }
}
