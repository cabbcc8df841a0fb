/*
 * Swaps Type values for a binding: the double type becomes decimal toward the target, and decimal
 * becomes double on the way back. Any other value, null included, passes through unchanged. The
 * comparison uses Type identity, so only exactly those two types are swapped.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class DecimalToDoubleConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value == typeof(double) )
            {
                return typeof(decimal);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value == typeof(decimal))
            {
                return typeof(double);
            }
            return value;
        }
        #endregion
    }
}
