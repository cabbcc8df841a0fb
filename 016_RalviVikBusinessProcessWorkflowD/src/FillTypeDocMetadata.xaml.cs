using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Fill page: the value comes from an index entry of the document.
    /// </summary>
    public partial class FillTypeDocMetadata : BaseFillType
    {
        public FillTypeDocMetadata(List<DWVariable> variables)
        {
            InitializeComponent();
            cbDocVariables.ItemsSource = variables;
        }

        protected override void Validate()
        {
        }

        protected override void ClearValidationRules()
        {
        }
    }
}
