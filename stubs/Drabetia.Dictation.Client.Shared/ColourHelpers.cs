// Stand-in for ColourHelpers of the dictation client shared library (Drabetia.Dictation.Client.Shared), which
// is not in the repository: colours between WPF (System.Windows.Media) and Windows Forms (System.Drawing),
// and a saved colour text read back.
using System;
using System.Windows.Media;
using DrawingColor = System.Drawing.Color;
using MediaColor = System.Windows.Media.Color;

namespace Drabetia.Dictation.Client.Shared
{
    public static class ColourHelpers
    {
        /// <summary>The colour a text names ("#AARRGGBB", "#RRGGBB" or a colour name); otherwise the fallback.</summary>
        public static MediaColor ParseColor(string text, MediaColor fallback)
        {
            if (String.IsNullOrWhiteSpace(text))
            {
                return fallback;
            }

            try
            {
                return (MediaColor)ColorConverter.ConvertFromString(text.Trim());
            }
            catch (FormatException)
            {
                return fallback;
            }
        }

        public static DrawingColor ToWindowsFormsColor(this MediaColor colour)
        {
            return DrawingColor.FromArgb(colour.A, colour.R, colour.G, colour.B);
        }

        public static DrawingColor ToWindowsFormsColor(this SolidColorBrush brush)
        {
            return brush.Color.ToWindowsFormsColor();
        }

        public static MediaColor ToWpfColor(this DrawingColor colour)
        {
            return MediaColor.FromArgb(colour.A, colour.R, colour.G, colour.B);
        }

        public static SolidColorBrush ToSolidColorBrush(this DrawingColor colour)
        {
            return new SolidColorBrush(colour.ToWpfColor());
        }
    }
}
