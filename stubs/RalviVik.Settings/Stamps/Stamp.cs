// Stand-in for RalviVik.Settings.Stamps.Stamp of the maker's settings library: the colours a stamp may be
// written in.
using System.Collections.Generic;
using System.Drawing;

namespace RalviVik.Settings.Stamps
{
	public static class Stamp
	{
		public static List<Color> GetAllowedStampColors()
		{
			return new List<Color> { Color.Black, Color.Red, Color.Green, Color.Blue };
		}
	}
}
