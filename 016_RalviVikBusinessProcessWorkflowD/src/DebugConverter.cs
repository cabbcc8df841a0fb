/*
 * A WPF value converter that returns its input unchanged in both directions, so a binding can run
 * through it without its data being altered.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class DebugConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
