/*
 * Evaluates a workflow condition or value expression written in Visual Basic after substituting
 * values into its text. GetResult first replaces document field names with their values, which
 * come from a dictionary extension or are fetched from the server. It then replaces each data
 * context property name with that property's current value, and finally compiles and runs the
 * resulting text through SyncVisualBasicVariable. GetValueAsString renders values as VB literals,
 * and names are replaced longest first so that a short name cannot cut into a longer one.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using RalviVik.BPW.Infrastructure.Extensions;
using RalviVik.BPW.Infrastructure.Helpers;
using RalviVik.Common.Logging;

namespace RalviVik.BPW.Infrastructure
{
    public class VbaExpressionHelper
    {
        private string expression;

        private readonly NativeActivityContext context;

        private readonly string loginToken;

        public VbaExpressionHelper(string expression, NativeActivityContext context, string loginToken)
        {
            // The outer brackets are stripped once here; the substitutions in GetResult overwrite
            // this field, so a second call on the same instance starts from the already replaced
            // text.
            this.expression = RemoveOuterBrackets(expression);
            this.context = context;
            this.loginToken = loginToken;
        }

        public bool GetResult<T>(out T result)
        {
            var retVal = false;

            string dwValuePrefix = "DW_";

            // Read before the DW_ check, but used only when the field values are fetched from the
            // server; a missing property is logged and yields null.
            var coreData = ContextPropertyHelper.GetPropertyValue<DWWorkflowCoreData>(context, "DW_DWWorkflowCoreData");

            Dictionary<string, object> dwValue;
            
            // Document field substitution runs only when the text contains the DW_ prefix.
            if (expression.Contains(dwValuePrefix))
            {
                // When a dictionary extension is present, its keys are matched without the prefix;
                // otherwise the server's document properties are matched as DW_ followed by the
                // key.
                dwValue = context.GetExtension<Dictionary<string, object>>();
                if (dwValue == null)
                {
                    var s = context.GetExtension<BpwServerExtension>();
                    dwValue = s.ServerInstance.ListDocumentProperties(coreData, loginToken, true);
                }
                else
                {
                    dwValuePrefix = string.Empty;
                }

                // Longest keys come first, e.g. with keys A and AB, DW_AB is replaced before DW_A
                // can match its start. These replacements apply everywhere, including inside
                // string literals, and null values become an empty string because no type is
                // passed.
                foreach (var item in dwValue.OrderByDescending(i => i.Key.Length))
                {
                    if (expression.Contains(dwValuePrefix+item.Key))
                    {
                        expression = expression.Replace(dwValuePrefix+item.Key, GetValueAsString(item.Value, null));
                    }
                }
            }

            // Context properties are replaced only outside string literals, longest names first,
            // and each value is rendered with its declared property type so that a null value
            // still yields a typed default.
            var props = GetSortedProperties(context.DataContext.GetProperties());
            foreach (PropertyDescriptor prop in props)
            {
                // Plain substring match, but text inside quoted string literals is left untouched.
                if (expression.Contains(prop.Name))
                {
                    var propValue = prop.GetValue(context.DataContext);
                    expression = ReplaceOutsideLiterals(expression, prop.Name, GetValueAsString(propValue, prop.PropertyType));
                }
            }

            //Compiling/Executing VisualBasic script without ExpressionActivity overhead
            var expr = new SyncVisualBasicVariable<T> { Expression = expression };

            // Returns true on success. On failure the result is set to its default, the error is
            // logged with the substituted expression and the workflow instance id, and the
            // exception is rethrown, so false is never returned.
            try
            {
                result = expr.GetValue();
                retVal = true;
            }
            catch (Exception ex)
            {
                result = default(T);
                var instanceId = ContextPropertyHelper.GetPropertyValue<Guid>(context, "WF_WORKFLOW_INSTANCE_ID");
                DWLog.Error(
                    "Error calculating VBA expression [" + expression + "] for workflow instance [" +
                    instanceId + "] \n" + ex.Message);
                throw ex;
            }
            return retVal;
        }

        /// <summary>
        /// Removes first [ and last ] from expressions defined in expression YES / NO or YES
        /// </summary>
        /// <param name="expr">Input expression</param>
        /// <returns>Corrected expression</returns>
        public static string RemoveOuterBrackets(string expr)
        {
            var result = expr;
            if (!string.IsNullOrEmpty(expr))
            {
                // Only a pair of brackets at both ends is removed, e.g. "[x > 1]" becomes "x > 1";
                // null, empty or unbracketed text is returned unchanged.
                if (expr.StartsWith("[") && expr.EndsWith("]"))
                {
                    result = expr.Substring(1, expr.Length - 2);
                }
            }
            return result;
        }

        private List<PropertyDescriptor> GetSortedProperties(PropertyDescriptorCollection props)
        {
            var items = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor prop in props)
            {
                items.Add(prop);
            }
            //When the property will be [PropertyName] longer then [PropertyNameLonger] we have a problem with replacing it
            //this is why we ordering all properties by their name length
            return items.OrderByDescending(p => p.Name.Length).ToList();
        }

        private static string ReplaceOutsideLiterals(string text, string name, string value)
        {
            // An empty name would match at every position without advancing i, so the text is
            // returned unchanged instead.
            if (string.IsNullOrEmpty(name))
            {
                return text;
            }
            var sb = new System.Text.StringBuilder();
            var inLiteral = false;
            var i = 0;
            while (i < text.Length)
            {
                // Each double quote flips the literal state, so the doubled quotes of an escaped
                // quote flip it twice and stay inside the literal. Trace: in Amount > 5 And
                // "Amount" with the name Amount, only the first occurrence is replaced.
                if (text[i] == '"')
                {
                    inLiteral = !inLiteral;
                    sb.Append(text[i]);
                    i++;
                }
                else if (!inLiteral && string.CompareOrdinal(text, i, name, 0, name.Length) == 0)
                {
                    sb.Append(value);
                    i += name.Length;
                }
                else
                {
                    sb.Append(text[i]);
                    i++;
                }
            }
            return sb.ToString();
        }

        private string GetValueAsString(object value, Type valueType = null)
        {
            var result = string.Empty;
            if (value != null)
            {
                // Strings become quoted literals with any inner quotes doubled, e.g. say "hi"
                // becomes "say ""hi""".
                if (value.GetType() == typeof(string))
                {
                    //String type is specified by Double quotation enclosing strings
                    result = "\"" + ((string)value).Replace("\"", "\"\"") + "\"";

                }
                else if (value.GetType() == typeof(DateTime))
                {
                    //date type must be three # characters enclosing dates
                    var dateTime = (DateTime)value;
                    // Dates are written as month/day/year with a 24-hour time between # signs; the
                    // slashes are quoted so the culture cannot change the separator.
                    result = dateTime.ToString("#MM'/'dd'/'yyyy HH:mm:ss#");
                }
                else
                {
                    // Other values are formatted with the invariant culture, e.g. a decimal 1.5
                    // becomes 1.5 rather than 1,5, and the thread culture is restored afterwards.
                    var oldCulture = Thread.CurrentThread.CurrentCulture;
                    Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                    result = value.ToString();
                    Thread.CurrentThread.CurrentCulture = oldCulture;
                }
            }
            else if (valueType != null)
            {
                // A null value with a known type becomes that type's default literal: an empty
                // string literal for string, 0 for int or decimal, or DateTime.MinValue as a date
                // literal. Any other type, or no type at all, gives an empty string.
                if (valueType == typeof(string))
                {
                    result = "\"\"";
                }
                else if (valueType == typeof(int) || valueType == typeof(decimal))
                {
                    result = "0";
                }
                else if (valueType == typeof(DateTime))
                {
                    var dateTime = DateTime.MinValue;
                    result = dateTime.ToString("#MM'/'dd'/'yyyy HH:mm:ss#");
                }
            }
            return result;
        }
    }
}
