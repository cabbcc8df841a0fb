/*
 * Produces a copy of an ExternalEntity list, optionally dropping entries with an empty Guid,
 * depending on a Type and a flag supplied as the second and third bound values.
 */
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class FilterSelectListItemsMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // All three bindings must have resolved; otherwise UnsetValue tells WPF to use the
            // fallback value.
            if (values[0] != DependencyProperty.UnsetValue &&
                values[1] != DependencyProperty.UnsetValue &&
                values[2] != DependencyProperty.UnsetValue)
            {

                if (values[1] == typeof(string) ||
                    values[1] == typeof(decimal) ||
                    values[1] == typeof(DateTime))
                {
                    // Empty-Guid entries are removed only for string, decimal or DateTime types
                    // with the flag set; for example, a bool type keeps them.
                    if ((bool)values[2])
                    {
                        return new List<ExternalEntity>
                            ((List<ExternalEntity>)values[0])
                            .Where(f => f.Guid != Guid.Empty).ToList();
                    }
                }

                return new List<ExternalEntity>((List<ExternalEntity>)values[0]);
            }

            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
