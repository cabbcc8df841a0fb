// Stand-in for the DevExpress display format (DevExpress.Utils.FormatInfo), a third-party library no
// registry serves: a format kind and .NET format string, applied to a value to give its display text.
using System;

namespace DevExpress.Utils
{
	public class FormatInfo
	{
		public FormatType FormatType { get; set; }

		public string FormatString { get; set; }

		/// <summary>The value formatted with FormatString when a format is set, else its plain text.</summary>
		public string GetDisplayText(object value)
		{
			if(value == null || value is DBNull)
			{
				return string.Empty;
			}
			var formattable = value as IFormattable;
			if(FormatType == FormatType.None || string.IsNullOrEmpty(FormatString) || formattable == null)
			{
				return Convert.ToString(value);
			}
			return FormatString.Contains("{") ? string.Format(FormatString, value) : formattable.ToString(FormatString, null);
		}
	}
}
