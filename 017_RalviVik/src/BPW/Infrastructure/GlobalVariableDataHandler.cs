/*
 * Adds only a display name and handler type to ContextPropertyDataHandler, so this variable is
 * read and written as the data-context property named by PropertyName.
 */
using System.Activities;
using System.Xml.Serialization;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class GlobalVariableDataHandler : ContextPropertyDataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_GlobalVariable; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.GlobalVariable; }
        }
    }
}
