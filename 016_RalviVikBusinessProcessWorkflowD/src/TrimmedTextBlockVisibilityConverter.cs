/*
 * Returns Visible when the text of a TextBlock, or the selected value of a ComboBox, is wider than
 * the control's current rendered width, meaning the text does not fit; otherwise it returns
 * Collapsed. The natural text width comes from FormattedText built with the control's own font
 * family, style, weight, stretch and size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class TrimmedTextBlockVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Visibility.Collapsed;

            var element = (FrameworkElement)value;

            TextBlock textBlock = value as TextBlock;
            ComboBox comboBox = value as ComboBox;
            FormattedText formatedText = null;

            if (textBlock != null)
            {
                // The brush does not affect the measured width; only the typeface and font size
                // matter here.
                formatedText = new FormattedText(
                  textBlock.Text,
                  System.Globalization.CultureInfo.CurrentUICulture,
                  FlowDirection.LeftToRight,
                  new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                  textBlock.FontSize,
                  Brushes.Black);
            }
            else if (comboBox != null)
            {
                // With no selected value there is no text to trim.
                if (comboBox.SelectedValue == null)
                    return Visibility.Collapsed;
                formatedText = new FormattedText(
                  comboBox.SelectedValue.ToString(),
                  System.Globalization.CultureInfo.CurrentUICulture,
                  FlowDirection.LeftToRight,
                  new Typeface(comboBox.FontFamily, comboBox.FontStyle, comboBox.FontWeight, comboBox.FontStretch),
                  comboBox.FontSize,
                  Brushes.Black);
            }

            // Measuring with an unbounded size lets the element compute its desired size, but the
            // comparison still uses ActualWidth, which is the width from the last layout pass.
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // For example, text 180 wide in a control 120 wide gives Visible, while text 100 wide,
            // or text of equal width, gives Collapsed.
            return element.ActualWidth < formatedText.Width ? Visibility.Visible :
              Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
