// Stand-in for UpgradeHelpers.VB6.Utils (VB6 migration helpers): VB6's Format for numbers and dates, and
// the release of freed memory.
using System;
using System.Globalization;

namespace UpgradeHelpers.VB6.Utils
{
    public static class StringsHelper
    {
        /// <summary>VB6 Format(expression, style): numeric and date styles as .NET custom formats.</summary>
        public static string Format(object expression, string style)
        {
            if (expression == null || expression is DBNull)
                return string.Empty;
            var formattable = expression as IFormattable;
            if (formattable == null)
                return expression.ToString();
            return formattable.ToString(style, CultureInfo.CurrentCulture);
        }
    }

    public static class MemoryHelper
    {
        /// <summary>Frees what is no longer referenced, finalizers included.</summary>
        public static void ReleaseMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
