/*
 * A multi-select combo box for one DecisionField. The constructor turns the field's select-list
 * values into MultiUserModel items, each pre-checked when its name is already in the field's
 * string collection, and subscribes to every item's changes. Each check toggle rebuilds
 * SelectedCollection and writes that same instance back to the field's Value, so the field and the
 * checked items stay in step. While the drop-down is open, keys move the highlight with
 * wrap-around, Space toggles the highlighted item, and typed characters run a prefix search.
 * Closing the drop-down joins the checked names into TextField and the template's ContentSiteCombo
 * presenter through RefreshContent.
 */
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.BusinessProcessWorkflow.Designer.Model.TaskList;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class MultiControlCombo : ComboBox, INotifyPropertyChanged
    {
        /// <summary>
        /// Prefix typed so far in the open drop-down; arrow keys, input longer than one character
        /// and closing the drop-down reset it to empty.
        /// </summary>
        private string _searchText;

        /// <summary>
        /// Comma-separated names of the checked items; a change runs RefreshContent through the
        /// property callback below, which sets the same text again, and WPF raises no second
        /// callback for an unchanged value.
        /// </summary>
        public string TextField
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Text.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("TextField", typeof(string), typeof(MultiControlCombo), new PropertyMetadata(null,
                (s, e) =>
                {
                    (s as MultiControlCombo).RefreshContent();
                }));

        /// <summary>
        /// Time of the last keystroke that extended the prefix search; default(DateTime) means no
        /// search is running, and the one-second grouping in MyCombo_TextInput and the Space key is
        /// measured from it.
        /// </summary>
        private DateTime _controlTimer;

        public ContentPresenter selectedContent = null;
        public ToggleButton selectedContentToggle = null;

        //--------------------------EVENTO PER LA PRESSION E DEL TASTO INVIO-------------------------
        public delegate void PressEnterHandler(object sender);

        public event PressEnterHandler PressEnterEvent;

        protected virtual void OnPressEnterEvent(object sender)
        {
            if (PressEnterEvent != null)
            {
                PressEnterEvent(sender);
            }
        }

        //--------------------------EVENTO PER LA PRESSION E DELLO SPAZIO-------------------------
        public delegate void SelectElementHandler(object sender);

        /// <summary>
        /// Raised from model_PropertyChanged after each check toggle, with this control as sender,
        /// but only when the bound field is mandatory.
        /// </summary>
        public event SelectElementHandler SelectElementEvent;

        //Forzo per avere la valorizzazione con TWO WAY del SelectedItem con il campo
        private MultiUserModel selectedItem = null;

        /// <summary>
        /// Filled on the first RefreshContent call from the template part named "Popup".
        /// </summary>
        public Popup popup { get; set; }

        public MultiUserModel SelectedItemUser
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                NotifyPropertyChanged("SelectedItemUser");
            }
        }

        private ObservableCollection<string> selectedCollection = null;

        /// <summary>
        /// Names of the checked items in ItemsSource order; it is replaced by a new collection
        /// rather than edited, and the new instance is also assigned to the field's Value, so an
        /// old reference does not see later toggles.
        /// </summary>
        public ObservableCollection<string> SelectedCollection
        {
            get { return selectedCollection; }
            set
            {
                selectedCollection = value;
                NotifyPropertyChanged("SelectedCollection");
            }
        }

        protected virtual void OnSelectElement(object sender)
        {
            if (SelectElementEvent != null)
            {
                SelectElementEvent(sender);
            }
        }

        //FINE --------------------------EVENTO PER LA PRESSION E DELLO SPAZIO-------------------------

        private void Content_Resized(object sender, EventArgs e)
        {
            if (this.Parent is StackPanel)
            {
                UserControl panel = sender as UserControl;
                // Two 3.5ths of the sender's width are taken as room for the control, then the
                // first StackPanel of the grandparent Grid and 35 pixels are subtracted; e.g.
                // width 700 gives 400, minus a 150-wide panel and 35 leaves 215.
                double totWidth = panel.ActualWidth / 3.5;

                double controlSite = totWidth * 2;
                // Requires the parent StackPanel to sit in a Grid whose first child is a
                // StackPanel.
                StackPanel s = (((this.Parent as StackPanel).Parent as Grid).Children[0] as StackPanel);
                double sonWidth = s.ActualWidth;

                // A result of 180 or less leaves MaxWidth as it was.
                if (controlSite - sonWidth - 35 > 180)
                {
                    this.MaxWidth = controlSite - sonWidth - 35;
                }
            }
        }

        /// <summary>
        /// Needs field.SelectListValues to be enumerable after the optional server fetch, and
        /// AdditionalParameter to parse as an int whenever that fetch runs.
        /// </summary>
        public MultiControlCombo(DecisionField field)
        {
            Height = 28;

            this.Style = Application.Current.Resources["DebuggerCombo"] as Style;

            // An object collection is converted to strings so the Contains check on item names
            // below can match it.
            if (field.Value is ObservableCollection<object>)
            {
                field.Value = new ObservableCollection<string>((field.Value as ObservableCollection<object>).Select(p => p.ToString()).ToList());
            }
            ObservableCollection<MultiUserModel> userCollection = new ObservableCollection<MultiUserModel>();

            // The list is fetched when the field has a select list, a filter, or the Float data
            // type; a null response or null Items keeps the existing SelectListValues.
            if (field.SelectListGuid != Guid.Empty || field.FilterGuid != Guid.Empty || field.DataType == WAFServices.DataContracts.BpwDesignService.DataTypeEnum.Float)
            {
                BpwSelectList userNamesSelectBox = BpWfServer.GetBpwSelectList(Global.CurrentSession.LoginToken, field.DataType, field.FilterGuid, field.SelectListGuid, int.Parse(field.AdditionalParameter.ToString()), -1);

                if (userNamesSelectBox != null && userNamesSelectBox.Items != null)
                {
                    field.SelectListValues = userNamesSelectBox.Items;
                }
            }

            ItemTemplate = Application.Current.Resources["MultiUserItem"] as DataTemplate;

            foreach (SelectListItem user in field.SelectListValues)
            {
                // An item starts checked only when the field already holds a value collection that
                // contains its name.
                MultiUserModel u = new MultiUserModel() { IsCheckedItem = (field.Value != null && (field.Value as ObservableCollection<string>).Contains(user.Name)) ? true : false, Name = user.Name.ToString() };
                // Subscribing before the item is added means every later toggle, from a template
                // check box or the Space key, runs model_PropertyChanged.
                u.PropertyChanged += model_PropertyChanged;
                userCollection.Add(u);
            }

            this.ItemsSource = userCollection;

            this.HorizontalAlignment = HorizontalAlignment.Stretch;
            this.VerticalAlignment = VerticalAlignment.Center;

            this.TextInput += MyCombo_TextInput;

            MaxDropDownHeight = 100;

            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.VerticalAlignment = VerticalAlignment.Stretch;

            this.Margin = new Thickness(0, 4, 3, 4);

            // With no Source set, this binding resolves against DataContext, which becomes the
            // field near the end of the constructor.
            Binding myBinding = new Binding()
            {
                Mode = BindingMode.TwoWay,
                Path = new PropertyPath("SelectedItemUser")
            };
            this.SetBinding(ComboBox.SelectedItemProperty, myBinding);

            // The initially checked names replace field.Value, so from here on the field holds the
            // SelectedCollection instance.
            var users = userCollection.Where(u => u.IsCheckedItem).Select(u => u.Name).ToList();

            SelectedCollection = new ObservableCollection<string>(users);
            field.Value = SelectedCollection;

            this.DataContext = field;
            // Only the control's own size is hooked here; OnApplyTemplate also hooks the parent
            // StackPanel's SizeChanged.
            this.SizeChanged += MultiControlCombo_SizeChanged;
        }

        private void MultiControlCombo_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only applies when the parent is a StackPanel. This handler is also attached to the
            // parent's SizeChanged.
            if (this.Parent is StackPanel)
            {
                // E.g. a 400-wide parent caps the combo at 397.
                this.MaxWidth = (this.Parent as StackPanel).ActualWidth - 3;
            }
        }

        //------------------------------METODI-------------------------

        public DateTime ControlTimer
        {
            get
            {
                return _controlTimer;
            }
            set
            {
                _controlTimer = value;
            }
        }

        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                NotifyPropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// Keystrokes under one second apart build one prefix: typing "m" then "a" quickly gives
        /// "ma" and selects the first item whose upper-cased name starts with "MA", while a pause
        /// of a second or more starts over from the new character. No match selects null.
        /// </summary>
        private void MyCombo_TextInput(object sender, TextCompositionEventArgs e)
        {
            if (IsDropDownOpen)
            {
                if (e.Text.Length == 1)
                {
                    if (ControlTimer == default(DateTime))
                    {
                        ControlTimer = DateTime.Now;
                        SearchText = e.Text;
                        this.SelectedItem = (this.ItemsSource as ObservableCollection<MultiUserModel>).Where(i => i.Name.ToUpper().StartsWith(SearchText.ToUpper())).FirstOrDefault<object>();
                        e.Handled = true;
                    }
                    else
                    {
                        DateTime newTime = DateTime.Now;
                        TimeSpan inter = newTime - ControlTimer;
                        if (inter.TotalSeconds < 1)
                        {
                            SearchText += e.Text;
                            this.SelectedItem = (this.ItemsSource as ObservableCollection<MultiUserModel>).Where(i => i.Name.ToUpper().StartsWith(SearchText.ToUpper())).FirstOrDefault<object>();
                            ControlTimer = DateTime.Now;
                        }
                        else
                        {
                            ControlTimer = DateTime.Now;
                            SearchText = e.Text;
                            this.SelectedItem = (this.ItemsSource as ObservableCollection<MultiUserModel>).Where(i => i.Name.ToUpper().StartsWith(SearchText.ToUpper())).FirstOrDefault<object>();
                        }
                        e.Handled = true;
                    }

                    e.Handled = true;
                    return;
                }
                else
                {
                    // Input that is not a single character ends the search.
                    ControlTimer = default(DateTime);
                    SearchText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Rebuilds the name list from all items on each toggle, so the order follows ItemsSource
        /// and not the order of clicks.
        /// </summary>
        private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsCheckedItem")
            {
                var nameCollection = (this.ItemsSource as ObservableCollection<MultiUserModel>);
                SelectedCollection = new ObservableCollection<string>();

                foreach (var item in nameCollection)
                {
                    if (item.IsCheckedItem)
                    {
                        SelectedCollection.Add(item.Name);
                    }
                }
                (this.DataContext as DecisionField).Value = SelectedCollection;
                if ((this.DataContext as DecisionField).IsMandatory)
                {
                    OnSelectElement(this);
                }
            }
        }

        /// <summary>
        /// base.OnKeyDown is not called, so ComboBox's default key handling does not run. Up wraps
        /// from the first item or no selection to the last, e.g. index 0 of 5 items goes to 4; Down
        /// wraps from the last item or no selection to index 0. Every arrow press clears the search
        /// state.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (IsDropDownOpen)
            {
                if (e.Key == Key.Up)
                {
                    if (SelectedIndex == -1 || SelectedIndex == 0)
                    {
                        if ((this.ItemsSource as ObservableCollection<MultiUserModel>).Count != 0)
                            SetValue(ComboBox.SelectedItemProperty, (this.ItemsSource as ObservableCollection<MultiUserModel>)[Items.Count - 1]);
                    }
                    else
                        SetValue(ComboBox.SelectedItemProperty, (this.ItemsSource as ObservableCollection<MultiUserModel>)[SelectedIndex - 1]);

                    SearchText = string.Empty;
                    ControlTimer = default(DateTime);
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.Down)
                {
                    if (SelectedIndex == -1)
                    {
                        if ((this.ItemsSource as ObservableCollection<MultiUserModel>).Count != 0)
                            SetValue(ComboBox.SelectedItemProperty, (this.ItemsSource as ObservableCollection<MultiUserModel>)[0]);
                    }
                    else if (SelectedIndex == Items.Count - 1)
                    {
                        if ((this.ItemsSource as ObservableCollection<MultiUserModel>).Count != 0)
                            SetValue(ComboBox.SelectedItemProperty, (this.ItemsSource as ObservableCollection<MultiUserModel>)[0]);
                    }
                    else if ((this.ItemsSource as ObservableCollection<MultiUserModel>).Count != 0)
                        SetValue(ComboBox.SelectedItemProperty, (this.ItemsSource as ObservableCollection<MultiUserModel>)[SelectedIndex + 1]);

                    SearchText = string.Empty;
                    ControlTimer = default(DateTime);
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.Return)
                {
                    // Closing the drop-down here leads to OnDropDownClosed, which writes the
                    // checked names to the text.
                    ControlTimer = default(DateTime);
                    if (IsDropDownOpen)
                    {
                        e.Handled = true;
                        IsDropDownOpen = false;
                        return;
                    }
                }
                else if (e.Key == Key.Tab)
                {
                    ControlTimer = default(DateTime);
                    e.Handled = true;
                    if (IsDropDownOpen)
                    {
                        IsDropDownOpen = false;
                        return;
                    }
                }
                else if (e.Key == Key.Space)
                {
                    // With nothing highlighted, Space toggles and selects the first item and
                    // leaves the key unhandled.
                    if (SelectedIndex == -1)
                    {
                        MultiUserModel firstItem = (this.ItemsSource as ObservableCollection<MultiUserModel>).FirstOrDefault();
                        if (firstItem != null)
                        {
                            firstItem.IsCheckedItem = !firstItem.IsCheckedItem;
                            this.SelectedItem = firstItem;
                        }
                        return;
                    }
                    else if (this.SelectedIndex > -1)
                    {
                        MultiUserModel user = (this.SelectedItem as MultiUserModel);
                        // Space within a second of a search keystroke is added to the prefix
                        // instead of toggling; after a longer pause it toggles the item and ends
                        // the search.
                        if (ControlTimer == default(DateTime))
                        {
                            user.IsCheckedItem = !user.IsCheckedItem;
                        }
                        else
                        {
                            DateTime newTime = DateTime.Now;
                            TimeSpan inter = newTime - ControlTimer;
                            if (inter.TotalSeconds < 1)
                            {
                                SearchText += " ";
                                ControlTimer = DateTime.Now;
                            }
                            else
                            {
                                user.IsCheckedItem = !user.IsCheckedItem;
                                ControlTimer = default(DateTime);
                            }
                        }
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // For any other key, MyCombo_TextInput is attached to the highlighted item's
                    // container so text typed there also feeds the prefix search.
                    if (SelectedIndex > -1)
                    {
                        ComboBoxItem selectedContainer = ItemContainerGenerator.ContainerFromIndex(SelectedIndex) as ComboBoxItem;
                        selectedContainer.TextInput += MyCombo_TextInput;
                    }
                    e.Handled = false;
                    return;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Left empty, so the base class's text-input handling does not run; typed characters reach
        /// MyCombo_TextInput through the TextInput event subscribed in the constructor.
        /// </summary>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Focusing the control opens the list at once.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            this.IsDropDownOpen = true;
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            // Clears the closed-state text while the list is shown; requires a template part named
            // ContentSiteCombo.
            ContentPresenter st = this.Template.FindName("ContentSiteCombo", this) as ContentPresenter;
            st.Content = string.Empty;
            base.OnDropDownOpened(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            // Checked names are joined in item order, e.g. "A" and "C" checked out of A, B, C give
            // "A, C"; the highlight and search are cleared first.
            var elem = (this.ItemsSource as ObservableCollection<MultiUserModel>).Where(p => p.IsCheckedItem).Select(p => p.Name).ToList();
            this.SelectedItem = null;
            SearchText = string.Empty;
            // A changed TextField already runs RefreshContent through the property callback; the
            // explicit call below covers an unchanged text.
            TextField = string.Join(", ", elem);
            base.OnDropDownClosed(e);
            RefreshContent();
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Wheel input reaches the base class only while the drop-down is open.
            if (IsDropDownOpen)
            {
                base.OnMouseWheel(e);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // RefreshContent needs the template's parts, so it first runs here once they exist.
            RefreshContent();

            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).SizeChanged += MultiControlCombo_SizeChanged; ;
            }
        }

        /// <summary>
        /// Rebuilds SelectedCollection and the comma text from the checked items, then writes them
        /// to Text, TextField, the field's Value and the ContentSiteCombo presenter. Requires a
        /// non-null ItemsSource, a DecisionField DataContext and an applied template.
        /// </summary>
        public void RefreshContent()
        {
            if (popup == null)
            {
                popup = this.GetTemplateChild("Popup") as System.Windows.Controls.Primitives.Popup;
            }

            StringBuilder builder = new StringBuilder();
            var nameCollection = (this.ItemsSource as ObservableCollection<MultiUserModel>);

            SelectedCollection = new ObservableCollection<string>();


            foreach (var item in nameCollection)
            {
                if (item.IsCheckedItem)
                {
                    SelectedCollection.Add(item.Name);
                    // A separator goes before every name except the first, e.g. A then C gives "A"
                    // then "A, C".
                    if (builder.Length > 0)
                    {
                        builder.Append(", " + item.Name);
                    }
                    else
                    {
                        builder.Append(item.Name);
                    }
                }
            }

            Text = builder.ToString();
            TextField = builder.ToString();

            (this.DataContext as DecisionField).Value = SelectedCollection;
            ContentPresenter contentSite = this.Template.FindName("ContentSiteCombo", this) as ContentPresenter;
            contentSite.Content = TextField;

            // When called from OnDropDownClosed the drop-down is already closed, so this does not
            // change it again.
            IsDropDownOpen = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
