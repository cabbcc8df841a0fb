/*
 * Code-behind for a rich text editor used to correct speech recognition text, where text elements
 * carry Speech start and end timing values. Before a key replaces a selection, the selected word's
 * timing is remembered; on the following text change it is copied onto the edited element if that
 * element has none, and locally set foreground and background colours are removed. A click on a
 * timed word passes its start time to the view model, and a double-click drops the last position
 * of a multi-word selection. When the view model's Document changes, the editor shows the new
 * document.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DrabeTia.Client.Modules.SpeechRecognition.Models;

namespace DrabeTia.Client.Modules.SpeechRecognition.Views
{
    /// <summary>
    /// Interaction logic for SpeechRecognitionCorrection.xaml
    /// </summary>
    public partial class SpeechRecognitionCorrection
    {
        /// <summary>
        /// Timing captured by OnPreviewKeyDown and used at most once by OnTextChanged, which clears
        /// it after applying it.
        /// </summary>
        private AudioPosition currentWord;

        public SpeechRecognitionCorrection(SpeechCorrectionModel model)
        {
            // Set before InitializeComponent, so the DataContext and the PropertyChanged
            // subscription already exist while the XAML loads.
            ViewModel = model;

            InitializeComponent();

            textBox.PreviewMouseLeftButtonDown += OnEditorMouseClick;
            textBox.MouseDoubleClick += OnMouseDoubleClick;
            textBox.PreviewKeyDown += OnPreviewKeyDown;
            textBox.TextChanged += OnTextChanged;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs args)
        {
            var dependencyObject = textBox.Selection.Start.Parent;

            if (dependencyObject == null) 
                return;

            var start = Speech.GetStart(dependencyObject);

            // The element under the caret has no timing (any start of -1 or below), so it takes
            // the remembered word's; for example, typing over a word timed 2.5 to 3.1 leaves the
            // edited element timed 2.5 to 3.1.
            if (!(start > -1) && currentWord != null)
            {
                Speech.SetStart(dependencyObject, currentWord.Start);
                Speech.SetEnd(dependencyObject, currentWord.End);
                currentWord = null;
            }

            // Every local Foreground or Background value on the edited element is reset, so its
            // colouring comes from inherited values again.
            var localValueEnumerator = dependencyObject.GetLocalValueEnumerator();
            while (localValueEnumerator.MoveNext())
            {
                var current = localValueEnumerator.Current;
                if (current.Property.Equals(TextElement.ForegroundProperty)
                    || current.Property.Equals(TextElement.BackgroundProperty))
                {
                    dependencyObject.SetValue(current.Property, DependencyProperty.UnsetValue);
                }
            }
        }

        /// <summary>
        /// Before a key replaces a selection, the selected word's timing is remembered for
        /// OnTextChanged; any other key press clears the remembered value.
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs args)
        {
            // Cleared on every key, so a timing left over from an earlier key is never applied.
            currentWord = null;

            if (textBox.Selection.IsEmpty)
                return;

            var dependencyObject = textBox.Selection.Start.Parent;

            var start = Speech.GetStart(dependencyObject);

            // A negative start means the selected element carries no timing, so there is nothing
            // to remember.
            if (start < 0)
                return;

            var end = Speech.GetEnd(dependencyObject);

            currentWord = new AudioPosition(start, end);
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs args)
        {
            if (textBox.Selection.IsEmpty)
                return;

            // LastIndexOf returns -1 when there is no space and 0 when the only space is first, so
            // only selections with a space after the first character are trimmed.
            if (textBox.Selection.Text.LastIndexOf(" ", StringComparison.Ordinal) <= 0)
                return;

            var start = textBox.Selection.Start;

            // Moves the end back one position, so a selection of "hello " becomes "hello"; null
            // means no such position exists.
            var end = textBox.Selection.End.GetPositionAtOffset(-1, LogicalDirection.Backward);

            if (end == null)
                return;

            textBox.Selection.Select(start, end);
        }

        public SpeechRecognitionCorrection()
            : this(new SpeechCorrectionModel())
        {
            
        }

        private void OnEditorMouseClick(object sender, MouseButtonEventArgs args)
        {
            // When mouse navigation is disabled, clicks only place the caret.
            if (!ViewModel.IsMouseNavigationEnabled)
                return;

            var textPointer = textBox.GetPositionFromPoint(args.GetPosition(this), true);

            if (textPointer == null || textPointer.Parent == null)
                return;

            var start = Speech.GetStart(textPointer.Parent);

            if (start < 0)
                return;

            // Edit and index are always sent as 0; only the start time varies.
            var edit = 0.0;

            var index = 0;

            ViewModel.OnWordClicked(new WordClickedEventArgs(index, start, edit));
        }

        public SpeechCorrectionModel ViewModel
        {
            get
            {
                return DataContext as SpeechCorrectionModel;
            }

            set
            {
                // Unsubscribes from the previous model before replacing it, so that model no
                // longer updates this editor's document.
                if (DataContext != null && ViewModel != null)
                {
                    ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                }

                DataContext = value;

                if (value != null)
                {
                    value.PropertyChanged += ViewModelOnPropertyChanged;
                }
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only a Document change replaces the editor content; other properties are ignored.
            if (args.PropertyName != "Document")
                return;

            if (ViewModel == null)
                return;

            textBox.Document = ViewModel.Document;
        }

        private void UndoCommandOnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copies the command's current CanExecute result into the model.
            ViewModel.IsUndoEnabled = e.CanExecute;
        }

        private void RedoCommandOnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            ViewModel.IsRedoEnabled = e.CanExecute;
        }

        /// <summary>
        /// Immutable start and end timing pair for one word.
        /// </summary>
        private class AudioPosition
        {
            public readonly double Start;

            public readonly double End;

            public AudioPosition(double start, double end)
            {
                Start = start;

                End = end;
            }
        }
    }
}
