/*
 * Supplies a value by evaluating the configured Expression text against the activity context with
 * VbaExpressionHelper. It works only as a source: SetData discards its value, and validation
 * requires only a non-empty expression.
 */
using System.Activities;

namespace RalviVik.BPW.Infrastructure
{
    public class ExpressionDataHandler : DataHandler
    {
        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_Expression; }
        }

        public override DataHandlerType HandlerType
        {
            get { return DataHandlerType.Expression; }
        }

        public override object GetData(NativeActivityContext context, string loginToken = null, IWorkflowServer server = null)
        {
            // The server argument is not used; the login token goes to the helper, whose GetResult
            // fills result.
            VbaExpressionHelper expressionHelper = new VbaExpressionHelper(Expression, context, loginToken);
            object result;
            expressionHelper.GetResult<object>(out result);
            return result;
        }
        public override void SetData(NativeActivityContext context, object value, string loginToken = null, IWorkflowServer server = null)
        {
            //no operation
        }
        /// <summary>
        /// Validates that exression is not empty
        /// </summary>
        /// <param name="activityName"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public override System.Activities.Validation.ValidationError GetValidationError(string activityName, string itemName, string decisionName = null)
        {
            bool error = string.IsNullOrEmpty(Expression);
            return GetCommonValidationError(error, activityName, itemName, decisionName);
        }
        public string Expression { get; set; }
    }
}
