/*
 * Prefill source that takes its value from a workflow global variable, kept both as a name and as
 * a DWVariable. The two properties are set separately, and nothing here keeps them in step.
 */
using System;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.WAFServices.DataContracts.BpwDesignService;


namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class WorkflowGlobalVariableSource : PreFillSource
    {
        public override string Name
        {
            get
            {
                return WfDesignerLanguages.DWBPW_ENUM_PrefillType_GlobalVariable;
            }
        }
        private string _variableName;
        public string VariableName
        {
            get { return _variableName; }
            set { _variableName = value; }
        }

        private DWVariable _globalVariable;
        public DWVariable GlobalVariable
        {
            get { return _globalVariable; }
            set { _globalVariable = value; }
        }
    }
}
