/*
 * Turns a sequence of Color values into a list of names, one per color, taken from the matching
 * static properties of Colors. The list always has the same count and order as the input.
 * Converting back leaves the source unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.Linq;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer 
{
    [ValueConversion(typeof(Color), typeof(string))]
    public class ColorToColorNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<string> result = new List<string>();

            if (value != null)
            {
                // If value is not an IEnumerable<Color>, the cast gives null and the foreach
                // throws.
                foreach (Color color in value as IEnumerable<Color>)
                {
                    // Reflection scans every public static property of Colors for each input
                    // color. Where two names share one value, such as Aqua and Cyan, the first one
                    // GetProperties returns wins.
                    var colorName = from p in typeof(Colors).GetProperties()
                                    where (Color)p.GetValue(null, null) == color
                                    select p.Name;
                    // A color with no named match adds an empty string, so positions still line up
                    // with the input.
                    result.Add((colorName.Count() > 0) ? (String)colorName.First()
                                                       : String.Empty);
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
