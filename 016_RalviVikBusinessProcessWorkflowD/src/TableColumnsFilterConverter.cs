/*
 * Filters a list of data fields to those matching a .NET type, for a multi-binding whose first
 * value is a List<DataField> and whose second is a Type. The type is mapped to a type name through
 * the Globals mapping method and compared with each field's type string. A new list of the matches
 * is returned; for any other input the result is DependencyProperty.UnsetValue.
 */
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class TableColumnsFilterConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<DataField> DataFieldsList;
            if (values[0] is List<DataField> && values[1] is Type)
            {
                //filter the data fields in values[0] by the type in values[1]:
                string fieldType = RalviVik.Activities.Globals.NetTypeToRalviVikType((Type)values[1]).ToString();
                // A new list is returned, so the bound source list is left unchanged by filtering.
                DataFieldsList = new List<DataField>((from f in ((List<DataField>)values[0])
                                                      where f.RalviVikType == fieldType
                                                      select f));

                return DataFieldsList;
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Yields a single DoNothing entry however many target types there are.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
