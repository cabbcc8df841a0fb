/*
 * Builds the list of fields offered for a condition from four bound values. These are a dictionary
 * of DWVariable lists keyed by file cabinet name, the current DWFileCabinet, the Type being
 * compared and an int limit. Fields are filtered by that Type and returned as a view sorted and
 * grouped by IsFCSystemField, in the same way as GroupFCFieldsMultiValueConverter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Linq;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class GroupFCFieldsMultiValueConverter1 : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // At least four values are needed, or indexing throws. If any one is unset or null,
            // the method returns UnsetValue.
            if (values[0] != DependencyProperty.UnsetValue && values[0] != null && values[1] != DependencyProperty.UnsetValue && values[1] != null &&
                values[2] != DependencyProperty.UnsetValue && values[2] != null && values[3] != DependencyProperty.UnsetValue && values[3] != null)
            {
                // The dictionary is keyed by the cabinet's Name, not by the cabinet object.
                string currentFileCabinet = ((DWFileCabinet)values[1]).Name;
                if ((values[0] as IDictionary).Contains(currentFileCabinet))
                {
                    List<DWVariable> listConditions = new List<DWVariable>();

                    if ((Type)values[2] != typeof(DWUser) &&
                        (Type)values[2] != typeof(DWRole) &&
                        (Type)values[2] != typeof(DWSubstitutionRule) &&
                        (Type)values[2] != typeof(List<DWUser>) &&
                        (Type)values[2] != typeof(List<DWRole>) &&
                        (Type)values[2] != typeof(List<DWSubstitutionRule>))
                    {
                        // Types other than decimal or DateTime fall to the last branch, which
                        // copies the cabinet's whole list unfiltered.
                        if ((Type)values[2] == typeof(decimal))
                        {
                            var allvariables = (values[0] as IDictionary)[currentFileCabinet] as List<DWVariable>;
                            // The && short-circuits, so AdditionalParameter is parsed only for
                            // decimal fields, and non-integer text there throws. With values[3] =
                            // 4, a field whose parameter is "2" is kept and one with "6" is
                            // dropped. Keyword fields always pass, and values[3] must be a boxed
                            // int for the unboxing to work.
                            listConditions = new List<DWVariable>(allvariables.Where(f => (f.ValueType == (Type)values[2] && Int32.Parse(f.AdditionalParameter.ToString()) <= (int)values[3]) || f.RalviVikType.ToString() == "Keyword"));
                        }
                        else if ((Type)values[2] == typeof(DateTime))
                        {
                            var allvariables = (values[0] as IDictionary)[currentFileCabinet] as List<DWVariable>;
                            // Keeps DateTime fields and every Keyword field.
                            listConditions = new List<DWVariable>(allvariables.Where(f => (f.ValueType == (Type)values[2] || f.RalviVikType.ToString() == "Keyword")));
                        }
                        else
                            listConditions = new List<DWVariable>((values[0] as IDictionary)[currentFileCabinet] as List<DWVariable>);

                    }
                    else
                        listConditions = new List<DWVariable>((values[0] as IDictionary)[currentFileCabinet] as List<DWVariable>).Where(f => (f.ValueType == typeof(string) && f.RalviVikType.ToString() != "Memo")).ToList();

                    return new ListCollectionView(listConditions.OrderBy(s => s.DisplayName).OrderBy(w => w.IsFCSystemField).ToList()) { GroupDescriptions = { new PropertyGroupDescription("IsFCSystemField") } };
                }
            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
