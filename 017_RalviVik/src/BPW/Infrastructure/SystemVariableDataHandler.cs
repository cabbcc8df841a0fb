/*
 * Only sets the display name and handler type; reads, normalized writes and the WF_CURRENT_DATE
 * case all come from ContextPropertyDataHandler.
 */
using System.Xml.Serialization;
using System.Activities;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class SystemVariableDataHandler : ContextPropertyDataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_SystemVariable; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.SystemVariable; }
        }
    }
}
