/*
 * Passes values through a WPF binding unchanged, because Convert and ConvertBack each return the
 * incoming value exactly as received.
 */
using System;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	public class ReturtValueConvertor : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}
	}
}
