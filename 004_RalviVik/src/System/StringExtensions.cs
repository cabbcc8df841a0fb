/*
 * Extension that truncates a string to maxLength characters; null yields null, and shorter strings
 * are returned unchanged.
 */
namespace System
{
    public static class StringExtensions
    {
        public static string Limit(this string s, int maxLength)
        {
            if (s == null)
            {
                return null;
            }
            if (s.Length <= maxLength)
            {
                return s;
            }

            return s.Substring(0, maxLength);
        }
    }
}
