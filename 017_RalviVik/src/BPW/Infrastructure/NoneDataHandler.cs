/*
 * Empty handler for when no data source or target is configured, and the fallback of
 * CreateDataHandler: GetData always returns null, SetData ignores its value, and
 * GetValidationError never reports an error.
 */
using System.Activities;
using System.Xml.Serialization;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class NoneDataHandler : DataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_None; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.None; }
        }
        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            return null;
        }
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            //no operation;
        }
        public override System.Activities.Validation.ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            // With nothing configurable there is nothing to validate.
            ValidationError result = null;
            return result;
        }
    }
}
