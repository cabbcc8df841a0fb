/*
 * A WPF text box for editing the numeric value of a DecisionField (its DataContext) through a
 * fixed ten-digit mask that fills from the right, like a calculator. The constructor converts the
 * field's value to decimal and binds Text one way to it with an "N" format. OnGotFocus swaps that
 * display for an underscore mask with the current text right-aligned in it. Each keystroke passes
 * through OnPreviewKeyDown, OnTextInput and OnKeyUp, which re-mask the digits with textToMaskText
 * and parse them back into the field with takeStringValue, opening or closing the validation
 * tooltip. OnLostFocus commits the value as a decimal and binds the formatted display again, with
 * every separator taken from the captured thread culture.
 */
using System;
using RalviVik.Bpw.DataContracts.TaskList;
using System.Activities.Statements;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// The mask always has ten digit slots, 10 - DecimalPlace before the decimal separator and
    /// DecimalPlace after it, so the masking and parsing code handles DecimalPlace values from 0 to
    /// 10.
    /// </summary>
    public class NumericFieldTextBox : TextBox, INotifyPropertyChanged
    {
        #region Fileds and properties.

        private string _oldValue;
        /// <summary>
        /// Brush put back on BorderBrush when a failed parse clears the text; it is applied only
        /// when it is not null.
        /// </summary>
        private System.Windows.Media.Brush borderColr = null; //set to null
        private int _decimalPlace;
        private string _stringValue;
        private int _intValue;
        
        /// <summary>
        /// Culture whose currency decimal and group separators are used to build and strip the
        /// mask, and whose NumberDecimalSeparator is used in the strings handed to
        /// Convert.ChangeType.
        /// </summary>
        CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
        
        /// <summary>
        /// Template parts found in OnApplyTemplate; they stay null until the template is applied,
        /// and the tooltip methods do nothing while ValidationErrorElement is null.
        /// </summary>
        public Border ValidationErrorElement = null;
        public ScrollViewer contentElement = null;
        public int startLen;
        public int startPos;

        /// <summary>
        /// Source object of the one-way Text binding: the converted decimal, or an empty string
        /// when the field has no value or conversion fails, which leaves Text empty.
        /// </summary>
        public object FieldValue;

        /// <summary>
        /// Together with isOnGotFocus, this lets OnMouseUp tell a click that brought focus to the
        /// box from a click inside a box that already had focus.
        /// </summary>
        private bool isFocusedBeforeMouseDown;
        private bool isOnGotFocus;
        public int IntValue
        {
            get { return _intValue; }
            set
            {
                _intValue = value;
                NotifyPropertyChanged("IntValue");
            }
        }
        public string StringValue
        {
            get { return _stringValue; }
            set
            {
                _stringValue = value;
                NotifyPropertyChanged("StringValue");
            }
        }
        public string OldValue
        {
            get { return _oldValue; }
            set
            {
                _oldValue = value;
                NotifyPropertyChanged("OldValue");
            }
        }
        /// <summary>
        /// Read from the field's AdditionalParameter in the constructor and used as the count of
        /// digits after the decimal separator in the mask, the parse and the "N" display format.
        /// </summary>
        public int DecimalPlace
        {
            get { return _decimalPlace; }
            set
            {
                _decimalPlace = value;
                NotifyPropertyChanged("DecimalPlace");
            }
        }
        public System.Windows.Media.Brush BorderColr
        {
            get { return borderColr; }
            set
            {
                borderColr = value;
                NotifyPropertyChanged("BorderColr");
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets the layout and language, takes the decimal-place count from the field, normalises
        /// field.Value to decimal and binds Text to it in display form; the field becomes the
        /// DataContext that every later handler casts back to DecisionField.
        /// </summary>
        public NumericFieldTextBox(DecisionField field)
        {
            this.Margin = new Thickness(-3, 2, 0, 4);
            this.Width = double.NaN;
            this.Height = 30;
             currentCulture = Thread.CurrentThread.CurrentCulture;
            // Sets the element language to the same culture that supplies the separators.
            this.Language = XmlLanguage.GetLanguage(currentCulture.Name);
            this.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.TextWrapping = System.Windows.TextWrapping.NoWrap;
            this.DataContext = field;
            // int.Parse throws when AdditionalParameter is not an integer string, so the field
            // must carry a valid count.
            this.DecimalPlace = int.Parse(field.AdditionalParameter.ToString());

            Type checkedType = typeof(decimal);
            // With DecimalPlace 2 and a stored 3.14159, the value is rounded to 3.14 and written
            // back to the field; a value that cannot be converted leaves the field unchanged and
            // the display empty.
            if (this.DecimalPlace > 0 && field.Value != null)
            {
                try
                {
                    object result = Convert.ChangeType(field.Value, checkedType, currentCulture);
                    field.Value = result != null ? Math.Round((decimal)result, this.DecimalPlace) : new decimal(0);
                    FieldValue = field.Value;
                }
                catch (Exception)
                {
                    FieldValue = string.Empty;
                }
            }
            else
            {
                // No rounding happens here, so with DecimalPlace 0 a stored 3.7 stays 3.7 in the
                // field, and only the N0 display shows it as 4.
                try
                {
                    if (field.Value != null)
                    {
                        object result = Convert.ChangeType(field.Value, checkedType, currentCulture);
                        field.Value = result != null ? result : 0;
                        FieldValue = field.Value;
                    }
                    else
                    {
                        FieldValue = string.Empty;
                    }
                }
                catch (Exception)
                {
                    FieldValue = string.Empty;
                }
            }
            
            this.StringValue = this.FieldValue.ToString();

            // The binding has no path, so Text shows FieldValue itself formatted as, for example,
            // "N2"; FieldValue is a new object on each commit, so OnLostFocus has to build the
            // binding again.
            Binding bind = new Binding
            {
                Source = this.FieldValue,
                Mode = BindingMode.OneWay,
                StringFormat = "N" + this.DecimalPlace,
                ConverterCulture = this.currentCulture
            };
            this.SetBinding(TextBox.TextProperty, bind);
        }
        #endregion

        #region Events handlers.
        /// <summary>
        /// Looks up the named template parts, then reopens the tooltip if the field already carries
        /// a validation error, because openToolTip can reach the tooltip only once
        /// ValidationErrorElement has been found.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            contentElement = this.GetTemplateChild("ContentElement") as ScrollViewer;
            ValidationErrorElement = this.GetTemplateChild("ValidationErrorElement") as Border;
            if ((this.DataContext as DecisionField).HasValidationError)
            {
                openToolTip();
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.startPos = this.SelectionStart;
        }
        /// <summary>
        /// Preview key down from element
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            int start = this.SelectionStart;
            int length = this.SelectionLength;
            // When Backspace has no selection and the character before the caret is a decimal or
            // group separator, the caret moves left past it so that the digit before it is
            // deleted. In "__,__1,234.50" with the caret after '.', the caret moves before '.',
            // and the '4' is removed.
            if (this.SelectionLength == 0 && this.SelectionStart != 0 && e.Key == Key.Back)
            {
                if (this.Text[this.SelectionStart - 1] == (this.currentCulture.NumberFormat.CurrencyDecimalSeparator).ToCharArray()[0] ||
                        this.Text[this.SelectionStart - 1] == (this.currentCulture.NumberFormat.CurrencyGroupSeparator).ToCharArray()[0])
                {
                    this.SelectionStart = this.SelectionStart - 1;
                }
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Runs after a key has changed the text: it re-masks the result, puts the caret back and
        /// parses the value into the field.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            int start = this.SelectionStart;
            int length = this.SelectionLength;
            textToMaskText(this.Text);
            e.Handled = false;
            if (e.Key == Key.Back)
            {
                // A Backspace removes one character, and re-masking pads the text back to full
                // length with a '_' on the left, so the caret moves one place right to stay after
                // the same digit. For "__,__1,234.5" with the caret at 12, re-masking gives
                // "__,___,123.45" and the caret goes to 13, the end.
                this.SelectionStart = start + 1 + length;
            }
            else if (e.Key != Key.Left && e.Key != Key.Right)
            {
                // Left and Right are left out so the caret keeps the position the arrow key moved
                // it to.
                this.SelectionStart = start;
                this.SelectionLength = length;
            }
            this.takeStringValue(this.Text);
        }

        /// <summary>
        /// Filters typed text: digits are inserted and the text is re-masked, '-' toggles a leading
        /// minus, '+' removes it, and any other character only deletes the current selection.
        /// </summary>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            int start = this.SelectionStart;
            int length = this.SelectionLength;
            string newText = string.Empty;
            // Counts the digits already entered by stripping the sign, the fixed "0" before the
            // separator when DecimalPlace is 10, the underscores and the separators.
            string check = this.Text;
            check = check.Replace("-", string.Empty);
            if (this.DecimalPlace == 10 && check.StartsWith("0" + this.currentCulture.NumberFormat.CurrencyDecimalSeparator, StringComparison.Ordinal))
            {
                check = check.Remove(0, 1);
            }
            check = check.Replace("_", string.Empty);
            check = check.Replace(this.currentCulture.NumberFormat.CurrencyDecimalSeparator, string.Empty);
            check = check.Replace(this.currentCulture.NumberFormat.CurrencyGroupSeparator, string.Empty);
            // Ten digits fill every mask slot, so no further character is passed to the base
            // handler and the text stays as it is.
            if (check.Length >= 10)
            {
                newText = this.Text.Remove(this.SelectionStart, this.SelectionLength);
            }
            else
            {
                if (!string.IsNullOrEmpty(e.Text))
                {
                    // Only the first character of the input is checked.
                    if (Char.IsDigit(e.Text.ToCharArray()[0]) || e.Text == "-" || e.Text == "+")
                    {
                        if (e.Text != "-" && e.Text != "+")
                        {
                            // The base handler inserts the digit at the caret, and textToMaskText
                            // then shifts the digits into their slots. Typing 5 at the end of
                            // "__,___,___.__" gives "__,___,___._5".
                            base.OnTextInput(e);
                            newText = this.Text;
                        }
                        else if (e.Text == "-")
                        {
                            // A '-' on text that already starts with '-' removes it and moves the
                            // caret one left; otherwise a '-' is prepended and the caret moves one
                            // right.
                            if (!string.IsNullOrEmpty(this.Text))
                            {
                                char first = this.Text[0];
                                if (first.ToString() == "-")
                                {
                                    newText = this.Text.Remove(0, 1);
                                    start--;
                                }
                                else
                                {
                                    newText = "-" + this.Text;
                                    start++;
                                }
                            }
                            else
                            {
                                newText = "-" + this.Text;
                                start++;
                            }
                        }
                        else if (e.Text == "+")
                        {
                            // '+' makes the value positive by dropping a leading '-', with the
                            // same caret adjustment; on a positive or empty text it changes
                            // nothing.
                            if (!string.IsNullOrEmpty(this.Text))
                            {
                                char first = this.Text[0];
                                if (first.ToString() == "-")
                                {
                                    newText = this.Text.Remove(0, 1);
                                    start--;
                                }
                                else
                                {
                                    newText = this.Text;
                                }
                            }
                            else
                            {
                                newText = this.Text;
                            }

                        }
                    }
                    else
                    {
                        // Characters that are not digits or signs are discarded, but any selected
                        // text is still removed.
                        newText = this.Text.Remove(this.SelectionStart, this.SelectionLength);
                    }
                    this.textToMaskText(newText);
                    // start is the caret position before the input, adjusted for a sign change;
                    // adding length puts the caret after what was selected, and because the
                    // re-masked text keeps a fixed length the caret ends where it was.
                    this.SelectionStart = Math.Max(0, start + length);
                    this.SelectionLength = 0;
                }
                this.takeStringValue(this.Text);
                // Subscribers are notified after every handled input, whether or not parsing
                // succeeded.
                this.OnValueStingChangeEvent(this);
            }
        }

        /// <summary>
        /// Rebuilds the masked text from any string by reducing it to its digits and laying them
        /// into the slots from the right, padding empty slots with '_'. The result is written to
        /// Text. A DecimalPlace above 10 matches no branch and leaves Text unchanged.
        /// </summary>
        protected void textToMaskText(string newText)
        {
            bool isNeagtive = false;
            if (!string.IsNullOrEmpty(newText))
            {
                if (newText[0].ToString() == "-")
                {
                    isNeagtive = true;
                }
            }
            string newTextMask = string.Empty;
            newText = newText.Replace("-", string.Empty);
            // With DecimalPlace 10 the mask starts with a fixed "0" and separator; that "0" is not
            // an entered digit, so it is dropped before the digits are counted.
            if (this.DecimalPlace == 10 && newText.StartsWith("0" + this.currentCulture.NumberFormat.CurrencyDecimalSeparator, StringComparison.Ordinal))
            {
                newText = newText.Remove(0, 1);
            }
            newText = newText.Replace("_", string.Empty);
            newText = newText.Replace(this.currentCulture.NumberFormat.CurrencyDecimalSeparator, string.Empty);
            newText = newText.Replace(this.currentCulture.NumberFormat.CurrencyGroupSeparator, string.Empty);

            // Zero decimals give the mask "_,___,___,___". The digits "12345" become
            // "_,___,_12,345". The single leading slot is filled only when exactly one digit is
            // left after the three groups, so any longer remainder is dropped.
            if (this.DecimalPlace == 0)
            {
                string first3 = string.Empty;
                string second3 = string.Empty;
                string third3 = string.Empty;
                string fourth = string.Empty;
                if (newText.Length > 3)
                {
                    first3 = newText.Substring(newText.Length - 3, 3);
                    newText = newText.Remove(newText.Length - 3, 3);
                }
                else
                {
                    first3 = newText;
                    newText = string.Empty;
                }
                if (newText.Length > 3)
                {
                    second3 = newText.Substring(newText.Length - 3, 3);
                    newText = newText.Remove(newText.Length - 3, 3);
                }
                else
                {
                    second3 = newText;
                    newText = string.Empty;
                }

                if (newText.Length > 3)
                {
                    third3 = newText.Substring(newText.Length - 3, 3);
                    newText = newText.Remove(newText.Length - 3, 3);
                }
                else
                {
                    third3 = newText;
                    newText = string.Empty;
                }

                if (newText.Length == 1)
                {
                    fourth = newText;
                    newText = string.Empty;
                }
                newTextMask += (new String('_', 1 - fourth.Length) + fourth);
                newTextMask = newTextMask + this.currentCulture.NumberFormat.CurrencyGroupSeparator + (new String('_', 3 - third3.Length) + third3);
                newTextMask = newTextMask + this.currentCulture.NumberFormat.CurrencyGroupSeparator + (new String('_', 3 - second3.Length) + second3);
                newTextMask = newTextMask + this.currentCulture.NumberFormat.CurrencyGroupSeparator + (new String('_', 3 - first3.Length) + first3);

                if (isNeagtive)
                {
                    newTextMask = newTextMask.Insert(0, "-");
                }
                this.Text = newTextMask;
            }
            else if (this.DecimalPlace < 10)
            {
                // The last DecimalPlace digits form the fraction, padded on the left with '_'.
                // With DecimalPlace 2 and the digits "12345", the fraction is "45", the loop adds
                // ",123" and ",___", and the two-slot leading part gives "__,___,123.45".
                string decimalPart = string.Empty;
                if (newText.Length > this.DecimalPlace)
                {
                    decimalPart = newText.Substring(newText.Length - this.DecimalPlace, this.DecimalPlace);
                    newText = newText.Remove(newText.Length - this.DecimalPlace, this.DecimalPlace);
                }
                else
                {
                    decimalPart = newText;
                    newText = string.Empty;
                }
                newTextMask = newTextMask + this.currentCulture.NumberFormat.CurrencyDecimalSeparator + (new String('_', this.DecimalPlace - decimalPart.Length) + decimalPart);
                for (int i = 0; i < ((10 - this.DecimalPlace) / 3); i++)
                {
                    string part = string.Empty;
                    if (newText.Length - 3 > 0)
                    {
                        part = newText.Substring(newText.Length - 3, 3);
                        newText = newText.Remove(newText.Length - 3, 3);
                    }
                    else
                    {
                        part = newText;
                        newText = string.Empty;
                    }
                    newTextMask = this.currentCulture.NumberFormat.CurrencyGroupSeparator + (new String('_', 3 - part.Length) + part) + newTextMask;
                }
                // The leading part keeps only the last (10 - DecimalPlace) % 3 of the remaining
                // digits, so digits beyond the mask's ten slots are dropped.
                if ((10 - this. DecimalPlace) % 3 != 0)
                {
                    newText = newText.Substring(Math.Max(0, newText.Length - (10 - this.DecimalPlace) % 3));
                    newTextMask = (new String('_',((10 - this.DecimalPlace) % 3 )- newText.Length)) + newText + newTextMask;
                }

                if (isNeagtive)
                {
                    newTextMask = newTextMask.Insert(0, "-");
                }
                this.Text = newTextMask;
            }
            else if (this.DecimalPlace == 10)
            {
                // Ten decimals leave no integer slots: the text is "0", the separator, and ten
                // fraction slots filled from the right.
                string decimalPart = string.Empty;
                if (newText.Length > this.DecimalPlace)
                {
                    decimalPart = newText.Substring(newText.Length - this.DecimalPlace, this.DecimalPlace);
                    newText = newText.Remove(newText.Length - this.DecimalPlace, this.DecimalPlace);
                }
                else
                {
                    decimalPart = newText;
                    newText = string.Empty;
                }
                // The integer 0 is concatenated with the separator string, so this starts with the
                // character "0".
                newTextMask = 0 + this.currentCulture.NumberFormat.CurrencyDecimalSeparator + (new String('_', this.DecimalPlace - decimalPart.Length) + decimalPart);
                if (isNeagtive)
                {
                    newTextMask = newTextMask.Insert(0, "-");
                }
                this.Text = newTextMask;
            }
        }

        /// <summary>
        /// Parses masked text into the field's value. It keeps the digits, puts a
        /// NumberDecimalSeparator before the last DecimalPlace of them and converts the result to
        /// int when AdditionalParameter is "0", otherwise to decimal. Success sets StringValue and
        /// clears the error flag and tooltip; failure clears the value and shows the error.
        /// </summary>
        protected void takeStringValue(string currentText)
        {
            if (!string.IsNullOrEmpty(currentText))
            {
                bool isNegative = false;
                string currentTextInput = currentText;
                if (currentTextInput[0] == '-')
                {
                    isNegative = true;
                    currentTextInput = currentTextInput.Remove(0, 1);
                }
                currentTextInput = currentTextInput.Replace("_", string.Empty);
                currentTextInput = currentTextInput.Replace(this.currentCulture.NumberFormat.CurrencyDecimalSeparator, string.Empty);
                currentTextInput = currentTextInput.Replace(this.currentCulture.NumberFormat.CurrencyGroupSeparator, string.Empty);

                int lenOfInput = currentTextInput.Length;
                if (lenOfInput > 0)
                {
                    string resultInput = string.Empty;
                    // The insert position counts from the right, so "123450" with DecimalPlace 2
                    // becomes "1234.50".
                    if (currentTextInput.Length > this.DecimalPlace)
                    {
                        if (this.DecimalPlace > 0)
                        {
                            resultInput = currentTextInput.Insert(currentTextInput.Length - this.DecimalPlace, this.currentCulture.NumberFormat.NumberDecimalSeparator);
                        }
                        else
                        {
                            resultInput = currentTextInput;
                        }
                        currentTextInput = currentTextInput.Insert(currentTextInput.Length - this.DecimalPlace, this.currentCulture.NumberFormat.CurrencyDecimalSeparator);
                    }
                    else
                    {
                        // With too few digits, zeros are added on the left up to DecimalPlace + 1
                        // digits so that there is a whole-number digit. With DecimalPlace 2, "5"
                        // becomes "005", which gives "0.05".
                        currentTextInput = new string('0',(this.DecimalPlace - currentTextInput.Length +1)) + currentTextInput;
                        if (this.DecimalPlace > 0)
                        {
                            resultInput = currentTextInput.Insert(currentTextInput.Length - this.DecimalPlace, this.currentCulture.NumberFormat.NumberDecimalSeparator);
                        }
                        else
                        {
                            resultInput = currentTextInput;
                        }
                    }

                    Type checkedType = (this.DataContext as DecisionField).AdditionalParameter.ToString() == "0" ? typeof(int) : typeof(decimal); ;
                    try
                    {
                        resultInput = isNegative ? "-" + resultInput : resultInput;
                        // Conversion can overflow: with no decimals, ten digits such as
                        // "9999999999" exceed int.MaxValue, so the catch path marks the field as
                        // invalid.
                        object result = Convert.ChangeType(resultInput, checkedType, currentCulture);
                        (this.DataContext as DecisionField).Value = result;
                        if (result == null)
                        {
                            this.StringValue = result.ToString();
                            if (borderColr != null)
                                this.BorderBrush = borderColr;
                        }
                        else
                        {
                            (this.DataContext as DecisionField).Value = result;
                            this.StringValue = result.ToString();
                        }
                        (this.DataContext as DecisionField).HasValidationError = false;
                        // The tooltip element is kept, so a later error can reopen the tooltip.
                        closeToolTip(false);
                    }
                    catch (Exception ex)
                    {
                        (this.DataContext as DecisionField).Value = null;
                        // On a failed parse, StringValue and field.Value are cleared and the
                        // tooltip shows the field mask's error text.
                        this.StringValue = string.Empty;

                        openToolTip();
                        (this.DataContext as DecisionField).HasValidationError = true;
                    }
                }
                else
                {
                    // Text made only of underscores and separators clears StringValue but leaves
                    // field.Value as it was.
                    this.StringValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// Hides the tooltip attached to the error border. With isCallDestroy true, the border
        /// reference is also dropped, so later open and close calls do nothing until
        /// OnApplyTemplate finds it again.
        /// </summary>
        public void closeToolTip(bool isCallDestroy)
        {
            if (this.ValidationErrorElement != null)
            {
                ToolTip tooltip = ValidationErrorElement.GetValue(ToolTipService.ToolTipProperty) as ToolTip;
                if (tooltip != null)
                {
                    tooltip.IsOpen = false;
                    tooltip.Opacity = 0;
                }
            }
            if (isCallDestroy)
            {
                this.ValidationErrorElement = null;
            }
        }

        private void openToolTip()
        {
            ValidationErrorTooltip tooltip = new ValidationErrorTooltip();
            // The tooltip is read from the border's ToolTipService value and must be a
            // ValidationErrorTooltip; otherwise nothing is shown.
            if (this.ValidationErrorElement != null)
            {
                tooltip = ValidationErrorElement.GetValue(ToolTipService.ToolTipProperty) as ValidationErrorTooltip;
                if (tooltip != null)
                {
                    // The message comes from the field's FieldMask, so the field must have one
                    // when validation fails.
                    tooltip.TooltipMessage = (this.DataContext as DecisionField).FieldMask.ErrorText;
                    tooltip.IsOpen = true;
                    tooltip.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// Records focus before the base handler runs, because a click on an unfocused box gives it
        /// focus during that call.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            isFocusedBeforeMouseDown = IsFocused;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            // When this click is what gave the box focus, the caret set at the click point is
            // replaced by a caret at the end, matching where OnGotFocus put it. The flag is reset
            // so later clicks place the caret normally.
            if (isOnGotFocus && !isFocusedBeforeMouseDown)
            {
                isOnGotFocus = false;
                SelectionStart = Text.Length;
                CaretIndex = Text.Length;
            }
        }

        /// <summary>
        /// Commits the masked text: it rebuilds the plain number string the way takeStringValue
        /// does and validates it through takeStringValue, then stores a decimal in the field and
        /// rebinds the formatted display. A null argument skips the base handler but still runs the
        /// commit.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (e!=null)
                base.OnLostFocus(e);
            if (!string.IsNullOrEmpty(this.Text))
            {
                bool isNegative = false;
                string currentTextInput = this.Text;
                if (currentTextInput[0] == '-')
                {
                    isNegative = true;
                    currentTextInput = currentTextInput.Remove(0, 1);
                }
                currentTextInput = currentTextInput.Replace("_", string.Empty);
                currentTextInput = currentTextInput.Replace(this.currentCulture.NumberFormat.CurrencyDecimalSeparator, string.Empty);
                currentTextInput = currentTextInput.Replace(this.currentCulture.NumberFormat.CurrencyGroupSeparator, string.Empty);

                int lenOfInput = currentTextInput.Length;
                if (lenOfInput > 0)
                {
                    string resultInput = string.Empty;
                    if (currentTextInput.Length > this.DecimalPlace)
                    {
                        if (this.DecimalPlace > 0)
                        {
                            resultInput = currentTextInput.Insert(currentTextInput.Length - this.DecimalPlace, this.currentCulture.NumberFormat.NumberDecimalSeparator);
                        }
                        else
                        {
                            resultInput = currentTextInput;
                        }
                        currentTextInput = currentTextInput.Insert(currentTextInput.Length - this.DecimalPlace, this.currentCulture.NumberFormat.CurrencyDecimalSeparator);
                    }
                    else
                    {
                        currentTextInput = new string('0', (this.DecimalPlace - currentTextInput.Length + 1)) + currentTextInput;
                        if (this.DecimalPlace > 0)
                        {
                            resultInput = currentTextInput.Insert(currentTextInput.Length - this.DecimalPlace, this.currentCulture.NumberFormat.NumberDecimalSeparator);
                        }
                        else
                        {
                            resultInput = currentTextInput;
                        }
                    }

                    Type checkedType = typeof(decimal); ;
                    try
                    {
                        resultInput = isNegative ? "-" + resultInput : resultInput;
                        // takeStringValue strips the separators from this plain string again and
                        // re-parses it, which sets HasValidationError for input that does not fit
                        // the field's type.
                        this.takeStringValue(resultInput);
                        if ((this.DataContext as DecisionField).HasValidationError)
                        {
                            // Throwing sends a value that failed validation to the catch block,
                            // which empties the text instead of committing it.
                            throw new OverflowException();
                        }
                        // The committed value is always a decimal, even when takeStringValue has
                        // just stored an int, because this assignment replaces it.
                        object result = Convert.ChangeType(resultInput, checkedType, currentCulture);
                        (this.DataContext as DecisionField).Value = result;
                        if (result == null)
                        {
                            this.Text = string.Empty;
                            if (borderColr != null)
                                this.BorderBrush = borderColr;
                        }
                        else
                        {
                            // While editing, Text was set directly, which replaces a one-way
                            // binding, so the binding is created again on the new value.
                            // "__,__1,234.50" in an en-US culture is committed as 1234.50 and
                            // shown as "1,234.50".
                            this.FieldValue = result;
                            Binding bind = new Binding
                            {
                                Source = this.FieldValue,
                                Mode = BindingMode.OneWay,
                                StringFormat = "N" + this.DecimalPlace,
                                ConverterCulture = this.currentCulture
                            };
                            this.SetBinding(TextBox.TextProperty, bind);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Text = string.Empty;
                        if (borderColr != null)
                            this.BorderBrush = borderColr;
                    }
                }
                else
                {
                    (this.DataContext as DecisionField).Value = null;
                    // A mask with no digits clears both the field value and the text.
                    this.Text = string.Empty;
                } 
                // Puts the caret after the last character of the committed text.
                this.SelectionStart = this.Text.Length;
            }
        }

        /// <summary>
        /// Replaces the formatted display with the editing mask, with the current text
        /// right-aligned into it, and places the caret at the end.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Builds the empty mask from the right: with DecimalPlace 2 there are 8 integer slots,
            // giving two ",___" groups, a two-slot lead and ".__", so "__,___,___.__".
            int maskIntegerLenght = 10 - this.DecimalPlace;
            string mask = string.Empty;
            for (int i = 0; i < maskIntegerLenght / 3; i++)
            {
                mask = this.currentCulture.NumberFormat.CurrencyGroupSeparator + new String('_', 3) + mask; 
            }
            if (maskIntegerLenght % 3 != 0)
            {
                mask = new String('_', maskIntegerLenght % 3) + mask;
            }
            // With DecimalPlace 10 there are no integer slots, so the mask starts with the fixed
            // "0" that textToMaskText also writes and strips.
            if (maskIntegerLenght == 0)
            {
                mask = "0";
            }
            if (this.DecimalPlace > 0)
            {
                mask = mask + this.currentCulture.NumberFormat.CurrencyDecimalSeparator + new String('_', this.DecimalPlace);
            }
            if (!string.IsNullOrEmpty(this.Text))
            {
                bool isNegative = false;
                if (this.Text[0] == '-')
                {
                    isNegative = true;
                    // The sign is taken off before alignment and put back in front of the finished
                    // mask.
                    this.Text = this.Text.Remove(0, 1);
                }

                if (this.DecimalPlace > 0)
                {
                    // The end of the mask is replaced by the formatted text. "1,234.50" in
                    // "__,___,___.__" gives "__,__1,234.50", because the "N" format uses the same
                    // separator positions.
                    mask = mask.Remove(mask.Length - this.Text.Length);
                    mask = mask + this.Text;
                    mask = isNegative ? "-" + mask : mask;
                }
                else
                {
                    // With zero decimals the empty mask "_,___,___,___" is 13 characters long when
                    // each group separator is one character, which this fixed length assumes.
                    mask = mask.Remove(13 - this.Text.Length);
                    mask = mask + this.Text;
                    mask = isNegative ? "-" + mask : mask;
                }
            }
            this.Text = mask;
            this.SelectionStart = mask.Length;
            // Marks this focus change so that the mouse-up ending the focusing click keeps the
            // caret at the end.
            this.isOnGotFocus = true;
            this.startPos = this.SelectionStart;
        }
        #endregion
        #region Key Up Event.
        public delegate void PressKeyUpDownHandler(KeyEventArgs e);
        public event PressKeyUpDownHandler PressKeyUpDownEvent;
        /// <summary>
        /// Passes the key arguments to PressKeyUpDownEvent subscribers, if there are any.
        /// </summary>
        protected virtual void OnPressKeyUpDownEvent(KeyEventArgs e)
        {
            if (PressKeyUpDownEvent != null)
            {
                PressKeyUpDownEvent(e);
            }
        }
        #endregion

        #region validation error event.
        public delegate void ValueStingChange(object sender);
        public event ValueStingChange ValueStingChangeEvent;
        /// <summary>
        /// Always passes this control to subscribers, whatever sender is given.
        /// </summary>
        public virtual void OnValueStingChangeEvent(object sender)
        {
            if (ValueStingChangeEvent != null)
            {
                ValueStingChangeEvent(this);
            }
        }
        #endregion

        #region PropertyChanged.
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the named property; each settable property above calls it
        /// after storing its new value.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        #endregion
    }
}
