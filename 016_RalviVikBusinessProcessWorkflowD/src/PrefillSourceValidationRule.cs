/*
 * Checks that a DWVariable chosen to prefill a form field has a matching ValueType. Date fields
 * need DateTime; user, role and substitution-rule fields need string; decimal fields accept
 * decimal or int. Any other field type, and any variable without a ValueType, passes, and the
 * error text is fixed.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;


namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class PrefillSourceValidationRule : ValidationRule
    {
        private DWFormField _formField;

        public DWFormField FormField
        {
            get { return _formField; }
            set { _formField = value; }
        }

        public PrefillSourceValidationRule()
        {
        }

        public PrefillSourceValidationRule(DWFormField formField)
        {
            _formField = formField;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValueOk = true;
            if (value != null)
            {
                // The bound value must be a DWVariable, because the cast throws for any other
                // type.
                isValueOk = Validate(_formField, (DWVariable)value);
            }
            return new ValidationResult(isValueOk, "error content");
        }

        private bool Validate(DWFormField formField, DWVariable variable)
        {
            bool valOk =true;
            if (variable.ValueType != null)
            {
                Type fieldType = formField.ValueType;

                if (fieldType == typeof(DateTime))
                {
                    valOk = variable.ValueType == fieldType;
                }
                else if (fieldType == typeof(DWUser) || fieldType == typeof(DWRole) || fieldType == typeof(DWSubstitutionRule))
                {
                    // Users, roles and substitution rules can be filled only from string
                    // variables, since they are matched by name.
                    valOk = variable.ValueType == typeof(string);
                }
                else if (fieldType == typeof(decimal))
                {
                    valOk = (variable.ValueType == typeof(decimal) || variable.ValueType == typeof(int));
                }
            }
            return valOk;
        }
    }
}
