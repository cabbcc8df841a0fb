/*
 * Flattens a WPF CompositeCollection into one list of DWVariable items. Each CollectionContainer's
 * contents are copied in order, and the conversion works one way only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using RalviVik.BPW.Infrastructure;
using System.Activities.Presentation.Model;

namespace RalviVik.BusinessProcessWorkflow.Designer {
   public class AsignmentsExpressionSourceConverter : IValueConverter {
      #region IValueConverter Members

      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
         IList<DWVariable> variables = new List<DWVariable>();

         // Every entry in the composite must be a CollectionContainer holding only DWVariable
         // items. A null value or a plain item in the composite makes the loop or the cast throw.
         foreach (CollectionContainer collection in (value as CompositeCollection)) {
            foreach (DWVariable var in collection.Collection) {
               variables.Add(var);
            }
         }
         return variables;
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
          // ConvertBack throws, so this converter only suits one-way bindings.
          throw new NotImplementedException();
      }
      #endregion
   }
}
