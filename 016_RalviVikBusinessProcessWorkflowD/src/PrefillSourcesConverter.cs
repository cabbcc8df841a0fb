/*
 * Supplies the data handler objects offered as prefill sources for a designer property, in a fixed
 * order. A fresh list of seven handlers is built on every call, so results from separate calls
 * hold separate instances.
 */
using System;
using System.Windows.Data;
using RalviVik.BPW.Infrastructure;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class PrefillSourcesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<object> dataContainer = new List<object>() {    new NoneDataHandler(),
                                                                 new DocumentDataHandler(),
                                                                 new FileCabinetDataHandler(),
                                                                 new SystemVariableDataHandler(),
                                                                 new GlobalVariableDataHandler(),
                                                                 new ExternalDataHandler(),
                                                                 new FixedValueDataHandler()    };

            if (value != null)
            {
                // The value is treated as a ModelItem. When the value it currently wraps is a
                // decimal, SystemVariableDataHandler is left out, giving six handlers in the same
                // order.
                if ((value as System.Activities.Presentation.Model.ModelItem).GetCurrentValue().GetType() == typeof(decimal))
                {
                    return dataContainer.Where(i => i.GetType()!= typeof(SystemVariableDataHandler)).ToList();
                }
                else
                {
                    return dataContainer;
                }
            }
            else
            {
                // A null value gets the full list of seven handlers.
                return dataContainer;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
