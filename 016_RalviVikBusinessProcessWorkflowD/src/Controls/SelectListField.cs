/*
 * Builds an input control for a decision field that pairs a free-text, numeric or date editor with
 * a suggestion list drawn from the field's select-list values. createControl stacks a ComboBox, an
 * AutoCompleteControl and the type-specific editor in one Grid, binds all of them to the same
 * DecisionField, and routes their events back into this class. Typing in the editor copies its
 * text into the autocomplete box and opens its drop-down. Picking an entry, from the combo or the
 * autocomplete, writes the value back into both the editor and the DecisionField's Value.
 * createControl must run before any handler or the SelectedText setter, because they all use the
 * controls it creates.
 */
using System;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.DataContracts.TaskList.Errors;
using RalviVik.BusinessProcessWorkflow.Designer.Services;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Windows.Controls;

using RalviVik.Settings;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows;
using System.Windows.Threading;
using System.Globalization;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bindings can observe SelectedText changes.
    /// </summary>
    public class SelectListField : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is subscribed.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        string _selectedText;
        public string SelectedText
        {
            get { return _selectedText; }
            // Pushes the value straight into the autocomplete box, so compBox must already exist;
            // that means createControl has to have run first.
            set 
            {
                _selectedText = value;
                compBox.Text = value;
                NotifyPropertyChanged("SelectedText");
            }
        }
        public Grid layoutRoot;
        public ComboBox combo;
        
        public AutoCompleteControl compBox;
        public UIElement textBox;
        /// <summary>
        /// The field being edited: its DataType picks the editor, its SelectListValues fill both
        /// lists, and its Value receives every committed choice.
        /// </summary>
        DecisionField dfield;
        CultureInfo currentCulture;

        public SelectListField(DecisionField dField, CultureInfo culture)
        {
            this.currentCulture = culture;
            this.dfield = dField;
            
        }
        /// <summary>
        /// Creates the controls, wires their events and returns the Grid that hosts them; it is
        /// called once per instance, and every handler depends on the fields it sets.
        /// </summary>
        public UIElement createControl()
        {
            // The Grid defines no rows or columns, so all three children share one cell and
            // overlap, with later children drawn above earlier ones.
            layoutRoot = new Grid()
             {
                 DataContext = dfield,
                 HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
             };

            combo = new ComboBox()
            {
                DataContext = dfield,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                Margin = new System.Windows.Thickness(0, 2, 2, 2)
                
            };
            combo.SelectionChanged += new SelectionChangedEventHandler(combo_SelectionChanged);
                        
           compBox = new AutoCompleteControl(dfield);

           // The editor type follows the field's data type, and only these three types create one.
           if (dfield.DataType == DataTypeEnum.Numeric)
           {
               textBox = new NumericFieldTextBox(dfield);
               ((NumericFieldTextBox)textBox).Margin = new Thickness(0, 2, 20, 2);
               ((NumericFieldTextBox)textBox).TextChanged += new TextChangedEventHandler(SelectListField_TextChanged);               
               textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
           }
           else if (dfield.DataType == DataTypeEnum.FreeText)
           {
               // MaxLength comes from AdditionalParameter parsed as an integer, so "50" caps input
               // at 50 characters; text that is not an integer makes int.Parse throw here.
               textBox =  new TextBox(){DataContext = dfield, MaxLength = int.Parse(dfield.AdditionalParameter.ToString()), Margin = new Thickness(0, 2, 20, 2)};
               ((TextBox)textBox).TextChanged += new TextChangedEventHandler(SelectListField_TextChanged);
               ((TextBox)textBox).KeyDown += new KeyEventHandler(SelectListField_KeyDown);
               textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
           }
           else if (dfield.DataType == DataTypeEnum.Date)
           {
               // A date picker reports typed input through DateEnter rather than TextChanged, and
               // KeyDown is hooked on both the picker and its inner text box so arrow keys still
               // reach the suggestion list.
               textBox = new DWBPWDatePicker(dfield);
               ((DWBPWDatePicker)textBox).DateEnter += new DWBPWDatePicker.DateEnterHandler(SelectListField_DateEnter);
               ((DWBPWDatePicker)textBox).KeyDown += new KeyEventHandler(textBox_KeyDown);
               ((DWBPWDatePicker)textBox).KeyDown += new KeyEventHandler(SelectListField_KeyDown);
               ((DWBPWDatePicker)textBox).textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
           }
           // These handlers keep the autocomplete drop-down closed whenever focus or the mouse
           // moves away from the editor.
           textBox.LostFocus += new RoutedEventHandler(textBox_LostFocus);
           compBox.LostFocus += new RoutedEventHandler(compBox_LostFocus);
           combo.GotFocus += new RoutedEventHandler(combo_GotFocus);
           combo.KeyDown += new KeyEventHandler(combo_KeyDown);
           combo.MouseLeftButtonDown += new MouseButtonEventHandler(combo_MouseLeftButtonDown);
           combo.SelectionChanged += new SelectionChangedEventHandler(combo_SelectionChanged);
           compBox.SelectedItemEvent += new AutoCompleteControl.SelectedItemHandler(compBox_SelectedItemEvent);
           // Both lists share one SelectListValues collection, so they always offer the same
           // entries.
           compBox.ItemsSource = dfield.SelectListValues;
           combo.ItemsSource = dfield.SelectListValues;
           // Children are added in this order so the editor, added last, sits on top of the combo
           // and the autocomplete box.
           layoutRoot.Children.Add(combo);
           layoutRoot.Children.Add(compBox);

           layoutRoot.Children.Add(textBox);

            return layoutRoot;
        }

        #region Decision Change

        private void combo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the TextChanged logic for dates: the picker's text is copied into compBox, and
        /// the drop-down opens only when that text differs, so repeated events with the same text
        /// do not reopen it.
        /// </summary>
        void SelectListField_DateEnter(object sender, bool status)
        {
            string originalSource = string.Empty;
            if (dfield.DataType == DataTypeEnum.Date)
            {
                originalSource = (sender as DWBPWDatePicker).textBox.Text;
                if (compBox.Text != (sender as DWBPWDatePicker).textBox.Text)
                {
                    originalSource = (sender as DWBPWDatePicker).textBox.Text;

                    compBox.Text = originalSource;
                    compBox.IsDropDownOpen = true;
                }
            }
            combo.ReleaseMouseCapture();

        }
        
        /// <summary>
        /// On Return, the highlighted suggestion is committed for free-text and date fields. A date
        /// is written only if DateTime.TryParse accepts it under the current culture, so an
        /// unparsable entry leaves the field unchanged. Both drop-downs close even when nothing is
        /// selected.
        /// </summary>
        void SelectListField_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (compBox.SelectedItem != null)
                {
                    if (dfield.DataType == DataTypeEnum.FreeText)
                    {
                        (((TextBox)textBox).DataContext as DecisionField).Value = compBox.SelectedItem.ToString();
                        (textBox as TextBox).Text = compBox.SelectedItem.ToString();
                    }
                    else if (dfield.DataType == DataTypeEnum.Date)
                    {
                        DateTime aDate;
                        if (DateTime.TryParse(compBox.SelectedItem.ToString(), out aDate))
                        {
                            (((DWBPWDatePicker)textBox).DataContext as DecisionField).Value = aDate;
                            (textBox as DWBPWDatePicker).textBox.Text = aDate.ToString();
                        }
                    }
                }
                combo.IsDropDownOpen = false;
                compBox.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Runs when the autocomplete reports a choice. It copies compBox.Text into the editor and
        /// into Value as a string, for free-text and numeric fields only; dates are committed
        /// through the Return key instead.
        /// </summary>
        void compBox_SelectedItemEvent()
        {
            if (dfield.DataType == DataTypeEnum.FreeText)
            {
                (((TextBox)textBox).DataContext as DecisionField).Value = compBox.Text;
                (textBox as TextBox).Text = compBox.Text;
            }
            if (dfield.DataType == DataTypeEnum.Numeric)
            {
                (((NumericFieldTextBox)textBox).DataContext as DecisionField).Value = compBox.Text;
                (textBox as NumericFieldTextBox).Text = compBox.Text;
            }
        }
        /// <summary>
        /// While suggestions are showing, Up and Down are forwarded to compBox so they move through
        /// the list; all other keys stay with the editor.
        /// </summary>
        void textBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (compBox.IsDropDownOpen)
            {
                if (e.Key == Key.Up || e.Key == Key.Down)
                {
                    compBox.KeyPress(e);
                }
            }
        }
        /// <summary>
        /// Takes the int.Parse branch when AdditionalParameter is "0" or when an item is selected,
        /// and the decimal.Parse branch otherwise. Both branches parse the selected item's text.
        /// </summary>
        void SelectListField_PressEnterEvent()
        {
            if ((((NumericFieldTextBox)textBox).DataContext as DecisionField).AdditionalParameter.ToString() == "0" || compBox.SelectedItem != null)
            {
                (((NumericFieldTextBox)textBox).DataContext as DecisionField).Value = int.Parse(compBox.SelectedItem.ToString());
                (textBox as NumericFieldTextBox).Text = compBox.SelectedItem.ToString();
            }
            else
            {
                (((NumericFieldTextBox)textBox).DataContext as DecisionField).Value = decimal.Parse(compBox.SelectedItem.ToString());
                (textBox as NumericFieldTextBox).Text = compBox.SelectedItem.ToString();
            }
            combo.IsDropDownOpen = false;
            compBox.IsDropDownOpen = false;
        }
        void compBox_DropDownClosing(object sender, RoutedPropertyChangingEventArgs<bool> e)
        {
           
        }
        void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            compBox.IsDropDownOpen = false;
        }
        /// <summary>
        /// Clicking the combo closes the autocomplete list and, for numeric fields, releases the
        /// editor's mouse capture so the combo can take the click.
        /// </summary>
        void combo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            compBox.IsDropDownOpen = false;
            if (dfield.DataType == DataTypeEnum.Numeric)
            {
                (textBox as NumericFieldTextBox).ReleaseMouseCapture();
            }
        }
        void combo_GotFocus(object sender, RoutedEventArgs e)
        {
            compBox.IsDropDownOpen = false;
            if (dfield.DataType == DataTypeEnum.Numeric)
            {
                (textBox as NumericFieldTextBox).ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Keeps compBox in step with typing. Numeric editors are compared by StringValue rather
        /// than Text. compBox is updated and its list opened only when the text actually changed,
        /// which avoids resetting the suggestions on every event.
        /// </summary>
        void SelectListField_TextChanged(object sender, TextChangedEventArgs e)
        {
            string originalSource = string.Empty;

            if (dfield.DataType == DataTypeEnum.Numeric)
            {
                if (compBox.Text != (sender as NumericFieldTextBox).StringValue)
                {
                    originalSource = (sender as NumericFieldTextBox).StringValue;
                    compBox.Text = originalSource;
                    compBox.IsDropDownOpen = true;
                }
            }
            else if (dfield.DataType == DataTypeEnum.FreeText)
            {
                originalSource = (sender as TextBox).Text;
                if (compBox.Text != (sender as TextBox).Text)
                {
                    originalSource = (sender as TextBox).Text;
                    compBox.Text = originalSource;
                    compBox.IsDropDownOpen = true;
                }
            }
            combo.ReleaseMouseCapture();
        }

        void compBox_LostFocus(object sender, RoutedEventArgs e)
        {
            compBox.ReleaseMouseCapture();
            textBox.ReleaseMouseCapture();
        }

        /// <summary>
        /// Converts the chosen SelectedValue to the field's type before storing it. For numbers, an
        /// AdditionalParameter of "0" means integer, so "12" becomes 12; any other setting is read
        /// as decimal, so "12.5" becomes 12.5. Any value that fails TryParse leaves both the field
        /// and the editor unchanged.
        /// </summary>
        void combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            compBox.ReleaseMouseCapture();
            textBox.ReleaseMouseCapture();
            if (dfield.DataType == DataTypeEnum.FreeText)
            {
                (textBox as TextBox).Text = (sender as ComboBox).SelectedValue.ToString();
                (((TextBox)textBox).DataContext as DecisionField).Value = (sender as ComboBox).SelectedValue.ToString();
            }
            else if (dfield.DataType == DataTypeEnum.Numeric)
            {
                int intValue = 0; decimal decValue = 0;
                if (dfield.AdditionalParameter.ToString() == "0")
                {
                    if (int.TryParse((sender as ComboBox).SelectedValue.ToString(), out intValue))
                    {
                        (((NumericFieldTextBox)textBox).DataContext as DecisionField).Value = intValue;
                        (textBox as NumericFieldTextBox).Text = intValue.ToString();
                    }
                }
                else if (decimal.TryParse((sender as ComboBox).SelectedValue.ToString(), out decValue))
                {
                    (((NumericFieldTextBox)textBox).DataContext as DecisionField).Value = decValue;
                    (textBox as NumericFieldTextBox).Text = decValue.ToString();
                }
            }
            else if (dfield.DataType == DataTypeEnum.Date)
            {
                // For dates, the picker's SelectedDate is set instead of its text, so the picker
                // formats the value itself.
                DateTime aDate;
                if (DateTime.TryParse((sender as ComboBox).SelectedValue.ToString(), out aDate))
                {
                    (((DWBPWDatePicker)textBox).DataContext as DecisionField).Value = aDate;
                    (textBox as DWBPWDatePicker).SelectedDate = aDate;
                }
            }

            combo.ReleaseMouseCapture();
        }


        #endregion
    }
}
