/*
 * Checks a typed fixed value for an assignment as a WPF validation rule. The overridden Validate
 * turns the bound value into text and passes it to a private check, together with the assignment
 * held in FormField. That check finds the destination variable from the assignment's destination
 * kind. It then asks ValidationHelper.IsValidNumeric whether the text fits the expression type,
 * passing the variable's additional parameter as text.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class AssignmentFixedValueValidationRule : ValidationRule
    {
        /// <summary>
        /// The assignment being edited, set through FormField or the constructor; the private check
        /// reads it without a null test.
        /// </summary>
        AssignmentData _assignmentData;
        public AssignmentData FormField
        {
            get { return _assignmentData; }
            set { _assignmentData = value; }
        }

        public AssignmentFixedValueValidationRule()
        {
        }

        public AssignmentFixedValueValidationRule(AssignmentData assignmentData)
        {
            _assignmentData = assignmentData;
        }

        #region ValidationRule Members

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool valid = true;
            // A null value counts as valid without consulting the assignment.
            if ( value != null )
            {
                valid = Validate(_assignmentData, value.ToString());
            }

            ValidationResult result = new ValidationResult(valid, "error content");

            return result; 
        }

        bool Validate(AssignmentData assignmentData, string text)
        {
            bool isValid = true;
            Type type = assignmentData.ExpressionType;
            // String and null expression types accept any text, so only other types reach the
            // numeric check.
            if (type != null && type != typeof(string))
            {
                string additionalParameters = null;
                
                // Starts as an empty variable, so a destination that is neither a field nor a
                // global or system variable still gives a non-null object to read below.
                RalviVik.BPW.Infrastructure.DWVariable field = new RalviVik.BPW.Infrastructure.DWVariable();
                if(assignmentData.Destination == AssignmentDestinationType.Field)
                    field = assignmentData.FindVariable(assignmentData.DestinationDocumentField);
                else if(assignmentData.Destination == AssignmentDestinationType.GlobalVariable || assignmentData.Destination == AssignmentDestinationType.SystemVariable)
                    field = assignmentData.FindVariable(assignmentData.DestinationGlobalVariable);

                if (field.AdditionalParameter != null)
                {
                    additionalParameters = field.AdditionalParameter.ToString();
                }

                isValid = ValidationHelper.IsValidNumeric(type, text, additionalParameters);
            }

            return isValid;
        }
        #endregion
    }
}
