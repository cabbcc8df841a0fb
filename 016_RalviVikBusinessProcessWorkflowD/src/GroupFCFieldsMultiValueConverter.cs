/*
 * Looks up a DWVariable list in a dictionary (values[0]) by key (values[1]). It returns a view of
 * that list sorted and grouped by whether each variable is a system field.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Linq;
using System.Collections;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
  public class GroupFCFieldsMultiValueConverter : System.Windows.Data.IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
              
      // Exactly two bound values are needed, both set and non-null, and the key must exist.
      // Otherwise UnsetValue lets the binding use its fallback.
      if ((values.Length ==2) && values[0] != DependencyProperty.UnsetValue && values[0] != null && values[1] != DependencyProperty.UnsetValue && values[1] != null &&
        (values[0] as IDictionary).Contains(values[1]))
            return new ListCollectionView((((values[0] as IDictionary)[values[1]]) as System.Collections.Generic.List<RalviVik.BPW.Infrastructure.DWVariable>).OrderBy(s => s.DisplayName).OrderBy(w => w.IsFCSystemField).ToList()) { GroupDescriptions = { new PropertyGroupDescription("IsFCSystemField") } };
      else
        return DependencyProperty.UnsetValue;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
