/*
 * A WPF DatePicker bound to a DecisionField. On construction it converts the field's stored value
 * to a local DateTime and shows it as a short date. Typing is limited to digits and the arrow
 * keys, and slashes are inserted automatically after two-digit groups. Once ten characters are
 * present in a mandatory field, the text is parsed and written back to the field, and DateEnter
 * reports whether it parsed. The typing handlers are only attached in OnApplyTemplate, to the text
 * box taken from the template.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using RalviVik.Bpw.DataContracts.TaskList;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{

    public class DWBPWDatePicker : DatePicker
    {
        private DatePickerTextBox _textBox;

        public DWBPWDatePicker(DecisionField field)
        {
            DateTime dateTime;
            // A null Value becomes an empty string, which fails to parse, so Value stays null.
            if (DateTime.TryParse(field.Value != null ? field.Value.ToString() : string.Empty, out dateTime))
            {
                // An unspecified kind is labelled local without shifting the clock time; UTC
                // values are converted to local time.
                dateTime = dateTime.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dateTime, DateTimeKind.Local) : dateTime.ToLocalTime();
                field.Value = dateTime;
            }

            DataContext = field;
            textBox = new DatePickerTextBox();
            Margin = new System.Windows.Thickness(0, 2, 20, 2);


            if (field.Value != null)
            {
                DateTime dateValue;
                if (DateTime.TryParse(field.Value.ToString(), out dateValue))
                    textBox.Text = dateValue.ToShortDateString();
                else
                    textBox.Text = string.Empty;
            }
            else
                textBox.Text = string.Empty;

            SelectedDateChanged += new EventHandler<SelectionChangedEventArgs>(DWBPWDatePicker_SelectedDateChanged);

        }

        /// <summary>
        /// The field receives the text box's trimmed, uppercased text as a string, not the
        /// SelectedDate value.
        /// </summary>
        private void DWBPWDatePicker_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            (this.DataContext as DecisionField).Value = _textBox.Text.Trim().ToUpper();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Because && binds tighter than ||, this reads as Up, or any numpad digit, or any
            // top-row digit; every other key never reaches the base DatePicker.
            if (e.Key == Key.Up || e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9 || e.Key >= Key.D0 && e.Key <= Key.D9)
                base.OnKeyDown(e);
        }

        public delegate void DateEnterHandler(object sender, bool status);

        public event DateEnterHandler DateEnter;

        /// <summary>
        /// The handler always receives this control as the sender, whatever the sender argument
        /// was.
        /// </summary>
        protected virtual void OnDateEnter(object sender, bool status)
        {
            if (DateEnter != null)
                this.DateEnter(this, status);
        }


        public DatePickerTextBox textBox
        {
            get { return this._textBox; }
            set { this._textBox = value; }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            textBox = this.GetTemplateChild("TextBox") as DatePickerTextBox;
            Margin = new System.Windows.Thickness(0, 2, 20, 2);

            DecisionField field = this.DataContext as DecisionField;
            // The template's text box replaces the one built in the constructor, so the field's
            // date has to be formatted into it again.
            if (_textBox != null && field.Value != null)
            {
                DateTime dateValue;
                if (DateTime.TryParse(field.Value.ToString(), out dateValue))
                    _textBox.Text = dateValue.ToShortDateString();
                else
                    _textBox.Text = string.Empty;
            }
            else if (_textBox != null)
                _textBox.Text = string.Empty;


            if (_textBox != null)
            {

                _textBox.TextChanged += new System.Windows.Controls.TextChangedEventHandler(textBox_TextChanged);
                _textBox.GotFocus += new System.Windows.RoutedEventHandler(_textBox_GotFocus);
                _textBox.LostFocus += new System.Windows.RoutedEventHandler(_textBox_LostFocus);

                _textBox.KeyDown += new KeyEventHandler(_textBox_KeyDown);

            }

        }

        private void _textBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            DateTime currentDateTime;
            // Unparseable text is cleared when focus leaves; the field's Value is left as it was.
            if (!DateTime.TryParse(_textBox.Text.Trim(), out currentDateTime))
            {
                _textBox.Text = "";
            }
        }

        private void _textBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Digits are let through, Up and Down keep whatever Handled state they arrived with, and
        /// other keys are blocked.
        /// </summary>
        void _textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9 || e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                e.Handled = false;
            }
            else if (e.Key != Key.Up && e.Key != Key.Down)
            {
                e.Handled = true;
            }

            // Ten characters already present, as in a full "12/05/2024", block every further key,
            // digits included.
            if (_textBox.Text.Length > 9)
            {
                e.Handled = true;
            }


        }

        void textBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            var textToCheck = _textBox.Text.Trim().ToUpper();

            if (textToCheck.Length <= 10)
            {
                int tmp;

                // For example, "12" becomes "12/", and "12/05" (length 5, last two characters
                // "05") becomes "12/05/".
                if ((textToCheck.Length == 2 && int.TryParse(textToCheck, out tmp)) || (textToCheck.Length == 5 && int.TryParse(textToCheck.Substring(textToCheck.Length - 2, 2), out tmp)))
                {
                    textToCheck += "/";
                }
                // DateEnter is raised only for mandatory fields at this length; a non-mandatory
                // field gets no notification here.
                if (textToCheck.Length == 10)
                {
                    if ((this.DataContext as DecisionField).IsMandatory)
                    {
                        DateTime testDate = DateTime.Now;
                        if (DateTime.TryParse(textToCheck, out testDate))
                        {
                            (this.DataContext as DecisionField).Value = textToCheck;
                            OnDateEnter(this, true);
                        }
                        else
                        {
                            OnDateEnter(this, false);
                        }

                    }
                }
                else
                {
                    // Any length other than ten reports an incomplete date.
                    OnDateEnter(this, false);
                }

                // Setting Text raises TextChanged again, but the appended slash makes the length 3
                // or 6, so no second slash is added.
                _textBox.Text = textToCheck;
                // The caret moves to the end, so typing continues after the inserted slash.
                _textBox.SelectionStart = textToCheck.Length;

            }
        }
    }
}
