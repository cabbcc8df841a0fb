/*
 * Checks an assignment expression by putting sample values in place of variable and form-field
 * names and then evaluating the result as the assignment's target type. Validate picks that type,
 * using double for decimal, and calls the generic ValidateExpression through reflection.
 * ValidateExpression first rejects adjacent operators, then builds the substituted text with
 * GetModifiedExpression, then tries the evaluation. The outcome is passed back through
 * assignmentData.ExpressionError, so validation needs the three-argument constructor.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;
using System.Linq;
using System.Reflection;





namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class AssignmentExpressionSourceValidationRule : ValidationRule
    {
       
        /// <summary>
        /// Supplies ExpressionType and holds ExpressionError; ValidateExpression writes the error
        /// here and Validate reads it back as the result's error content.
        /// </summary>
        private readonly AssignmentData assignmentData;
        private readonly IList<DWVariable> variables;
        private readonly IList<DWFormField> formFields;

        public AssignmentExpressionSourceValidationRule()
        {
        }

        public AssignmentExpressionSourceValidationRule(AssignmentData assignmentData,IList<DWVariable> variables,IList<DWFormField> formFields)
        {
            this.assignmentData = assignmentData;
            this.variables = variables;
            this.formFields = formFields;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValueOk = true;
            if (value != null)
            {
                Type t = assignmentData.ExpressionType;
                //decimal type cannot be used with Microsoft.VisualBasic.Interaction.Eval<T> so will use double instead for validation
                if (t == typeof (decimal))
                {
                    t = typeof (double);
                }
                // Closes the public generic ValidateExpression over the runtime type. For example,
                // an int ExpressionType gives ValidateExpression<int>. The method name string must
                // match and the method must stay public for GetMethod's default lookup to find it.
                var me = this.GetType().GetMethod("ValidateExpression").MakeGenericMethod(t);
                var result = me.Invoke(this, new object[] { value.ToString() });
                isValueOk = (bool)result;
            }
            // When value is null nothing is evaluated, so the error content is whatever
            // ExpressionError already held.
            return new ValidationResult(isValueOk, assignmentData.ExpressionError);
        }




        /// <summary>
        /// Returns true when the substituted expression evaluates as T without throwing; on failure
        /// the exception message becomes ExpressionError, and on success the error is cleared.
        /// </summary>
        public bool ValidateExpression<T>(string vbaExpression)
        {
            bool isExpressionOk = true;
            string error = string.Empty;
            //check if any two operators are next to each other
            if (AnyConcatenatedOperators(vbaExpression))
            {
                // Checked on the raw text before any substitution, so a unary minus after an
                // operator, as in "x * -1", is also rejected.
                assignmentData.ExpressionError = "No value between operators";
                return false;
            }
            string modifiedExpression = GetModifiedExpression(vbaExpression);
            SyncVisualBasicVariable<T> targetVariable = new SyncVisualBasicVariable<T>
            {
                Expression = modifiedExpression,
            };

            try
            {
                // The evaluated value is discarded; only whether evaluation throws matters.
                targetVariable.GetValue();
            }
            catch (Exception ex)
            {
                isExpressionOk = false;
                error = ex.Message;
            }
            assignmentData.ExpressionError = isExpressionOk ? string.Empty : error;
            return isExpressionOk;
        }

        private string GetModifiedExpression(string expression)
        {

            foreach (DWVariable tmpVar in variables.OrderByDescending(v => v.Name.Length))
            {
                // Plain substring matching, with longer names replaced first so a name contained in
                // a longer name does not break it, and variables are replaced before form fields.
                if (expression.IndexOf(tmpVar.Name) >= 0)
                {
                    //replace the variables names with variable value so expression can be evaluate (have to put spaces before and after so if expression contains a-b-> 
                    //two opertors will nto be next to each other
                    var varVal = " " + GetVariableValue(tmpVar.ValueType) + " ";
                    expression = expression.Replace(tmpVar.Name.ToString(), varVal);
                }
            }
            if (formFields != null)
            {
                foreach (DWFormField field in formFields)
                {
                    if (expression.IndexOf(field.VariableName) >= 0)
                    {
                        // Unlike variables, form-field sample values are inserted without
                        // surrounding spaces.
                        string v = GetVariableValue(field.ValueType);
                        expression = expression.Replace(field.VariableName, v);
                    }
                }
            }
            return expression;
        }



        private bool AnyConcatenatedOperators(string expr)
        {
            string[] operators = new string[] { "+", "-", "*", "/" };

            // Builds every ordered pair of the four operators, 16 in all, such as "+-" and "**",
            // which string.Join turns into two-character strings.
            var combinations = Combinations.CartesianProduct(Enumerable.Repeat(operators, 2));
            foreach (var combination in combinations)
            {
                string combinedOperators = string.Join("", combination);
                // Spaces are stripped first, so "a - -b" becomes "a--b" and matches "--".
                if (expr.Replace(" ", "").Contains(combinedOperators))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// The sample value only needs the right type for evaluation: decimal gives the text of 1,
        /// DateTime a VB date literal, and string a quoted literal. Any other type name yields an
        /// empty string, so its name is replaced by blanks.
        /// </summary>
        private string GetVariableValue(Type varType)
        {
            string strVal = string.Empty;
            switch (varType.Name.ToLower())
            {
                case "decimal":
                    strVal = Convert.ToDecimal(1).ToString();
                    break;
                case "datetime":
                    strVal = "#1/1/2001#";
                    break;
                case "string":
                    strVal = "\"test\"";
                    break;
            }
         return strVal;  
        }
    }
}
