/*
 * Holds three multi-value converters that filter DWVariable lists for binding. One keeps variables
 * whose value type fits a parameter type name, one passes a variable through only if it is in a
 * given list, and one removes variables already present in a second list. Each returns UnsetValue
 * when an input binding has not resolved. Converting back does nothing, except in the pass-through
 * converter, which returns the value as its single source.
 */
using RalviVik.BPW.Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class TypeToVariablesFilterMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // A null type name also falls through to the UnsetValue below.
            if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
            {

                List<DWVariable> variablesToFilter;

                if (values[0] != null)
                {
                    string paramType = values[0].ToString();

                    variablesToFilter = new List<DWVariable>((IList<DWVariable>)values[1]);

                    // Three rules apply, and the type name is compared case-insensitively only in
                    // the first. A variable whose ValueType text contains the name matches, unless
                    // the name is "decimal". Decimal variables with AdditionalParameter "0" match
                    // integer names such as "int" or "ulong". Decimal variables with any other
                    // AdditionalParameter match "float", "double" or "decimal". For example, "int"
                    // picks an int variable and a decimal variable whose parameter is "0".
                    return variablesToFilter.FindAll(
                        v => (v.ValueType.ToString().ToLower().Contains(paramType.ToLower()) && paramType != "decimal")
                        || (v.ValueType.ToString().ToLower().Contains("decimal") && v.AdditionalParameter.ToString() == "0" && (paramType == "short" || paramType == "int" || paramType == "long" || paramType == "ushort" || paramType == "uint" || paramType == "ulong") && v.AdditionalParameter.ToString() == "0")
                        || (v.ValueType.ToString().ToLower().Contains("decimal") && v.AdditionalParameter.ToString() != "0" && (paramType == "float" || paramType == "double" || paramType == "decimal"))
                        );


                }
            }

            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }

    public class TestMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue && values[0] != null && values[1] != null)
            {
                List<DWVariable> variablesToFilter = (values[1] as List<DWVariable>);
                DWVariable var = ((DWVariable)values[0]);
                // Contains uses DWVariable's default equality, so the bound variable is passed on
                // only when the list holds it; otherwise the target sees UnsetValue.
                if (variablesToFilter.Contains(var))
                {
                    return var;
                }
                return DependencyProperty.UnsetValue;
            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
                return new object[] { value };
            return new object[] { Binding.DoNothing };
        }
    }

    public class ExcludeUsedGlobalVariables : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
            {


                List<DWVariable> filteredVariables = new List<DWVariable>((IList<DWVariable>)values[0]);

                if (values[1] != null)
                    filteredVariables.RemoveAll(((List<DWVariable>)values[1]).Contains);

                return filteredVariables;

            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
