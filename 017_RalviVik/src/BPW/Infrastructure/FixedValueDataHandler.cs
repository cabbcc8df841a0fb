/*
 * Holds a constant value in the handler itself: GetData returns FixedValue and SetData overwrites
 * it, with no normalization in either direction.
 */
using System.Linq;
using System.Activities;
using System.Xml.Serialization;
using System.Activities.Validation;

namespace RalviVik.BPW.Infrastructure
{
    public class FixedValueDataHandler : DataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_FixedValue; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.FixedValue; }
        }
        /// <summary>
        /// Gets data from FixedValue property
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            return FixedValue;
        }
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            FixedValue = value;
        }
        public override System.Activities.Validation.ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            // Null always fails. A non-string value also fails when its ToString is empty, and the
            // short-circuit keeps ToString from running on null. A string value is checked only
            // for null.
            bool error = FixedValue == null;
            if (!(FixedValue is string))
            {
                error = error || string.IsNullOrEmpty(FixedValue.ToString());
            }
            return GetCommonValidationError(error, activityName, itemName, decisionName);
        }
        public object FixedValue { get; set; }
    }
}
