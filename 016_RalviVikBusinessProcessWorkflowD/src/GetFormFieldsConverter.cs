/*
 * A multi-value converter that takes an ordered list of form fields, a target type and a
 * decimal-point count, and returns the fields usable to fill a value of that type. Each field
 * except the last is converted to a DWVariable and filtered by type compatibility. The result is
 * wrapped in a FillTypeFormField. The conversion runs one way only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class GetFormFieldsConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            var datas = new List<DWVariable>();
            List<DWFormField> customOrder, decisionFields;
            // If any of the three inputs is null or unset, the converter returns an empty
            // List<DWVariable> rather than a FillTypeFormField.
            if (value[0] != null && value[1] != null && value[2] != null && value[0] != DependencyProperty.UnsetValue && value[1] != DependencyProperty.UnsetValue && value[2] != DependencyProperty.UnsetValue)
            {
                customOrder = value[0] as List<DWFormField>;
                var dataType = value[1] as Type;
                var decimalPoint = int.Parse(value[2].ToString());
                // leave the last field out of the list
                var targetedCollection = customOrder;
                decisionFields = new List<DWFormField>();
                if (customOrder.Count > 0)
                    decisionFields.Add(customOrder.Last());
                // Except also drops any earlier entry equal to the last field, and it yields each
                // remaining field only once.
                var res = targetedCollection.Except(decisionFields);
                foreach (var data in res)
                {
                    datas.Add(Globals.FormFieldToDWVariable(data));
                }
                var results = datas.Where(f =>
                {
                    // Example: for a decimal target with decimalPoint 2, a decimal field with 2
                    // places is kept and one with 3 is dropped, and non-decimal fields are
                    // dropped. A string target keeps every field. Any other target keeps only
                    // fields of exactly that type.
                    if ((f.ValueType == dataType && f.ValueType != typeof(decimal)) || (f.ValueType == typeof(decimal) && dataType == typeof(decimal) && int.Parse(f.AdditionalParameter.ToString()) <= decimalPoint) || (dataType == typeof(string) && f.ValueType != dataType))
                    {
                        return true;
                    }
                    else
                        return false;
                }).ToList();
                return new FillTypeFormField(results);
            }
            return datas;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported, so writing back from the target throws.
            throw new NotSupportedException();
        }
    }
}
