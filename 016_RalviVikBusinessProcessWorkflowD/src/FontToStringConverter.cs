/*
 * Formats a StampFont held in a ModelItem as its name, its rounded size and a localized pixel
 * abbreviation. Any other input falls back to the converter parameter text or to UnsetValue.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using RalviVik.Bpw.DataContracts.TaskList;
using System.Activities.Presentation.Model;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
   [ValueConversion(typeof(StampFont), typeof(String))]
   public class FontToStringConverter : IValueConverter
   {
      #region IValueConverter Members

      public object Convert(object value, Type targetType,
                         object parameter, System.Globalization.CultureInfo culture)
      {
         var modelItem = value as ModelItem;

         // ItemType is compared for exact equality, so a type derived from StampFont takes the
         // fallback branch.
         if (modelItem != null && modelItem.ItemType == typeof(StampFont))
         {
            StampFont font         = modelItem.GetCurrentValue() as StampFont;
            // For a font named Arial of size 11.6 this gives "Arial 12" plus the abbreviation.
            // Math.Round rounds halves to even, so 12.5 becomes 12.
            return font.Name + " " + Math.Round(font.FontSize) + WfDesignerLanguages.DWBPW_LBL_PixelAbbreviation;
         }
         else if (parameter != null)
            return parameter.ToString();
         else
            return DependencyProperty.UnsetValue;
      }

      public object ConvertBack(object value, Type targetType,
         object parameter, System.Globalization.CultureInfo culture)
      {
         return Binding.DoNothing;
      }
      #endregion
   }
}
