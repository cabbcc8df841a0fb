/*
 * Builds a combo-like editor for a DecisionField from a TextFieldControl, a drop-down button and a
 * popup holding a MyListBox of the field's SelectListValues. Typing filters the list by name
 * prefix, and the arrow keys move through the list and open the popup. Return, or a click on an
 * item, writes the choice into the text box. The class is not itself a control: the constructor
 * wires the parts together, and createControl lays them out in a Grid and must be called once to
 * get something to display.
 */
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.TaskList;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class TextSelectListControl
    {

        public DecisionField context { get; set; }

        public Grid grid { get; set; }

        public Popup popup { get; set; }

        public Button button { get; set; }

        public TextFieldControl textbox { get; set; }

        public MyListBox listBox { get; set; }

        public TextSelectListControl(DecisionField context, int tabindex)
        {
            this.context = context;
            grid = new Grid { DataContext = context, Background = new SolidColorBrush(Colors.Transparent), HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };

            popup = new Popup { IsOpen = false, HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
            button = new Button { Width = 20, Height = 20 };
            button.Click += button_Click;
            button.Style = Application.Current.Resources["MenuButtonStyle"] as Style;
            button.Content = new Image { Source = new BitmapImage(new Uri("./../Icons/down.png", UriKind.Relative)), Width = 16, Height = 16 };
            textbox = new TextFieldControl(context, tabindex);
            textbox.KeyDown += textbox_KeyDown;
            textbox.TextChanged += textbox_TextChanged;
            // The list starts with every select value, shows each item's Name and is limited to 70
            // pixels high.
            listBox = new MyListBox { Background = new SolidColorBrush(Colors.Transparent), ItemsSource = context.SelectListValues, HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch ,VerticalContentAlignment = VerticalAlignment.Stretch, HorizontalContentAlignment = HorizontalAlignment.Stretch, MaxHeight = 70, DisplayMemberPath = "Name" };

            listBox.SelectEvent += listBox_SelectEvent;

            textbox.LostFocus += textbox_LostFocus;


        }

        void textbox_LostFocus(object sender, RoutedEventArgs e)
        {
            // While the pointer is over the list, the popup is kept open so a click on an item can
            // still reach listBox_SelectEvent.
            if (!listBox.isMouseOver)
            {
                popup.IsOpen = false;
                // The white background is restored only when the field carries no validation
                // error.
                if (!(textbox.DataContext as DecisionField).HasValidationError)
                {
                    textbox.closeToolTip(false);
                    if (textbox.contentElement != null)
                    {
                        textbox.contentElement.Background = new SolidColorBrush(Colors.White);
                    }
                }
            }
        }

        /// <summary>
        /// The text is replaced by the chosen item's Name, and Value takes that text. The caret
        /// then moves to the end.
        /// </summary>
        void listBox_SelectEvent(object e)
        {
            
            textbox.Focus();
            popup.IsOpen = false;

            if (e is RalviVik.Bpw.DataContracts.Common.SelectListItem)
            {
                // Setting Text raises TextChanged, which filters the list again to names starting
                // with the chosen one.
                textbox.Text = (e as RalviVik.Bpw.DataContracts.Common.SelectListItem).Name.ToString();

            }
            (textbox.DataContext as DecisionField).Value = textbox.Text;
            textbox.SelectionStart = textbox.Text.Length;
        }

        void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (listBox.Items.Count > 0)
            {
                if (e.Key == Key.Up)
                {
                    popup.Width = textbox.ActualWidth;
                    popup.IsOpen = true;
                    // Up from no selection jumps to the last item; from index 0 it gives -1, which
                    // clears the selection.
                    if (listBox.SelectedIndex == -1)
                    {
                        listBox.SelectedIndex = listBox.Items.Count - 1;
                    }
                    else
                    {
                        listBox.SelectedIndex = listBox.SelectedIndex - 1;
                    }
                }
                else if (e.Key == Key.Down)
                {
                    popup.Width = textbox.ActualWidth;
                    popup.IsOpen = true;
                    // Down wraps around: with 3 items, index 2 goes to 0, and no selection (-1)
                    // goes to 0.
                    listBox.SelectedIndex = ((listBox.SelectedIndex + 1) % listBox.Items.Count);

                }
                else if (e.Key == Key.Return)
                {
                    popup.IsOpen = false;

                    // Without a selection, Return only closes the popup.
                    if(listBox.SelectedValue != null)
                    {
                        textbox.Text = listBox.SelectedValue.ToString();
                        textbox.SelectionStart = textbox.Text.Length;
                    }
                    
                }
            }
        }

        void textbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The filter is a case-sensitive prefix match on Name, so empty text keeps every item;
            // a new collection is built on each change, which also resets the list's selection.
            ObservableCollection<SelectListItem> filteredlist = new ObservableCollection<SelectListItem>(context.SelectListValues.Where(v => v.Name.ToString().StartsWith((sender as TextBox).Text)).ToList());
            listBox.ItemsSource = filteredlist;
        }

        void button_Click(object sender, RoutedEventArgs e)
        {
            // The width is copied from the text box only when opening, so the list lines up under
            // it.
            if (popup.IsOpen == false) popup.Width = textbox.ActualWidth;

            popup.IsOpen = !popup.IsOpen;


            textbox.Focus();

            // Value is overwritten with the text only when it is a non-empty string that differs
            // from the text.
            if (!string.IsNullOrEmpty((textbox.DataContext as DecisionField).Value as string) && (textbox.DataContext as DecisionField).Value as string != textbox.Text)
            {
                (textbox.DataContext as DecisionField).Value = textbox.Text;
            }
        }

        public UIElement createControl()
        {
            // Must run only once, because each call adds the definitions again and adds the same
            // parts to the grid again.
            popup.Child = listBox;

            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            
            textbox.SetValue(Grid.ColumnProperty, 0);
            textbox.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.ColumnProperty, 1);

            // The popup sits in the second row across both columns, beneath the text box and the
            // button.
            popup.SetValue(Grid.RowProperty, 1);
            popup.SetValue(Grid.ColumnProperty, 0);
            popup.SetValue(Grid.ColumnSpanProperty, 2);

            grid.Children.Add(textbox);
            grid.Children.Add(button);
            grid.Children.Add(popup);
            return grid;
        }
    }
}
