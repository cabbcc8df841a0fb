using System;
using System.Globalization;

namespace DrabeTia.Client
{
    /// <summary>
    /// Reads a value that may be missing (null, DBNull) or of another type (a field of a job row,
    /// a setting) as a string, number or flag: a missing or unreadable value gives "", 0 or false.
    /// </summary>
    public static class Utility
    {
        public static string GetSafeString(object value)
        {
            if (value == null || value is DBNull)
                return String.Empty;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int GetSafeInt(object value)
        {
            if (value == null || value is DBNull)
                return 0;
            try
            {
                if (value is string)
                {
                    double number;
                    return Double.TryParse((string)value, NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? (int)number : 0;
                }
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Numbers are true when not 0; texts are "True"/"False" or numbers.</summary>
        public static bool GetSafeBool(object value)
        {
            if (value == null || value is DBNull)
                return false;
            if (value is bool)
                return (bool)value;
            var text = value as string;
            if (text != null)
            {
                bool flag;
                if (Boolean.TryParse(text.Trim(), out flag))
                    return flag;
                return GetSafeInt(text) != 0;
            }
            try
            {
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
