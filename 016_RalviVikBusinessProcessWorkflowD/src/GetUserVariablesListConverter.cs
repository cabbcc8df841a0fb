/*
 * Filters the List<DWFormField> inside a ModelItem down to fields whose ValueType is DWUser,
 * DWRole or DWSubstitutionRule, or a List of one of those. A null value gives an empty list, and
 * the conversion works one way only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Activities.Presentation.Model;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
   public class GetUserVariablesListConverter : IValueConverter
   {
       public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
       {
           IList<DWFormField> variables = new List<DWFormField>();
           if (value != null)
           {
               // The current value must be exactly a List<DWFormField>. Any other collection type
               // makes the as cast yield null and the loop throw, as does a non-ModelItem value.
               foreach (DWFormField field in (value as ModelItem).GetCurrentValue() as List<DWFormField>)
               {
                   // These are exact Type comparisons, so arrays, other collection types and
                   // subclasses of these types are left out.
                   if (field.ValueType == typeof(DWUser) ||
                       field.ValueType == typeof(List<DWUser>) ||
                       field.ValueType == typeof(DWRole) ||
                       field.ValueType == typeof(List<DWRole>) ||
                       field.ValueType == typeof(DWSubstitutionRule) ||
                       field.ValueType == typeof(List<DWSubstitutionRule>))
                   {
                       variables.Add(field);
                   }
               }
           }

           return variables;
       }

       public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
       {
           throw new NotImplementedException();
       }
   }
}
