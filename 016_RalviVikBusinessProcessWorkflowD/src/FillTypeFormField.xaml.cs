using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Fill page: the value comes from a form field of the step (the fields that fit the destination).
    /// </summary>
    public partial class FillTypeFormField : BaseFillType
    {
        public FillTypeFormField(List<DWVariable> variables)
        {
            InitializeComponent();
            cbFormFields.ItemsSource = variables;
        }

        protected override void Validate()
        {
        }

        protected override void ClearValidationRules()
        {
        }
    }
}
