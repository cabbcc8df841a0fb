/*
 * Shows an element only when the bound flag is false: true collapses it and false makes it
 * visible. The value is unboxed as bool, so null or a non-bool value throws. ConvertBack leaves
 * the source unchanged through Binding.DoNothing.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class SendToTaskOwnerOnlyVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value == true)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        #endregion
    }
}
