/*
 * Joins a date text box, a drop-down button and a popup list of suggested dates into one control
 * for a single DecisionField; CreateControl lays the parts out after the constructor has built
 * them. Each text change filters the field's SelectListValues to items whose Name starts with the
 * digits typed. Up and Down open the popup and move through the matches. Return, or the list's
 * SelectEvent, parses the chosen date, shows it in short-date form and stores it in the Value of
 * the DecisionField that is the text box's DataContext. The popup closes on a commit, and on loss
 * of focus unless the pointer is over the list.
 */
using RalviVik.Activities.Designers;
using RalviVik.Bpw.DataContracts.Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class DatePickerSelectListControl
    {
        public DecisionField context { get; set; }
        public Grid grid { get; set; }
        public Popup popup { get; set; }
        public Button button { get; set; }
        public DatePickerControl textbox { get; set; }
        public MyListBox listBox { get; set; }

        public DatePickerSelectListControl(DecisionField context, int tabIndex)
        {
            DateTime dt;

            // A Value is replaced by the DateTime only when its string form parses; null and
            // unparseable values are kept as they are.
            if (DateTime.TryParse((context.Value != null ? (context.Value).ToString() : string.Empty), out dt))
            {
                // The stored value is only parsed here; DatePickerControl converts it to local
                // time once.
                context.Value = dt;
            }
            this.context = context;
            grid = new Grid
            {
                DataContext = context,
                Background = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
            };
            popup = new Popup
            {
                IsOpen = false,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
            };
            button = new Button()
            {
                Width = 20,
                Height = 20,
            };
            button.Click += button_Click;
            button.Content = new Image
            {
                Source = new BitmapImage(new Uri(@"./../Icons/down.png", UriKind.Relative)),
                Width = 16,
                Height = 16,
            };

            // The handlers below hook the inner textbox.textbox, because that is where keys, text
            // changes and focus loss are seen.
            textbox = new DatePickerControl(context, tabIndex);
            textbox.textbox.KeyDown += textbox_KeyDown;
            textbox.textbox.TextChanged += textbox_TextChanged;

            // The list starts with every SelectListValues item; TextChanged later swaps in a
            // filtered copy, so the field's own collection is not changed here.
            listBox = new MyListBox
            {
                Background = new SolidColorBrush(Colors.Transparent),
                ItemsSource = context.SelectListValues,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                MaxHeight = 70,
                DisplayMemberPath = "Name"
            };
            listBox.SelectEvent += listBox_SelectEvent;
            textbox.textbox.LostFocus += textbox_LostFocus;
        }

        private void textbox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clicking the list takes focus from the text box, so the popup stays open while
            // listBox.isMouseOver is set and the click can still make a selection.
            if (!listBox.isMouseOver)
            {
                popup.IsOpen = false;
            }
        }

        private void listBox_SelectEvent(object e)
        {
            // Focus goes back to the text box before the popup closes; the item's Name is parsed,
            // so a Name that isn't a date clears Value.
            textbox.textbox.Focus();
            popup.IsOpen = false;
            DateTime dt;

            if (DateTime.TryParse((e as SelectListItem).Name.ToString(), out dt))
            {
                textbox.textbox.Text = dt.ToShortDateString();
                // The caret goes to the end of the written date.
                textbox.textbox.SelectionStart = dt.ToShortDateString().Length;
                (textbox.textbox.DataContext as DecisionField).Value = dt;
            }
            else
            {
                (textbox.textbox.DataContext as DecisionField).Value = null;
            }
        }

        private void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            ObservableCollection<SelectListItem> d;
            // With an empty list, the filter is rebuilt from the current text before the key is
            // handled; if nothing matches, the keys below do nothing.
            if (listBox.Items.Count == 0)
            {
                var name = normalizeDateString((sender as TextBox).Text);
                d = new ObservableCollection<SelectListItem>((from v in (context.SelectListValues)
                                                              where (v.Name).ToString().StartsWith(name)
                                                              select v).ToList());
                listBox.ItemsSource = d;
            }
            if (listBox.Items.Count > 0)
            {
                if (e.Key == Key.Up)
                {
                    popup.IsOpen = true;
                    // Up from no selection goes to the last item; from index 0 it steps to -1,
                    // which clears the selection, and the next Up goes to the last item again.
                    if (listBox.SelectedIndex == -1)
                    {
                        listBox.SelectedIndex = listBox.Items.Count - 1;
                    }
                    else
                    {
                        listBox.SelectedIndex -= 1;
                    }
                }
                else if (e.Key == Key.Down)
                {
                    popup.IsOpen = true;
                    // Down wraps by modulo: with three items, index 2 goes to 0, and -1 (no
                    // selection) also goes to 0.
                    listBox.SelectedIndex = (listBox.SelectedIndex + 1) % listBox.Items.Count;
                }
                else if (e.Key == Key.Return)
                {
                    // Return closes the popup even when nothing is selected; only a selected value
                    // is parsed and written.
                    popup.IsOpen = false;
                    if (listBox.SelectedValue != null)
                    {
                        DateTime dt;
                        if (DateTime.TryParse(listBox.SelectedValue.ToString(), out dt))
                        {
                            textbox.textbox.Text = dt.ToShortDateString();
                            textbox.textbox.SelectionStart = dt.ToShortDateString().Length;
                            (textbox.textbox.DataContext as DecisionField).Value = dt;
                        }
                        else
                        {
                            (textbox.textbox.DataContext as DecisionField).Value = null;
                        }
                    }
                }
            }

        }

        private void textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filters by prefix of the normalized text: with "/" as separator, "12/__/____"
            // normalizes to "12" and keeps the items whose Name starts with "12".
            var name = normalizeDateString((sender as TextBox).Text);
            ObservableCollection<SelectListItem> d;
            d = new ObservableCollection<SelectListItem>((from v in (context.SelectListValues)
                                                          where (v.Name).ToString().StartsWith(name)
                                                          select v).ToList());
            listBox.ItemsSource = d;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the popup and returns focus to the text box, so typing and arrow keys keep
            // reaching its handlers.
            popup.IsOpen = !popup.IsOpen;
            textbox.textbox.Focus();
        }
        /// <summary>
        /// Column 0 stretches for the date box, column 1 sizes to the button, and the popup sits in
        /// row 1 across both columns. Call this once, because a further call adds more definitions
        /// and re-adds children that already belong to the grid.
        /// </summary>
        public UIElement CreateControl()
        {
            popup.Child = listBox;
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            textbox.grid.SetValue(Grid.ColumnProperty, 0);
            textbox.grid.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.ColumnProperty, 1);
            popup.SetValue(Grid.RowProperty, 1);
            popup.SetValue(Grid.ColumnProperty, 0);
            popup.SetValue(Grid.ColumnSpanProperty, 2);
            grid.Children.Add(textbox.createControl());
            grid.Children.Add(button);
            grid.Children.Add(popup);
            return grid;
        }

        /// <summary>
        /// Finds the first non-digit together with any "/" and "_" after it, then removes every
        /// occurrence of that exact run. With "/" this turns "12/__/____" into "12", and
        /// "__/__/____" is matched whole. Null or empty input returns string.Empty.
        /// </summary>
        private string normalizeDateString(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                Match m = Regex.Match(value, @"[^0-9](/*_*)*");
                if (m.Success)
                    value = value.Replace(m.Value, string.Empty);
                return value;
            }
            else return string.Empty;
        }
    }
}
