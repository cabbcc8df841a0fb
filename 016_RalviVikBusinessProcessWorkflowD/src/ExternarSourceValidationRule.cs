/*
 * Checks that a DataField chosen as an external source suits the form field's value type by
 * comparing its RalviVikType name. DateTime fields need "Date"; user, role and substitution-rule
 * fields need "Text"; decimal fields need "Numeric". Any other field type, and any source without
 * a RalviVikType, passes, and the error text is fixed.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts;


namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class ExternarSourceValidationRule : ValidationRule
    {
        private DWFormField _formField;

        public DWFormField FormField
        {
            get { return _formField; }
            set { _formField = value; }
        }

        public ExternarSourceValidationRule()
        {
        }

        public ExternarSourceValidationRule(DWFormField formField)
        {
            _formField = formField;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {            
            bool isValueOk = true;          
            if (value != null)
            {
                // The bound value must be a DataField, because the cast throws for any other type,
                // and FormField must be set before validation runs.
                isValueOk = Validate(_formField, (DataField)value);
            }
            return new ValidationResult(isValueOk, "error content");
        }

       
        private bool Validate(DWFormField formField, DataField variable)
        {           
            bool valOk = true;
            if (variable.RalviVikType != null)
            {
                Type fieldType = formField.ValueType;
                if (fieldType == typeof(DateTime))
                {
                    // The comparison is exact and case-sensitive.
                    valOk = variable.RalviVikType == "Date";
                }
                else if (fieldType == typeof(DWUser) || fieldType == typeof(DWRole) || fieldType == typeof(DWSubstitutionRule))
                {
                    valOk = variable.RalviVikType == "Text";
                }
                else if (fieldType == typeof(decimal))
                {
                    valOk = variable.RalviVikType == "Numeric";
                }            
            }
            return valOk;
        }
    }
}
