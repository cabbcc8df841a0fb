// Stand-in for the value helpers of the dictation data library (Drabetia.Dictation.Data), which is not in the
// repository: safe readings of database values and texts that may be null, DBNull or malformed.
using System;
using System.Globalization;

namespace Drabetia.Dictation.Data
{
    public static class ValueExtensions
    {
        /// <summary>The value as text; null and DBNull give an empty string.</summary>
        public static string GetSafeString(this object value)
        {
            return value == null || value == DBNull.Value ? String.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The text as a number (invariant, so "7.5" is 7.5); anything else gives 0.</summary>
        public static double GetSafeDouble(this string value)
        {
            double result;
            return Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
