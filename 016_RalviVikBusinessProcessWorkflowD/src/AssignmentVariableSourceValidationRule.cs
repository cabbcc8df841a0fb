/*
 * Checks, as a WPF validation rule, whether a variable or form field chosen as an assignment's
 * source is type-compatible with the assignment's destination. The overridden Validate dispatches
 * on the runtime type of the bound value to one of two private overloads. Both overloads resolve
 * the destination variable from the destination kind and call ValidationHelper.AreTypesCompatible.
 * A form field is first copied into a new variable that carries only its value type and additional
 * parameter, so the same comparison applies. Any other value, null included, passes.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class AssignmentVariableSourceValidationRule : ValidationRule
    {
        /// <summary>
        /// The assignment being edited; both overloads read it, so it must be assigned before
        /// validation runs.
        /// </summary>
        AssignmentData _assignmentData;
        public AssignmentData FormField
        {
            get { return _assignmentData; }
            set { _assignmentData = value; }
        }

        public AssignmentVariableSourceValidationRule()
        {
        }

        public AssignmentVariableSourceValidationRule(AssignmentData assignmentData)
        {
            _assignmentData = assignmentData;
        }

        #region ValidationRule Members

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool valid = true;
            if (value is RalviVik.BPW.Infrastructure.DWVariable )
            {
                // A variable with no value type is accepted without any comparison.
                if (((RalviVik.BPW.Infrastructure.DWVariable)value).ValueType != null)
                {
                    valid = Validate(_assignmentData, (RalviVik.BPW.Infrastructure.DWVariable)value);
                }
            }
            else if (value is RalviVik.BPW.Infrastructure.DWFormField)
            {
                valid = Validate(_assignmentData, value as RalviVik.BPW.Infrastructure.DWFormField);
            }

            ValidationResult result = new ValidationResult(valid, "error content");

            return result; 
        }

        bool Validate(AssignmentData assignmentData, RalviVik.BPW.Infrastructure.DWVariable variable)
        {
            bool isValid = true;
            Type type = assignmentData.ExpressionType;
            // Only a string expression type skips the comparison here; a null expression type
            // still goes on to compare.
            if (type != typeof(string))
            {
                // Default empty variable, used when the destination is neither a field nor a
                // global or system variable.
                RalviVik.BPW.Infrastructure.DWVariable field = new RalviVik.BPW.Infrastructure.DWVariable();
                if (assignmentData.Destination == AssignmentDestinationType.Field)
                    field = assignmentData.FindVariable(assignmentData.DestinationDocumentField);
                else if (assignmentData.Destination == AssignmentDestinationType.GlobalVariable || assignmentData.Destination == AssignmentDestinationType.SystemVariable)
                    field = assignmentData.FindVariable(assignmentData.DestinationGlobalVariable);

                isValid = ValidationHelper.AreTypesCompatible(field, variable);
            }

            return isValid;
        }

        bool Validate(AssignmentData assignmentData, RalviVik.BPW.Infrastructure.DWFormField variable)
        {
            bool isValid = true;
            Type type = assignmentData.ExpressionType;
            // Unlike the variable overload, this one also skips the comparison when the expression
            // type is null.
            if (type != null && type != typeof(string))
            {
                RalviVik.BPW.Infrastructure.DWVariable field = new RalviVik.BPW.Infrastructure.DWVariable();
                if (assignmentData.Destination == AssignmentDestinationType.Field)
                    field = assignmentData.FindVariable(assignmentData.DestinationDocumentField);
                else if (assignmentData.Destination == AssignmentDestinationType.GlobalVariable || assignmentData.Destination == AssignmentDestinationType.SystemVariable)
                    field = assignmentData.FindVariable(assignmentData.DestinationGlobalVariable);

                // Only the value type and additional parameter are copied, because the
                // compatibility check needs just these from the form field.
                RalviVik.BPW.Infrastructure.DWVariable compareField = new RalviVik.BPW.Infrastructure.DWVariable()
                {
                    ValueType = variable.ValueType,
                    AdditionalParameter = variable.AdditionalParameter
                };

                isValid = ValidationHelper.AreTypesCompatible(field, compareField);
            }

            return isValid;
        }
        
        #endregion
    }
}
