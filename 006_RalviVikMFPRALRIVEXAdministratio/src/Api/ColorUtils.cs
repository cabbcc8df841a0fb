using System.Drawing;
using System.Globalization;

namespace RalviVik.MFP.RALRIVEX.Administration.Api
{
	/// <summary>
	/// Colour helpers.
	/// </summary>
	public static class ColorUtils
	{
		/// <summary>
		/// Reads a colour written as hexadecimal ARGB ("#FF336699" or "FF336699"; six digits are
		/// taken as opaque RGB) or as a colour name ("Red").
		/// </summary>
		public static Color GetARGBColor( string color )
		{
			string hex = color.Trim().TrimStart( '#' ) ;
			int argb ;
			if( ( hex.Length == 8 || hex.Length == 6 ) &&
				int.TryParse( hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb ) )
			{
				return hex.Length == 6 ? Color.FromArgb( 255, Color.FromArgb( argb ) ) : Color.FromArgb( argb ) ;
			}
			return Color.FromName( color.Trim() ) ;
		}
	}
}
