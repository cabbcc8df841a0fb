/*
 * Reads a form field from the workflow data context through the inherited
 * ContextPropertyDataHandler.GetData, but overrides SetData so that writes through this handler
 * leave the context unchanged.
 */
using System.Xml.Serialization;
using System.Activities;

namespace RalviVik.BPW.Infrastructure
{
    public class FormFieldDataHandler : ContextPropertyDataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_FormField; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.FormField; }
        }

        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            //no operation. Form fields must be saved on form complete;
        }
    }
}
