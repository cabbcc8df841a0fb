/*
 * Keeps a DecisionField's date in a fixed-width masked text box whose field order and separator
 * come from the current thread culture. The constructor works out the field order, the separator
 * positions and the empty mask, and then loads the field's Value. During editing, OnPreviewKeyDown
 * saves the selection length in selLen and steps the caret over separators, OnKeyUp uses selLen to
 * rebuild the mask after Backspace or Delete, and OnTextInput either overwrites one digit or
 * applies a shortcut key. OnGotFocus swaps in the mask, and OnLostFocus fills missing parts from
 * today's date and writes the result back to Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using RalviVik.Activities.Designers;
using System.Windows.Controls.Primitives;
using RalviVik.Bpw.DataContracts.Common;
using System.Threading;
using RalviVik.Wpf.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// Masked date box for a DecisionField. The mask is always ten characters, in the field order
    /// of the current culture's short date pattern, with separators at sep1 and sep2 (2 and 5
    /// when the year comes last, 4 and 7 when it comes first).
    /// </summary>
    public class DateTextBox : TextBox
    {
        /// <summary>
        /// The culture's date separator; ConvertToCulture and the key handlers place it at sep1 and
        /// sep2, and OnLostFocus splits the text on its characters.
        /// </summary>
        string separator;
        string FMT;
        /// <summary>
        /// The field order as three upper-case letters, such as "DMY"; every switch here matches on
        /// it, and ConvertToCulture returns an empty string for any other value.
        /// </summary>
        string CultureDateFMT;
        /// <summary>
        /// The delegate chain behind the DateEnter event, changed only through its add and remove
        /// accessors and invoked by OnDateEnter.
        /// </summary>
        DateEnterHandler hn;
        /// <summary>
        /// The selection length saved in OnPreviewKeyDown, before the base handler deletes the
        /// selection, so OnKeyUp knows how many characters Backspace or Delete removed.
        /// </summary>
        int selLen;
        int sep1, sep2;
        /// <summary>
        /// A ten-character mask of "_" and separators; OnGotFocus shows it for text that is not a
        /// date, and OnLostFocus treats it as no value.
        /// </summary>
        string emptyMask;
        #region DD.MM.YYYY
        public DateTextBox(DecisionField context)
            : base()
        {
            separator = Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator;
            FMT = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            this.Height = 30;
            CultureDateFMT = string.Empty;
            // Takes the first letter of each distinct Y, M or D field in pattern order,
            // upper-cased, and stops at three. "dd.MM.yyyy" gives "DMY" and "yyyy-MM-dd" gives
            // "YMD". A lower-case "m" also counts as month.
            for (int i = 0; i < FMT.Length; i++)
            {
                if (CultureDateFMT.Length == 3)
                    break;
                if (FMT[i].ToString().Equals("Y") ||
                   FMT[i].ToString().Equals("y") ||
                   FMT[i].ToString().Equals("M") ||
                   FMT[i].ToString().Equals("m") ||
                   FMT[i].ToString().Equals("D") ||
                   FMT[i].ToString().Equals("d"))
                {
                    if (!CultureDateFMT.Contains(FMT[i].ToString().Substring(0, 1).ToUpper()))
                    {
                        CultureDateFMT += FMT[i].ToString().Substring(0, 1).ToUpper();
                    }
                }
            }
            // The year takes four places, the day and month two each; for YMD with "/" the empty
            // mask is "____/__/__".
            sep1 = CultureDateFMT.IndexOf('Y') == 0 ? 4 : 2;
            // MYD and DYM put the four-digit year in the middle, so sep2 is 7 and the mask with
            // "/" reads "__/____/__"; the other orders use sep1 + 3, which gives 5 for DMY and 7
            // for YMD.
            sep2 = CultureDateFMT.IndexOf('Y') == 1 ? 7 : sep1 + 3;
            emptyMask = new string('_', sep1) + separator + new string('_', sep2 - sep1 - 1) + separator + new string('_', 9 - sep2);
            DateTime c;
            // Value is shown only when it is a DateTime other than DateTime.MinValue whose
            // ToString form parses back; the parsed copy is what gets stored. Anything else,
            // including a string, sets Value to null and leaves the box empty.
            if (DateTime.TryParse((context.Value != null && context.Value is DateTime) && !IsMinDate(context.Value) ? context.Value.ToString() : string.Empty, out c))
            {
                this.Text = ConvertToCulture(c);
                context.Value = c;
            }
            else
            {
                context.Value = null;
                this.Text = string.Empty;
            }
            // OnLostFocus casts DataContext to DecisionField to write Value, so it is set here
            // once Value has been normalized.
            this.DataContext = context;
        }

        private bool IsMinDate(object value)
        {
            DateTime dt = DateTime.MinValue;
            // A value whose string does not parse counts as the minimum date, so the constructor
            // rejects it just as it rejects DateTime.MinValue.
            if (!DateTime.TryParse(value.ToString(), out dt))
                return true;
            return dt == DateTime.MinValue;
        }
        #endregion

        /// <summary>
        /// Pads the year to four digits and the day and month to two. For DMY with "." this gives 5
        /// March 2024 as "05.03.2024". The fixed width puts the separators at sep1 and sep2, where
        /// the key handlers expect them.
        /// </summary>
        private string ConvertToCulture(DateTime date)
        {
            string result = string.Empty;
            string year = string.Empty;
            // The year is zero-padded to four digits, so 5 becomes "0005" and 987 becomes "0987",
            // and the year field stays four characters wide.
            if (date.Year >= 1 && date.Year <= 9)
                year = "000" + date.Year;
            else if (date.Year >= 10 && date.Year <= 99)
                year = "00" + date.Year;
            else if (date.Year >= 100 && date.Year <= 999)
                year = "0" + date.Year;
            else
                year = date.Year.ToString();
            switch (CultureDateFMT)
            {
                case "DMY":
                    // A single-digit day gets a leading "0", and the last element carries
                    // separator and year together so the array still has five parts; 5 March 2024
                    // with "/" gives "05/03/2024".
                    if (date.Day < 10)
                        result = new string[5] { "0", date.Day.ToString(), separator, date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString(), separator + year }.Aggregate((left, right) => left + right);
                    else
                        result = new string[5] { date.Day.ToString(), separator, date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString(), separator, year }.Aggregate((left, right) => left + right);
                    return result;
                case "MDY":
                    if (date.Month < 10)
                        result = new string[5] { "0", date.Month.ToString(), separator, date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString(), separator + year }.Aggregate((left, right) => left + right);
                    else
                        result = new string[5] { date.Month.ToString(), separator, date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString(), separator, year }.Aggregate((left, right) => left + right);
                    return result;
                case "MYD":
                    // Year in the middle: 7 July 2024 with "/" gives "07/2024/07", with separators
                    // at 2 and 7, where sep1 and sep2 expect them.
                    if (date.Month < 10)
                        result = new string[5] { "0", date.Month.ToString(), separator, year, separator + (date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString()) }.Aggregate((left, right) => left + right);
                    else
                        result = new string[5] { date.Month.ToString(), separator, year, separator, date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString() }.Aggregate((left, right) => left + right);
                    return result;
                case "YDM":
                    if (date.Day < 10)
                        result = new string[5] { year, separator, "0", date.Day.ToString(), separator + (date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString()) }.Aggregate((left, right) => left + right);
                    else
                        result = new string[5] { year, separator, date.Day.ToString(), separator, date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString() }.Aggregate((left, right) => left + right);
                    return result;
                case "YMD":
                    if (date.Month < 10)
                        result = new string[5] { year, separator, "0", date.Month.ToString(), separator + (date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString()) }.Aggregate((left, right) => left + right);
                    else
                        result = new string[5] { year, separator, date.Month.ToString(), separator, date.Day < 10 ? "0" + date.Day.ToString() : date.Day.ToString() }.Aggregate((left, right) => left + right);
                    return result;
                case "DYM":
                    if (date.Day < 10)
                        result = new string[5] { "0", date.Day.ToString(), separator, year, separator + (date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString()) }.Aggregate((left, right) => left + right);
                    else
                        result = new string[5] { date.Day.ToString(), separator, year, separator, date.Month < 10 ? "0" + date.Month.ToString() : date.Month.ToString() }.Aggregate((left, right) => left + right);
                    return result;
            }
            // Reached only when CultureDateFMT is none of the six orders, for example when the
            // pattern lacked one of the fields.
            return string.Empty;
        }
        #region event
        public event DateEnterHandler DateEnter
        {
            add
            {
                // A lock-free update: Delegate.Combine builds a new chain from a snapshot of hn,
                // and CompareExchange stores it only if hn still holds that snapshot; otherwise
                // the loop retries with the value another thread stored.
                DateTextBox.DateEnterHandler currentHandler = hn;
                DateTextBox.DateEnterHandler assumedHandler;
                do
                {
                    assumedHandler = currentHandler;
                    DateTextBox.DateEnterHandler desiredHandler = (DateTextBox.DateEnterHandler)Delegate.Combine(assumedHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<DateTextBox.DateEnterHandler>(ref hn, desiredHandler, assumedHandler);
                } while (currentHandler != assumedHandler);
            }
            remove
            {
                // The same compare-and-swap loop as add, using Delegate.Remove; removing a handler
                // that is not in the chain leaves hn unchanged.
                DateTextBox.DateEnterHandler currentHandler = hn;
                DateTextBox.DateEnterHandler assumedHandler;
                do
                {
                    assumedHandler = currentHandler;
                    DateTextBox.DateEnterHandler desiredHandler = (DateTextBox.DateEnterHandler)Delegate.Remove(assumedHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange<DateTextBox.DateEnterHandler>(ref hn, desiredHandler, assumedHandler);
                } while (currentHandler != assumedHandler);
            }
        }

        protected virtual void OnDateEnter(object sender, bool status)
        {
            // Handlers receive this box as sender whatever sender argument is passed; with no
            // handlers, nothing happens.
            if (hn != null)
                hn(this, status);
        }
        #endregion
        #region OnPreviewKeyDown
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                // Backspace with no selection, just after a separator, first moves the caret one
                // left, so the digit before the separator is deleted rather than the separator;
                // for DMY, a caret at 3 moves to 2 and index 1 is removed.
                if (SelectionLength == 0 &&
                    (SelectionStart == sep1 + 1 ||
                    SelectionStart == sep2 + 1))
                {
                    SelectionStart -= 1;
                }
            }
            else
                if (e.Key == Key.Delete)
                {
                    // Delete with no selection on a separator moves the caret one right, so the
                    // next digit is deleted instead; for DMY, a caret at 2 moves to 3.
                    if (SelectionStart < 10 && SelectionLength == 0)
                    {
                        if (SelectionStart == sep1 ||
                            SelectionStart == sep2)
                        {
                            SelectionStart += 1;
                        }
                    }
                }
            selLen = SelectionLength;
            base.OnPreviewKeyDown(e);

        }
        #endregion
        #region OnKeyUp
        protected override void OnKeyUp(KeyEventArgs e)
        {
            string buf;
            int pos;
            base.OnKeyUp(e);
            if (e.Key == Key.Back)
            {
                // Single-character Backspace: the base handler has already removed one character
                // and left nine, and the mask is rebuilt from the caret up to position 10.
                if (selLen == 0)
                {
                    pos = SelectionStart;
                    buf = Text;
                    buf = buf.Substring(pos);
                    // The tail after the caret has 9 − pos characters, so the text keeps exactly
                    // its first pos characters, and the guard stops the length from going
                    // negative. The tail's digits are then laid back, with separators at sep1 and
                    // sep2 and "_" once the digits run out. Backspace at the end of "12.05.2024"
                    // leaves "12.05.202" with the caret at 9, and the loop appends "_" to give
                    // "12.05.202_".
                    Text = Text.Substring(0, (10 - buf.Length - 1) > 0 ? (10 - buf.Length - 1) : 0);
                    buf = buf.Replace(separator, string.Empty);
                    buf = buf.Replace("_", string.Empty);
                    for (int i = pos; i < 10; i++)
                    {
                        if (i == sep1 || i == sep2)
                        {
                            Text += separator;
                        }
                        else
                            if (buf.Length > 0)
                            {
                                Text += buf[0];
                                buf = buf.Remove(0, 1);
                            }
                            else
                            {
                                Text += "_";
                            }
                    }
                    SelectionStart = pos;
                }
                else
                {
                    // Backspace over a selection: for each removed position one character goes
                    // back in, a separator at sep1 or sep2 and "_" elsewhere, and the caret
                    // returns to the start. Selecting "05" in "12.05.2024" (start 3, length 2)
                    // leaves "12..2024", which becomes "12.__.2024".
                    int len = selLen;
                    int start = SelectionStart;
                    for (int i = start; i < start + len; i++)
                    {
                        switch (i)
                        {
                            case var n when n == sep1 || n == sep2:
                                Text = Text.Insert(i, separator);
                                SelectionStart = start;
                                break;
                            default:
                                Text = Text.Insert(i, "_");
                                SelectionStart = start;
                                break;
                        }

                    }
                }
            }
            else
                if (e.Key == Key.Delete)
                {
                    // Only a caret inside the ten-character mask is handled.
                    if (SelectionStart < 10)
                    {
                        if (selLen == 0)
                        {
                            // The same rebuild as single-character Backspace, so the digits after
                            // the caret move left across separators: Delete at caret 0 on
                            // "12.05.2024" leaves "2.05.2024", which becomes "20.52.024_".
                            pos = SelectionStart;
                            buf = Text;
                            buf = buf.Substring(pos);
                            Text = Text.Substring(0, (10 - buf.Length - 1) > 0 ? (10 - buf.Length - 1) : 0);
                            buf = buf.Replace(separator, string.Empty);
                            buf = buf.Replace("_", string.Empty);
                            for (int i = pos; i < 10; i++)
                            {
                                if (i == sep1 || i == sep2)
                                {
                                    Text += separator;
                                }
                                else
                                    if (buf.Length > 0)
                                    {
                                        Text += buf[0];
                                        buf = buf.Remove(0, 1);
                                    }
                                    else
                                    {
                                        Text += "_";
                                    }
                            }
                            SelectionStart = pos;
                        }
                        else
                        {
                            int len = selLen;
                            int start = SelectionStart;
                            // For Delete with a selection, a separator is reinserted at positions
                            // sep1 and sep2 and "_" elsewhere, so the mask keeps its length.
                            if (Text.Length >= len)
                            {
                                for (int i = start; i < start + len; i++)
                                {
                                    switch (i)
                                    {
                                        case var n when n == sep1 || n == sep2:
                                            Text = Text.Insert(i, separator);
                                            SelectionStart = start;
                                            break;
                                        default:
                                            Text = Text.Insert(i, "_");
                                            SelectionStart = start;
                                            break;
                                    }

                                }
                            }
                        }
                    }
                }
        }
        #endregion

        #region OnTextInput
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            DateTime buf;
            // Shortcut keys: "x" puts in today's date, "-" or "<" moves one day back, and "+" or
            // ">" moves one day forward, the last two only when the current text parses. None of
            // them reach the base handler, so none is typed into the box.
            if (e.Text == "x")
                Text = ConvertToCulture(DateTime.Now);
            else
                if (e.Text == "-" || e.Text == "<")
                {
                    if (DateTime.TryParse(Text, out buf))
                        Text = ConvertToCulture(buf.AddDays(-1));

                }
                else
                    if (e.Text == "+" || e.Text == ">")
                    {
                        if (DateTime.TryParse(Text, out buf))
                            Text = ConvertToCulture(buf.AddDays(1));
                    }
                    else
                    {
                        char[] a = e.Text.ToCharArray();
                        // Only digits are typed; any other character is dropped, because the base
                        // handler is never called for it.
                        if (a.Length > 0 && Char.IsDigit(a[0]))
                        {
                            if (SelectionStart < 10)
                            {
                                if (SelectionLength > 0)
                                {
                                    int len = SelectionLength;
                                    int start = SelectionStart;
                                    // A selection is first replaced by "_" at each position, going
                                    // right to left. The separators at sep1 and sep2 are kept.
                                    for (int i = start + len - 1; i >= start; i--)
                                    {
                                        switch (i)
                                        {
                                            case var n when n == sep1 || n == sep2:
                                                break;
                                            default:
                                                Text = Text.Remove(i, 1);
                                                Text = Text.Insert(i, "_");
                                                SelectionStart = start;
                                                break;
                                        }

                                    }
                                }
                                int pos = SelectionStart;
                                // A caret on a separator steps past it, so the digit lands in the
                                // next field: after "12" in "12.__.____" the caret at 2 moves to
                                // 3.
                                if (pos == sep1 || pos == sep2)
                                {
                                    SelectionStart += 1;
                                    pos += 1;
                                }
                                base.OnTextInput(e);
                                // The base handler inserts the digit, which makes eleven
                                // characters, and then the character it pushed right is removed,
                                // so typing overwrites in place. With "__.__.____", caret 0 and
                                // the key "1", the text becomes "1__.__.____" and then
                                // "1_.__.____", with the caret at 1.
                                Text = Text.Remove(SelectionStart, 1);
                                pos += 1;
                                SelectionStart = pos;

                            }
                        }
                    }
        }
        #endregion


        #region GotFocus
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            DateTime dt;
            // Text that parses is re-padded to the mask width; anything else, including partial
            // input, is replaced by the empty mask.
            if (DateTime.TryParse(Text, out dt))
                Text = ConvertToCulture(dt);
            else
                Text = emptyMask;
        }
        #endregion
        #region LostFocus
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            // An untouched mask means no date, so Value is cleared.
            if (Text == emptyMask)
            {
                Text = string.Empty;
                (this.DataContext as DecisionField).Value = null;
            }
            else
            {
                base.OnLostFocus(e);
                // The text is split on each character of the separator; with ".", the text
                // "15.__.____" gives "15", "__" and "____".
                string[] buf = Text.Split(separator.ToCharArray());
                DateTime now = DateTime.Now;
                string[] y_d_m = new string[3];
                for (int i = 0; i < buf.Length; i++)
                {
                    string z = buf[i].Replace("_", string.Empty);
                    // An empty part takes today's value for the field at that position, chosen by
                    // CultureDateFMT; for DMY, "15.__.____" keeps 15 and takes the current month
                    // and year.
                    if (string.IsNullOrEmpty(z))
                    {
                        if (i == 0)
                        {
                            switch (CultureDateFMT)
                            {
                                case "DMY":
                                case "DYM":
                                    z = now.Day.ToString();
                                    break;
                                case "MDY":
                                case "MYD":
                                    z = now.Month.ToString();
                                    break;
                                case "YDM":
                                case "YMD":
                                    z = now.Year.ToString();
                                    break;
                            }
                        }
                        else
                            if (i == 1)
                            {
                                switch (CultureDateFMT)
                                {
                                    case "MYD":
                                    case "DYM":
                                        z = now.Year.ToString();
                                        break;
                                    case "MDY":
                                    case "YDM":
                                        z = now.Day.ToString();
                                        break;
                                    case "YMD":
                                    case "DMY":
                                        z = now.Month.ToString();
                                        break;
                                }
                            }
                            else
                            {
                                switch (CultureDateFMT)
                                {
                                    case "MYD":
                                    case "YMD":
                                        z = now.Day.ToString();
                                        break;
                                    case "MDY":
                                    case "DMY":
                                        z = now.Year.ToString();
                                        break;
                                    case "DYM":
                                    case "YDM":
                                        z = now.Month.ToString();
                                        break;
                                }
                            }

                    }
                    // Parts are kept only when there are at most three; with more parts, or with
                    // fewer than three, some entries stay null and Int32.Parse throws below.
                    if (buf.Length < 4)
                        y_d_m[i] = z;
                }
                // Any failure, such as non-digit characters, a null part or an impossible date
                // like day 31 in month 2, ends in the catch, which empties the box and sets Value
                // to null.
                try
                {
                    DateTime date = new DateTime();
                    // For DMY, the parts "15", "3" and "2024" give new DateTime(2024, 3, 15).
                    switch (CultureDateFMT)
                    {
                        case "DMY": date = new DateTime(Int32.Parse(y_d_m[2]), Int32.Parse(y_d_m[1]), Int32.Parse(y_d_m[0])); break;
                        case "DYM": date = new DateTime(Int32.Parse(y_d_m[1]), Int32.Parse(y_d_m[2]), Int32.Parse(y_d_m[0])); break;
                        case "MDY": date = new DateTime(Int32.Parse(y_d_m[2]), Int32.Parse(y_d_m[0]), Int32.Parse(y_d_m[1])); break;
                        case "MYD": date = new DateTime(Int32.Parse(y_d_m[1]), Int32.Parse(y_d_m[0]), Int32.Parse(y_d_m[2])); break;
                        case "YDM": date = new DateTime(Int32.Parse(y_d_m[0]), Int32.Parse(y_d_m[2]), Int32.Parse(y_d_m[1])); break;
                        case "YMD": date = new DateTime(Int32.Parse(y_d_m[0]), Int32.Parse(y_d_m[1]), Int32.Parse(y_d_m[2])); break;
                    }
                    // The result is written back padded, as "15.03.2024" for DMY with ".", and the
                    // DateTime is stored in Value.
                    Text = ConvertToCulture(date);
                    (this.DataContext as DecisionField).Value = date;
                }
                catch
                {
                    Text = string.Empty;
                    (this.DataContext as DecisionField).Value = null;
                }
            }
        }
        #endregion
        /// <summary>
        /// The signature of DateEnter handlers: the sender and a status flag.
        /// </summary>
        public delegate void DateEnterHandler(object sender, bool status);
    }
}
