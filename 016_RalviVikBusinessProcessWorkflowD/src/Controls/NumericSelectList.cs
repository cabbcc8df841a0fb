/*
 * Builds a numeric entry box with a drop-down list of suggested values for a DecisionField: a text
 * box and a toggle button sit in the top row of a grid, and a popup holding the list sits below
 * them. Typing filters the list by item name. Up and Down move the list selection, and Return or a
 * click on an item copies the chosen value into the field. When a value is accepted, it is parsed
 * as a decimal in the captured culture, stored on DecisionField.Value, and then shown again in the
 * text box through a fresh "N" format binding.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Data;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.DataContracts.Common;
using System.Threading;
using System.Globalization;
using System.Windows.Media.Imaging;
using RalviVik.BusinessProcessWorkflow.Designer;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls {
    /// <summary>
    /// Construct it with the field, then call createControl once to lay out the pieces and get the
    /// root element.
    /// </summary>
    public class NumericSelectList {
        public NumericSelectList(DecisionField context) {
            // The culture is captured once here, so every later parse uses the thread culture at
            // construction time, not the culture at the time of selection.
            currentCulture = Thread.CurrentThread.CurrentCulture;
            this.context = context;
            grid = new Grid { DataContext=context,Background = new SolidColorBrush(Colors.Transparent), HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
            popup = new Popup() { IsOpen = false, HorizontalAlignment=HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
            button = new Button() { Width = 20.0, Height = 20.0 };
            button.Click += new RoutedEventHandler(button_Click);
            button.Content = new Image() { Source = new BitmapImage(new Uri("./../Icons/down.png",UriKind.Relative)), Width = 16.0, Height = 16.0 };
            textbox = new NumericFieldTextBox(context) {HorizontalAlignment=HorizontalAlignment.Stretch, VerticalAlignment=VerticalAlignment.Stretch, HorizontalContentAlignment=HorizontalAlignment.Stretch, VerticalContentAlignment=VerticalAlignment.Stretch };
            textbox.KeyDown += new KeyEventHandler(textbox_KeyDown);
            textbox.TextChanged += new TextChangedEventHandler(textbox_TextChanged);
            textbox.LostFocus+=new RoutedEventHandler(textbox_LostFocus);
            // The list starts with every value in context.SelectListValues; textbox_TextChanged
            // later swaps in a filtered copy.
            listBox = new MyListBox() { Background = new SolidColorBrush(Colors.Transparent), ItemsSource = context.SelectListValues, HorizontalAlignment=HorizontalAlignment.Stretch, VerticalAlignment=VerticalAlignment.Stretch, VerticalContentAlignment=VerticalAlignment.Stretch, HorizontalContentAlignment=HorizontalAlignment.Stretch, MaxHeight=70.0};
            listBox.SelectEvent += new MyListBox.SelectHandler(listBox_SelectEvent);
        }

        public DecisionField context { get; set; }
        public Grid grid { get; set; }
        public Popup popup { get; set; }
        public Button button { get; set; }
        public NumericFieldTextBox textbox { get; set; }
        public MyListBox listBox { get; set; }
        private CultureInfo currentCulture;
        private void textbox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The popup stays open while listBox.isMouseOver is true, so moving focus into the
            // list by clicking an item does not close it before SelectEvent fires.
            if (!listBox.isMouseOver) popup.IsOpen = false;
        }
        /// <summary>
        /// Handles a pick from the list; e is the selected item, and its ToString text is parsed as
        /// the new value.
        /// </summary>
        void listBox_SelectEvent(object e) {
            textbox.ReleaseMouseCapture();
            popup.IsOpen = false;
            // With decimal places, the parsed value is rounded with Math.Round's default to-even
            // rule; for example, with DecimalPlace 2, "2.345" is stored as 2.34.
            if (textbox.DecimalPlace > 0){
                try{
                    object var = Convert.ChangeType(e.ToString(), typeof(decimal), currentCulture);
                    (textbox.DataContext as DecisionField).Value = var != null ? Math.Round((decimal)var, textbox.DecimalPlace) : 0.0M;
                    textbox.FieldValue = (textbox.DataContext as DecisionField).Value;
                }
                catch {
                    // A parse failure leaves DecisionField.Value unchanged and only blanks the
                    // displayed value.
                    textbox.FieldValue = string.Empty;
                }
            }else {
                // With zero decimal places, the parsed decimal is stored unrounded; only the N0
                // display hides any fraction.
                try{
                    object var = Convert.ChangeType(e.ToString(), typeof(decimal), currentCulture);
                    (textbox.DataContext as DecisionField).Value = var != null ? var : 0;
                    textbox.FieldValue = (textbox.DataContext as DecisionField).Value;
                }
                catch {
                    textbox.FieldValue = string.Empty;
                }
            }
            // StringValue holds the unformatted text, and textbox_TextChanged filters on it.
            textbox.StringValue = textbox.FieldValue.ToString();
            // The binding's Source is the value itself, not a path, so it only refreshes when it
            // is rebuilt. "N" plus DecimalPlace adds group separators; 1234.5 with DecimalPlace 2
            // shows as "1,234.50" in an English culture.
            Binding binding= new Binding() { Source = textbox.FieldValue, StringFormat = "N" + textbox.DecimalPlace };
            textbox.SetBinding(TextBox.TextProperty,binding);
            // This runs only after the text and StringValue are updated, so the grid is notified
            // with the final value.
            textbox.OnValueStingChangeEvent(grid);
            // The caret moves to the end of the newly formatted text.
            textbox.SelectionStart = textbox.Text.Length;
        }
        private void textbox_KeyDown(object sender, KeyEventArgs e) {
            // Keys are only handled while the list has items, so an empty filter result makes Up,
            // Down and Return do nothing here.
            if (listBox.Items.Count > 0) {
                if (e.Key == Key.Up) {
                    popup.IsOpen = true;
                    // Pressing Up with nothing selected jumps to the last item; otherwise it steps
                    // back by one.
                    if (listBox.SelectedIndex == -1) listBox.SelectedIndex = listBox.Items.Count - 1;
                    else listBox.SelectedIndex--;
                    return;
                }
                if (e.Key == Key.Down) {
                    popup.IsOpen = true;
                    // Down wraps around: with 3 items, index 2 becomes (2+1)%3 = 0, and with no
                    // selection, -1 becomes 0.
                    listBox.SelectedIndex = (listBox.SelectedIndex + 1) % listBox.Items.Count;
                    return;
                }
                // Return closes the popup and, when an item is selected, applies the same parse,
                // store and rebind steps as listBox_SelectEvent.
                if (e.Key == Key.Return) {
                    popup.IsOpen = false;
                    if (listBox.SelectedValue != null){
                        if (textbox.DecimalPlace > 0) {
                            try{
                                object var = Convert.ChangeType(listBox.SelectedValue.ToString(), typeof(decimal), currentCulture);
                                (textbox.DataContext as DecisionField).Value = var != null ? Math.Round((decimal)var, textbox.DecimalPlace) : 0.0M;
                                textbox.FieldValue = (textbox.DataContext as DecisionField).Value;
                            }
                            catch {
                                textbox.FieldValue = string.Empty;
                            }
                        }
                        else {
                            try{
                                object var = Convert.ChangeType(listBox.SelectedValue.ToString(), typeof(decimal), currentCulture);
                                (textbox.DataContext as DecisionField).Value = var != null ? var : 0;
                                textbox.FieldValue = (textbox.DataContext as DecisionField).Value;
                            }
                            catch {
                                textbox.FieldValue = string.Empty;
                            }
                        }
                        textbox.StringValue = textbox.FieldValue.ToString();
                        Binding binding=new Binding(){Source=textbox.FieldValue, StringFormat="N"+textbox.DecimalPlace};
                        textbox.SetBinding(TextBox.TextProperty,binding);
                        textbox.OnValueStingChangeEvent(grid);
                        textbox.SelectionStart = textbox.Text.Length;
                    }
                }
            }
        }
        private void textbox_TextChanged(object sender, TextChangedEventArgs e) {
            // This keeps items whose Name text starts with the current StringValue, using the
            // default StartsWith comparison, which is case- and culture-sensitive. An empty
            // StringValue keeps all items. The filter always runs over the full
            // context.SelectListValues, never over the previous result.
            var d = new ObservableCollection<SelectListItem>(context.SelectListValues.Where(v => v.Name.ToString().StartsWith((sender as NumericFieldTextBox).StringValue)).ToList());
            listBox.ItemsSource = d;
        }
        private void button_Click(object sender, RoutedEventArgs e) {
            // The button toggles the popup and returns focus to the text box, so arrow keys and
            // LostFocus keep working.
            popup.IsOpen = !popup.IsOpen;
            textbox.Focus();
        }
        /// <summary>
        /// This adds rows, columns and children to the same grid each time it runs, so it is meant
        /// to be called once.
        /// </summary>
        public UIElement createControl() {
            popup.Child = listBox;
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            textbox.SetValue(Grid.ColumnProperty, 0);
            textbox.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.ColumnProperty,1);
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
