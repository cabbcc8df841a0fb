/*
 * Prefill source that takes its value from a workflow system variable. It stores the variable's
 * name and a DWVariable, which is held in _globalVariable and exposed as GlobalVariable. The name
 * and the object are set separately.
 */
using System;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.WAFServices.DataContracts.BpwDesignService;


namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class WorkflowSystemVariableSource : PreFillSource
    {
        public override string Name
        {
            get
            {
                return WfDesignerLanguages.DWBPW_ENUM_PrefillType_SystemVariable;
            }
        }

        private string _systemVariableName;
        public string SystemVariableName
        {
            get { return _systemVariableName; }
            set { _systemVariableName = value; }
        }

        private DWVariable _globalVariable;
        public DWVariable GlobalVariable
        {
            get { return _globalVariable; }
            set { _globalVariable = value; }
        }  
     
    }
}
