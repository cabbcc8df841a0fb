using System.Windows;

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    /// <summary>
    /// Attached properties that tie a piece of the correction document (a Run) to the audio it was
    /// recognised from: Start and End in seconds (-1 when the text has no audio) and the
    /// recogniser's confidence.
    /// </summary>
    public static class Speech
    {
        public static readonly DependencyProperty StartProperty =
            DependencyProperty.RegisterAttached("Start", typeof(double), typeof(Speech), new FrameworkPropertyMetadata(-1.0));

        public static readonly DependencyProperty EndProperty =
            DependencyProperty.RegisterAttached("End", typeof(double), typeof(Speech), new FrameworkPropertyMetadata(-1.0));

        public static readonly DependencyProperty ConfidenceProperty =
            DependencyProperty.RegisterAttached("Confidence", typeof(int), typeof(Speech), new FrameworkPropertyMetadata(0));

        public static double GetStart(DependencyObject element)
        {
            return (double)element.GetValue(StartProperty);
        }

        public static void SetStart(DependencyObject element, double value)
        {
            element.SetValue(StartProperty, value);
        }

        public static double GetEnd(DependencyObject element)
        {
            return (double)element.GetValue(EndProperty);
        }

        public static void SetEnd(DependencyObject element, double value)
        {
            element.SetValue(EndProperty, value);
        }

        public static int GetConfidence(DependencyObject element)
        {
            return (int)element.GetValue(ConfidenceProperty);
        }

        public static void SetConfidence(DependencyObject element, int value)
        {
            element.SetValue(ConfidenceProperty, value);
        }
    }
}
