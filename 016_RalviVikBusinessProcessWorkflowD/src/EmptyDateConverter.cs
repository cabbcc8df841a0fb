using System;
using System.Globalization;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Shows a date value in a date picker: no value, an empty text or DateTime.MinValue show an
    /// empty picker; a cleared picker gives no value back.
    /// </summary>
    public class EmptyDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date;
            if (value is DateTime)
            {
                date = (DateTime)value;
            }
            else if (value == null || !DateTime.TryParse(value.ToString(), culture, DateTimeStyles.None, out date))
            {
                return null;
            }
            return date == DateTime.MinValue ? (DateTime?)null : date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as DateTime?;
        }
    }
}
