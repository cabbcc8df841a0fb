using System;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>Converter to manage reminder bindings.</summary>
    public class UseVariableReminderConverter : IValueConverter
    {
        /// <summary>Method to represent Convert method call.</summary>
        /// <param name="value">Object value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Object parameter to be passed.</param>
        /// <param name="culture">Culture to be used.</param>
        /// <returns>Object that stores a flag.</returns>
        public object Convert(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns true when the bound value equals the bool given as the parameter, which
            // suits radio-button style bindings.
            return CompareValueWithRequiredValueToBeChecked(value, parameter);
        }

        /// <summary>Method to represent ConvertBack method call.</summary>
        /// <param name="value">Object value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Object parameter to be passed.</param>
        /// <param name="culture">Culture to be used.</param>
        /// <returns>Object that stores a flag.</returns>
        public object ConvertBack(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            // Same comparison in reverse: a checked control gives true when it matches the
            // parameter.
            return CompareValueWithRequiredValueToBeChecked(value, parameter);
        }

        /// <summary>Method to compare value with required setting.</summary>
        /// <param name="value">Variable value.</param>
        /// <param name="parameterValue">Required setting.</param>
        /// <returns> True if values are equal otherwise returns false.</returns>
        private bool CompareValueWithRequiredValueToBeChecked(object value, object parameterValue)
        {
            bool? boolValue = ConvertObjectToBool(value);
            bool? parameterBoolValue = ConvertObjectToBool(parameterValue);

            // Null on both sides counts as equal, so a null value matches a null parameter.
            return boolValue == parameterBoolValue;
        }

        /// <summary>Method to convert object to bool.</summary>
        /// <param name="parameter">Object to be converted.</param>
        /// <returns>Returns true or false if convert is successful otherwise throws invalidcast exception.</returns>
        private bool? ConvertObjectToBool(object parameter)
        {
            string stringParameter = parameter == null ? null : parameter.ToString();
            bool? result;
            bool boolValue = false;
            // Any non-null text other than "true" or "false" in any case throws, for example "1"
            // or "yes".
            if (stringParameter != null && !bool.TryParse(stringParameter, out boolValue))
            {
                throw new InvalidCastException(string.Format("Cannot convert {0} to a bool.", parameter));
            }

            // Null input maps to null rather than false, so it differs from an explicit false.
            result = stringParameter != null ? (bool?)boolValue : default(bool?);

            return result;
        }
    }
}
