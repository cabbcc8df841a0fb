// Stand-in for the configuration framework of the dictation core library
// (Drabetia.Dictation.Core.Services.Serialization), which is not in the repository: turns a setting's stored
// text into the property's type and back (numbers and dates invariant first; booleans also as 1/0/-1;
// enums by name or number).
using System;
using System.ComponentModel;
using System.Globalization;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public static class SettingValueConverter
    {
        public static bool TryConvert(string text, Type type, out object value)
        {
            value = null;
            var target = Nullable.GetUnderlyingType(type) ?? type;

            if (target == typeof(string))
            {
                value = text;
                return true;
            }

            if (String.IsNullOrEmpty(text))
            {
                return false;
            }

            text = text.Trim();
            if (target == typeof(bool))
            {
                int number;
                if (Int32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    value = number != 0;
                    return true;
                }

                bool flag;
                if (Boolean.TryParse(text, out flag))
                {
                    value = flag;
                    return true;
                }

                return false;
            }

            if (target.IsEnum)
            {
                try
                {
                    value = Enum.Parse(target, text, true);
                    return true;
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }

            if (target == typeof(DateTime))
            {
                DateTime date;
                if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    value = date;
                    return true;
                }

                return false;
            }

            var converter = TypeDescriptor.GetConverter(target);
            foreach (var culture in new[] { CultureInfo.InvariantCulture, CultureInfo.CurrentCulture })
            {
                try
                {
                    value = converter.ConvertFromString(null, culture, text);
                    return true;
                }
                catch (Exception e) when (e is FormatException || e is NotSupportedException || e.InnerException is FormatException || e.InnerException is OverflowException)
                {
                }
            }

            return false;
        }

        public static string ToText(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is DateTime)
            {
                return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
