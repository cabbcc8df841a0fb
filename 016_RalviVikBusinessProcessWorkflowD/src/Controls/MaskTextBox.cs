/*
 * Hosts a single input child, chosen and bound when the control loads: a DatePicker when DataType
 * is DateTime and a TextBox otherwise. For the text box, typed characters, pasted text and dropped
 * text are checked against RegEx when it is set, and otherwise against a numeric parse picked by
 * DataType. Rejected input is dropped. Key-up and lost focus recolor the text red or black from
 * IsValid, and measure and arrange give the child the whole panel.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class MaskTextBox : Panel
    {
        /// <summary>
        /// Read at Loaded to pick the child and the numeric check; changing it afterwards does not
        /// rebuild the child.
        /// </summary>
        public static DependencyProperty DataTypeProperty = DependencyProperty.Register("DataType", typeof(Type), typeof(MaskTextBox), new PropertyMetadata(null));
        public Type DataType
        {
            get { return ((Type)GetValue(DataTypeProperty)); }
            set { SetValue(DataTypeProperty, value); }
        }

        /// <summary>
        /// When not empty, this pattern replaces the numeric checks for typed, pasted and dropped
        /// text; Regex.IsMatch accepts a match anywhere in the text unless the pattern is anchored.
        /// </summary>
        public static DependencyProperty RegExProperty = DependencyProperty.Register("RegEx", typeof(string), typeof(MaskTextBox), new PropertyMetadata(string.Empty));
        public string RegEx
        {
            get { return ((string)GetValue(RegExProperty)); }
            set { SetValue(RegExProperty, value); }
        }

        public static DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(Object), typeof(MaskTextBox), new PropertyMetadata(null));
        public Object Value
        {
            get { return GetValue(ValueProperty); }
            set
            {
                // Bindings and styles set this property through SetValue without calling this
                // setter, so the push below happens only for assignments made in code.
                SetValue(ValueProperty, value);
                // The value is pushed into the inner control directly as well as through the
                // binding; a null value empties it.
                if (DataType == typeof(DateTime))
                    dp.SelectedDate = value as DateTime?;
                else
                    tb.Text = value?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Both children are created once per instance and reused across Loaded events.
        /// </summary>
        TextBox tb = new TextBox();
        DatePicker dp = new DatePicker();

        public MaskTextBox()
        {
            // The child depends on DataType, so it is built on Loaded, once the properties set in
            // XAML are in place, rather than in the constructor.
            Loaded += new RoutedEventHandler(MaskTextBox_Loaded);
        }

        private void MaskTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps a repeated Loaded from adding the same child twice.
            Children.Clear();
            // The binding has no source, so the path Value resolves against the data context the
            // child inherits, not against this control's Value property.
            Binding binding = new Binding("Value");
            binding.Mode = BindingMode.TwoWay;
            // The text box keeps ListToStringConverter; the date picker branch swaps it for
            // EmptyDateConverter before binding.
            binding.Converter = new ListToStringConverter();


            if (DataType == typeof(DateTime))
            {
                dp.HorizontalAlignment = HorizontalAlignment.Stretch;
                dp.VerticalAlignment = VerticalAlignment.Stretch;

                binding.Converter = new EmptyDateConverter();

                dp.SetBinding(DatePicker.SelectedDateProperty, binding);
                Children.Add(dp);
            }
            else
            {
                tb.HorizontalAlignment = HorizontalAlignment.Stretch;
                tb.VerticalAlignment = VerticalAlignment.Stretch;
                tb.SetBinding(TextBox.TextProperty, binding);
                Children.Add(tb);

                // The paste handler is attached to this instance only, and removed first so that
                // repeated Loaded events do not add it again.
                DataObject.RemovePastingHandler(this, PastingEventHandler);
                DataObject.AddPastingHandler(this, PastingEventHandler);

                AddHandler(MaskTextBox.PreviewKeyUpEvent, new RoutedEventHandler(PreviewKeyUpEventHandler));
                AddHandler(MaskTextBox.LostFocusEvent, new RoutedEventHandler(LostFocusEventHandler));
            }
        }

        private void PastingEventHandler(object objSender, DataObjectPastingEventArgs ev)
        {
            // Only the pasted text itself is checked, not the text it would produce once inserted.
            if (!IsDataValid(ev.DataObject))
            {
                // Invalid data is swapped for an empty text object and the paste is left to
                // proceed, so nothing is inserted.
                var text = new System.Windows.DataObject();
                text.SetText(string.Empty);
                ev.DataObject = text;
                ev.Handled = false;
            }
        }

        public void LostFocusEventHandler(object sender, RoutedEventArgs e)
        {
            SetColor(!IsValid);
        }

        public void PreviewKeyUpEventHandler(object sender, RoutedEventArgs e)
        {
            SetColor(!IsValid);
        }

        protected override void OnDrop(DragEventArgs e)
        {
            e.Handled = !IsDataValid(e.Data);
            base.OnDrop(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (!IsDataValid(e.Data))
            {
                e.Handled = true;
                e.Effects = DragDropEffects.None;
            }
            base.OnDragEnter(e);
        }

        /// <summary>
        /// Shared by paste and drop. Null data, missing text or whitespace is rejected, and with
        /// RegEx set the pattern decides. Otherwise int and Int64 need a whole number above zero,
        /// and the float types need a float above zero. Any other DataType with no RegEx rejects
        /// everything. Example: for Int64, "12" passes, while "0", "-5" and "1.5" fail.
        /// </summary>
        bool IsDataValid(IDataObject data)
        {
            if (data == null)
                return false;

            var stringDataSrc = data.GetData(DataFormats.Text) as string;
            if (string.IsNullOrEmpty(stringDataSrc?.Trim()))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(RegEx))
            {
                if(Regex.IsMatch(stringDataSrc, RegEx) == true)
                {
                    return true;
                }
            }
            else if (DataType == typeof(int) || DataType == typeof(Int64))
            {
                long _fvalue = -1;
                if (Int64.TryParse(stringDataSrc.Trim(), out _fvalue))
                {
                    if (_fvalue > 0)
                        return true;
                }
            }
            else if (DataType == typeof(float) || DataType == typeof(decimal) || DataType == typeof(Single) || DataType == typeof(Double))
            {
                float _fvalue = -1;
                if (float.TryParse(stringDataSrc.Trim(), out _fvalue))
                {
                    if (_fvalue > 0)
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Drives the red or black text. A DateTime control and empty or whitespace text are always
        /// valid. Otherwise RegEx decides when set, int and Int64 need an Int64 parse, the float
        /// types need a float parse, and any other DataType accepts any text. There is no
        /// above-zero rule here, so "-5" is valid for Int64 though a paste of it is refused.
        /// </summary>
        public bool IsValid
        {
            get
            {
                var res = true;
                if (DataType != typeof(DateTime))
                {
                    var tbValue = tb.Text.Trim();
                    if (!string.IsNullOrEmpty(tbValue))
                    {
                        res = false;

                        if (!string.IsNullOrEmpty(RegEx))
                        {
                            if (Regex.IsMatch(tbValue, RegEx) == true)
                            {
                                return true;
                            }
                        }
                        else if (DataType == typeof(int) || DataType == typeof(Int64))
                        {
                            if (Int64.TryParse(tbValue.Trim(), out long _fvalue))
                            {
                                return true;
                            }
                        }
                        else if (DataType == typeof(float) || DataType == typeof(decimal) || DataType == typeof(Single) || DataType == typeof(Double))
                        {
                            float _fvalue = -1;
                            if (float.TryParse(tbValue.Trim(), out _fvalue))
                            {
                                return true;
                            }
                        }
                        else if (DataType == typeof(DateTime))
                        {
                            DateTime _dtValue = DateTime.MinValue;
                            if (DateTime.TryParse(tbValue, out _dtValue))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }

                return res;
            }
        }


        /// <summary>
        /// The input tunnels through this panel before reaching the text box, so setting Handled
        /// here blocks the character before it is inserted. The candidate is the current text with
        /// the new input put in at the caret; a candidate that is empty after trimming is not
        /// checked.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (DataType == typeof(DateTime))
                return;

            string textBoxString = tb.Text.Insert(tb.CaretIndex, e.Text);
            if (!string.IsNullOrEmpty(textBoxString?.Trim()))
            {
                if (!string.IsNullOrEmpty(RegEx))
                {
                    if (Regex.IsMatch(textBoxString, RegEx) == false)
                    {
                        e.Handled = true;
                    }
                }

                else if (DataType == typeof(int) || DataType == typeof(Int64))
                {
                    long _fvalue = -1;
                    // Example: with Int64 and text 12, typing a gives 12a, which fails the parse,
                    // so the key is blocked; typing 3 gives 123 and is allowed.
                    if (Int64.TryParse(textBoxString.Trim(), out _fvalue) == false)
                    {
                        e.Handled = true;
                    }
                }
                else if (DataType == typeof(float) || DataType == typeof(decimal) || DataType == typeof(Single) || DataType == typeof(Double))
                {
                    float _fvalue = -1;
                    if (float.TryParse(textBoxString.Trim(), out _fvalue) == false)
                    {
                        e.Handled = true;
                    }
                }
                else if (DataType == typeof(DateTime))
                {
                    DateTime _dtValue = DateTime.MinValue;
                    SetColor(!DateTime.TryParse(textBoxString.Trim(), out _dtValue));
                }
            }
        }

        /// <summary>
        /// A new brush is made on each call, and only the text box is recolored.
        /// </summary>
        private void SetColor(bool isError)
        {
            if (isError == true)
                tb.Foreground = new SolidColorBrush(Colors.Red);
            else
                tb.Foreground = new SolidColorBrush(Colors.Black);

        }

        /// <summary>
        /// Each child is measured with all the space offered and the last one's desired size is
        /// returned; with no child yet, before Loaded, the size is zero.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var _desiredSize = new Size();

            foreach (UIElement contentElement in InternalChildren)
            {
                contentElement.Measure(availableSize);
                _desiredSize = contentElement.DesiredSize;
            }

            return _desiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Every child is placed at the top-left corner and given the full final size, so
            // children overlap rather than stack.
            foreach (UIElement element in InternalChildren)
            {
                double _elementLeft = 0;
                double _elementTop = 0;

                element.Arrange(new Rect(new Point(_elementLeft, _elementTop), finalSize));
            }

            return finalSize;
        }
    }
}
