/*
 * Converts between a boolean-like value and a WPF Visibility for data binding, in both directions.
 * A converter parameter of "-1" inverts the result either way. Convert shows the element only when
 * the value's string form is "True", so null and every other value collapse it; ConvertBack yields
 * true only for Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class BooleanToVisibilityConverter2 : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value,
                              Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
        {
            Visibility returnValue = Visibility.Collapsed;

            // The match is case-sensitive on ToString(), so a bool true passes but the string
            // "true" does not.
            if (value != null && value.ToString().Equals(Boolean.TrueString))
            {
                returnValue = Visibility.Visible;
            }

            // Example: value true with parameter "-1" gives Collapsed.
            if (parameter != null && parameter.ToString().Equals("-1"))
            {
                returnValue = returnValue == Visibility.Collapsed ?
                    Visibility.Visible : Visibility.Collapsed;
            }

            return returnValue;
        }

        public object ConvertBack(object value,
                                  Type targetType,
                                  object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            Boolean returnValue = false;

            // Hidden maps to false, the same as Collapsed.
            if (value != null && value.ToString().Equals(((Visibility.Visible).ToString())))
            {
                returnValue = true;
            }

            if (parameter != null && parameter.ToString().Equals("-1"))
            {
                returnValue = returnValue ? false : true;
            }

            return returnValue;
        }

        #endregion
    }

}
