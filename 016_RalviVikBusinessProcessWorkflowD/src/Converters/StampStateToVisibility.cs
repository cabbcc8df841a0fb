/*
 * Maps a stamp mode to visibility for a binding: the bend stamp mode collapses the element, and
 * every other mode shows it. The value is cast directly, so it must be a StampMode. Converting
 * back throws NotSupportedException.
 */
using RalviVik.Bpw.DataContracts.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer.Converters
{
	public class StampStateToVisibility : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var mode = (StampMode)value;
            if (mode == StampMode.BEND_STAMP)
            {
                return Visibility.Collapsed;
            }

		    return Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
