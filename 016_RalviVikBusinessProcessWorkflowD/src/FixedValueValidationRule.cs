/*
 * Validates typed fixed-value text against the form field's ValueType. Dates are checked by
 * parsing. Users and roles are looked up by name in the Global lists. Substitution rules are
 * searched only in the list whose ID matches FilterGuid. Other non-string types go to
 * ValidationHelper.IsValidNumeric, with AdditionalParameter as the decimal places. Multi-value
 * list types are split on "; " and each name is checked by recursion, while plain strings always
 * pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class FixedValueValidationRule: ValidationRule
    {
        private DWFormField _formField;

        public DWFormField FormField
        {
            get { return _formField; }
            set { _formField = value; }
        }

        public FixedValueValidationRule()
        {
        }

        public FixedValueValidationRule(DWFormField formField)
        {
            _formField = formField;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValueOk = true;
            if (value != null)
            {
                isValueOk = Validate(_formField, value.ToString());
            }
            return new ValidationResult(isValueOk, "error content");
        }

        private bool Validate(DWFormField formField, string text)
        {
            bool valOk = true;
            Type fieldType = formField.ValueType;

            // A multi-value field holds its ticked names joined with "; " (FixedValueSourcePage), and
            // each name must be known on its own.
            if ((fieldType == typeof(List<DWUser>) || fieldType == typeof(List<DWRole>) || fieldType == typeof(List<DWSubstitutionRule>)) && text.Contains("; "))
            {
                // Each piece no longer contains "; ", so the recursive call reaches the per-name
                // checks, where List<T> is handled like T. For example "A; B" passes only if both
                // "A" and "B" are known names. A trailing "; " yields an empty piece that must
                // also match.
                return Array.TrueForAll(text.Split(new string[] { "; " }, StringSplitOptions.None), name => Validate(formField, name));
            }

            if (fieldType == typeof(DateTime))
            {                
                    DateTime result;
                    // TryParse without a provider uses the current culture's date format.
                    valOk = DateTime.TryParse(text, out result);                
            }           
            else if (fieldType == typeof(DWUser) || fieldType == typeof(List<DWUser>))
            {
                valOk = false;
                foreach (var user in Global.RalviVikUsers)
                {
                    // The name match is exact and case-sensitive.
                    if (user.Name == text)
                    {
                        valOk = true;
                        break;
                    }
                }
            }
            else if (fieldType == typeof(DWRole) || fieldType == typeof(List<DWRole>))
            {
                valOk = false;
                foreach (var role in Global.RalviVikRoles)
                {
                    if (role.Name == text)
                    {
                        valOk = true;
                        break;
                    }
                }
            }
            else if (fieldType == typeof(DWSubstitutionRule) || fieldType == typeof(List<DWSubstitutionRule>))
            {
                valOk = false;
                foreach (var substList in Global.RalviVikSubstitutionLists)
                {
                    // Only the list whose ID equals FilterGuid is searched. The outer break stops
                    // after that list whether or not a rule matched, and if no list matches the
                    // result stays false.
                    if (substList.ID == formField.FilterGuid)
                    {
                        foreach (var rule in substList.Rules)
                        {
                            if (rule.Name == text)
                            {
                                valOk = true;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            else if (fieldType != typeof(string))
            {
                string decimalPlaces = null;
                if (formField.AdditionalParameter != null)
                {
                    decimalPlaces = formField.AdditionalParameter.ToString();
                }
                // Types that IsValidNumeric does not list make it return false.
                valOk = ValidationHelper.IsValidNumeric(fieldType, text, decimalPlaces);
            }           
            return valOk;
        }
    }
}
