// Stand-in for the extension methods of the dictation core library (Drabetia.Dictation.Core.ExtensionMethods),
// which is not in the repository: only the one the typist client calls, the default value a property
// declares with [DefaultValue].
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace Drabetia.Dictation.Core.ExtensionMethods
{
    public static class PropertyInfoExtensions
    {
        /// <summary>
        /// The property's [DefaultValue], converted to the property's type when it was given in another
        /// form (e.g. a string); without the attribute, the type's default.
        /// </summary>
        public static object GetDefaultValue(this PropertyInfo property)
        {
            var attribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
            var type = property.PropertyType;

            if (attribute == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }

            var value = attribute.Value;
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }

            var text = value as string;
            if (text != null)
            {
                return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
            }

            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }
    }
}
