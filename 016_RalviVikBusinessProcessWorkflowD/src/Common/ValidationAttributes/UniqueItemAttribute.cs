/*
 * Checks that a value is non-blank and absent from a string list held in another property, found
 * by reflection on the validated object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.ValidationAttributes
{
    public class UniqueItemAttribute : ValidationAttribute
    {
        readonly string collectionName;

        public UniqueItemAttribute(string collectionName)
        {
            this.collectionName = collectionName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A missing property fails validation with a message that names it.
            var property = validationContext.ObjectType.GetProperty(collectionName);

            if (property == null)
            {
                return new ValidationResult(string.Format(CultureInfo.InvariantCulture, @"Unknown property: {0}", collectionName));
            }

            // If the property's value is not a List<string>, no list is used and only blankness is
            // checked.
            var collection = property.GetValue(validationContext.ObjectInstance, null) as List<string>;

            var errorMsg = WfDesignerLanguages.DWBPW_ERR_MSG_NameEmpty;

            if (value != null)
            {
                var stringValue = value.ToString();

                if (!String.IsNullOrWhiteSpace(stringValue))
                {
                    if (collection != null && collection.Contains(stringValue))
                    {
                        errorMsg = WfDesignerLanguages.DWBPW_ERR_MSG_NameNotUnique;
                    }
                    else
                    {
                        return ValidationResult.Success;
                    }
                }
            }

            // Null or whitespace values fail with the empty-name message and duplicates with the
            // not-unique one; the error is tied to the member's display name.
            return new ValidationResult(errorMsg, new List<string>{ validationContext.DisplayName });
        }
    }
}
