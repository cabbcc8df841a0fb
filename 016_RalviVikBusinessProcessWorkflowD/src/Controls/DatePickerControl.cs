using RalviVik.Bpw.DataContracts.TaskList;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// Builds a date text box, a calendar button and a pop-up calendar in a two-row grid for a
    /// decision field.
    /// </summary>
    public class DatePickerControl
    {
        public Grid grid { get; set; }
        public Button button { get; set; }
        public DateTextBox textbox { get; set; }
        public DecisionField field { get; set; }
        public CalendarControl calendar { get; set; }
        public Popup popup { get; set; }

        /// <summary>
        /// The DatePickerControl is used in the decision dialog to display a button 
        /// which toggles the display of a calendar. The value of the text box
        /// updates on change of the calendars date.
        /// </summary>
        /// <param name="context">Is the DecisionField to wich the control belongs. It contains the metadata of the underlying field and its value.</param>
        /// <param name="tabIndex">Sequence of tabulator jumps will be controlled by this param.</param>
        public DatePickerControl(DecisionField context, Int32 tabIndex)
        {
            DateTime date;
            // A parsable stored value is written back as a local DateTime. Text without a zone
            // parses as Unspecified, which ToLocalTime treats as UTC, so 00:00 becomes 02:00 at
            // UTC+2.
            if(DateTime.TryParse(((context.Value != null) ? context.Value.ToString() : string.Empty), out date))
            {
                date = date.ToLocalTime();
                context.Value = date;
            }

            // field must be declared, or the binding in the control fails finally.
            this.field = context;

            // just the context for the control
            this.grid = new Grid
            {
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                DataContext = this.field
            };

            // create columns and rows for the content of the control
            // textbox and button for user interation are placed in the first row
            this.grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(1, GridUnitType.Star)
            });
            // Auto-width column holding the button; the star column gives the text box the
            // remaining width.
            this.grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(0, GridUnitType.Auto)
            });
            
            this.grid.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(0, GridUnitType.Auto)
            });
            // Second auto row; only the popup is placed in it.
            this.grid.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(0, GridUnitType.Auto)
            });


            // instanciation of button
            this.button = new Button();
            this.button.Click += button_Click;
            // The calendar is not closed while calendar.isMouseOver is set, so a click moving from
            // the button into the calendar can still land.
            this.button.LostFocus += button_LostFocus;

            // instanciation of textbox
            this.textbox = new DateTextBox(context)
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0.0, 3.0, 3.0, 4.0),
                TabIndex = tabIndex,
            };
            // Focusing the text box always closes the calendar.
            this.textbox.GotFocus += textbox_GotFocus;

            // instanciation of a popup window which covers the pleasent visible area of the calendar control.
            this.popup = new Popup
            {
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 0, 160.0, 0)
            };

            // the calendar control does not close the popup window automaticlly on date change
            // therefor we want to be policed and close the popup window on treir LostFocus events
            this.calendar = new CalendarControl
            {
                HorizontalContentAlignment = HorizontalAlignment.Right
            };
            this.calendar.SelectedDatesChanged += calendar_SelectedDatesChanged;
            this.calendar.LostFocus += calendar_LostFocus;

            // a popup window must contain a child for wich it will be rendered
            this.popup.Child = this.calendar;

            this.textbox.SetValue(Grid.ColumnProperty, 0);
            this.textbox.SetValue(Grid.RowProperty, 0);

            this.button.SetValue(Grid.RowProperty, 0);
            this.button.SetValue(Grid.ColumnProperty, 1);

            this.popup.SetValue(Grid.ColumnProperty, 0);
            this.popup.SetValue(Grid.RowProperty, 1);
        }

        private void button_LostFocus(object sender, RoutedEventArgs e)
        {
            if(!this.calendar.isMouseOver)
            {
                // hide the calendar
                this.popup.IsOpen = false;
            }
        }

        private void calendar_LostFocus(object sender, RoutedEventArgs e)
        {
            // hide the calendar
            this.popup.IsOpen = false;
        }

        private void textbox_GotFocus(object sender, RoutedEventArgs e)
        {
            // hide the calendar
            this.popup.IsOpen = false;
        }

        private void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // after a date is changed on the calendar i want the content of the textbox to be nice formatted, 
            // and the cursor I want to be placed at the end of the written content.
            (sender as Calendar).DisplayDate = (sender as Calendar).SelectedDate.HasValue ? DateTime.Parse((sender as Calendar).SelectedDate.ToString()) : DateTime.Now;

            this.textbox.Text = (sender as Calendar).DisplayDate.ToShortDateString();
            this.textbox.SelectionStart = this.textbox.Text.Length;

            // Focusing the box also raises textbox_GotFocus, which closes the popup. The explicit
            // close below covers a box that already had focus.
            this.textbox.Focus();

            // hide the calendar
            this.popup.IsOpen = false;
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            DateTime date;

            // open the popup window und switch the state of the toggle
            if(DateTime.TryParse(this.textbox.Text, out date))
            {
                this.calendar.DisplayDate = date;
                this.popup.IsOpen = !this.popup.IsOpen;
            }
            else
            {
                this.calendar.DisplayDate = DateTime.Now;
                this.popup.IsOpen = !this.popup.IsOpen;
            }
        }

        /// <summary>
        /// Call this only once: the elements already have this grid as parent, and adding them
        /// again throws InvalidOperationException.
        /// </summary>
        public UIElement createControl()
        {
            // bind calendar images masked as button
            this.button.Content = new Image
            {
                Source = new BitmapImage(new Uri("./../../Icons/SelectDate.png", UriKind.Relative)),
                Width = 16.0,
                Height = 16.0
            };

            // inject elements into the views
            this.grid.Children.Add(this.textbox);
            this.grid.Children.Add(this.button);
            
            this.grid.Children.Add(this.popup);

            return this.grid;
        }
    }
}
