/*
 * Code-behind for a WPF page where the user enters a fixed value for a field of a given Type. The
 * value is either typed text or, for List<DWUser>, List<DWRole> and List<DWSubstitutionRule>, a
 * set of checked names. For those list types the names are stored as one string joined with "; "
 * in the FixedValueDataHandler held in DataContext. On Loaded that string is split to build
 * MultiCBItems with their Select flags, and each CheckBox click adds or removes one name in the
 * string, then refreshes the combo box's Text binding. Typed input for decimal fields is checked
 * keystroke by keystroke through Global.MatchStringPattern.
 */
using RalviVik.BPW.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for FixedValueSourcePage.xaml
    /// </summary>
    public partial class FixedValueSourcePage : BasePrefillSourcePage
    {
        #region Properties

        /// <summary>
        /// Type of the field being edited; it decides between typed entry and the multi-select
        /// list, and decimal turns on input filtering.
        /// </summary>
        public static readonly DependencyProperty SelectedTypeProperty =
            DependencyProperty.Register("SelectedType", typeof(Type), typeof(FixedValueSourcePage), new UIPropertyMetadata());

        public Type SelectedType
        {
            get { return (Type)GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }

        /// <summary>
        /// Names offered as checkboxes; only the list-taking constructor sets it, and Loaded
        /// iterates it for the three list types, so it must be non-null there.
        /// </summary>
        public static readonly DependencyProperty ListValuesProperty =
            DependencyProperty.Register("ListValues", typeof(List<string>), typeof(FixedValueSourcePage), new UIPropertyMetadata());

        public List<string> ListValues
        {
            get { return (List<string>)GetValue(ListValuesProperty); }
            set { SetValue(ListValuesProperty, value); }
        }

        /// <summary>
        /// Set to true by the list-taking constructor for the three list types; otherwise it keeps
        /// the bool default of false.
        /// </summary>
        public static readonly DependencyProperty IsMultiProperty =
            DependencyProperty.Register("IsMultiProperty", typeof(bool), typeof(FixedValueSourcePage), new UIPropertyMetadata());

        public bool IsMulti
        {
            get { return (bool)GetValue(IsMultiProperty); }
            set { SetValue(IsMultiProperty, value); }
        }

        /// <summary>
        /// One entry per ListValues name with a Select flag, rebuilt on every Loaded.
        /// </summary>
        public static readonly DependencyProperty MultiCBItemsProperty = DependencyProperty.Register("MultiCBItemsProperty", typeof(ObservableCollection<MultiCBItem>), typeof(FixedValueSourcePage), new UIPropertyMetadata());

        public ObservableCollection<MultiCBItem> MultiCBItems
        {
            get { return (ObservableCollection<MultiCBItem>)GetValue(MultiCBItemsProperty); }
            set { SetValue(MultiCBItemsProperty, value); }
        }

        #endregion

        #region Constructors

        public FixedValueSourcePage()
        {
            InitializeComponent();
        }

        public FixedValueSourcePage(Type fieldType)
        {
            this.SelectedType = fieldType;
            InitializeComponent();
        }

        /// <summary>
        /// Passed to Global.MatchStringPattern when filtering decimal input; stays 0 unless the
        /// (Type, int) constructor is used.
        /// </summary>
        int Num = 0;
        public FixedValueSourcePage(Type fieldType, int num)
        {
            this.SelectedType = fieldType;
            this.Num = num;
            InitializeComponent();
        }

        public FixedValueSourcePage(Type fieldType, List<string> listValues)
        {
            this.SelectedType = fieldType;
            this.ListValues = listValues;

            // SelectedType and IsMulti are set before InitializeComponent, so they already hold
            // their values while the XAML is built.
            if (SelectedType == typeof(List<DWUser>) || SelectedType == typeof(List<DWRole>) || SelectedType == typeof(List<DWSubstitutionRule>))
            {
                IsMulti = true;
            }

            InitializeComponent();

            // Item building waits for Loaded because it reads DataContext, which the constructor
            // does not set.
            this.Loaded += FixedValueSourcePage_Loaded;
        }

        void FixedValueSourcePage_Loaded(object sender, RoutedEventArgs e)
        {            
            if (SelectedType == typeof(List<DWUser>) || SelectedType == typeof(List<DWRole>) || SelectedType == typeof(List<DWSubstitutionRule>))
            {

                List<string> FixedValuesList = new List<string>();

                // A null FixedValue leaves this list empty and every item unchecked.
                if ((this.DataContext as FixedValueDataHandler).FixedValue != null)
                {
                    // A stored "X; Y" splits into X and Y, while a value without the separator is
                    // taken as a single name.
                    if ((this.DataContext as FixedValueDataHandler).FixedValue.ToString().Contains("; "))
                    {
                        FixedValuesList = new List<string>((this.DataContext as FixedValueDataHandler).FixedValue.ToString().Split(new string[] { "; " }, StringSplitOptions.None));
                    }
                    else
                    {
                        FixedValuesList.Add((this.DataContext as FixedValueDataHandler).FixedValue.ToString());
                    }
                }

                MultiCBItems = new ObservableCollection<MultiCBItem>();

                foreach (var item in ListValues)
                {
                    if ((this.DataContext as FixedValueDataHandler).FixedValue != null)
                    {
                        MultiCBItems.Add(new MultiCBItem() { Name = item, Select = FixedValuesList.Contains(item) });
                    }
                    else
                    {
                        MultiCBItems.Add(new MultiCBItem() { Name = item, Select = false });
                    }
                }

                //--->Update combobox's ItemsSource
                cpFixedValue.ApplyTemplate();
                // The ApplyTemplate call above creates the template's controls so FindName can
                // locate cbMultiSelect; the ItemsSource binding is then pushed again so the combo
                // shows the freshly built MultiCBItems.
                DataTemplate templ = cpFixedValue.ContentTemplate;
                ComboBox cb = (ComboBox)templ.FindName("cbMultiSelect", cpFixedValue);
                System.Windows.Data.BindingExpression be = cb.GetBindingExpression(ComboBox.ItemsSourceProperty);
                be.UpdateTarget();
            }
        }
        #endregion

        private void tbFixedValueSource_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // For decimal fields, tests the text the keystroke would produce, with e.Text inserted
            // at the caret: "12" with the caret at 2 plus "." gives "12.". If
            // Global.MatchStringPattern with Num rejects that text, setting Handled drops the
            // keystroke.
            if (SelectedType == typeof(decimal) && !Global.MatchStringPattern(Num, (sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text)))
            {
                e.Handled = true;
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Checking appends the box's Content: FixedValue "X" plus Y gives "X; Y", and a null
            // FixedValue becomes just "Y".
            if ((sender as CheckBox).IsChecked == true)
            {
                if ((this.DataContext as FixedValueDataHandler).FixedValue == null)
                {
                    (this.DataContext as FixedValueDataHandler).FixedValue = (sender as CheckBox).Content.ToString();
                }
                else
                {
                    (this.DataContext as FixedValueDataHandler).FixedValue = (this.DataContext as FixedValueDataHandler).FixedValue + "; " + (sender as CheckBox).Content;
                }
            }
            else
            {
                // On uncheck, a stored string longer than the name must hold other names too, so
                // only that name is removed: "X; Y" minus Y gives "X". Otherwise the name is taken
                // as the only entry, and FixedValue becomes null.
                if ((this.DataContext as FixedValueDataHandler).FixedValue.ToString().Length > (sender as CheckBox).Content.ToString().Length)
                {
                    // The first entry that equals the name exactly is removed together with one
                    // "; " separator, whether it is at the start or not.
                    if (!(this.DataContext as FixedValueDataHandler).FixedValue.ToString().StartsWith((sender as CheckBox).Content.ToString()))
                    {
                        (this.DataContext as FixedValueDataHandler).FixedValue = RemoveJoinedName((this.DataContext as FixedValueDataHandler).FixedValue.ToString(), (sender as CheckBox).Content.ToString());
                    }
                    else
                    {
                        (this.DataContext as FixedValueDataHandler).FixedValue = RemoveJoinedName((this.DataContext as FixedValueDataHandler).FixedValue.ToString(), (sender as CheckBox).Content.ToString());
                    }
                }
                else
                {
                    (this.DataContext as FixedValueDataHandler).FixedValue = null;
                }
            }

            DataTemplate templ = cpFixedValue.ContentTemplate;
            ComboBox cb = (ComboBox)templ.FindName("cbMultiSelect", cpFixedValue);
            // The click changes FixedValue directly, so the combo's Text binding is refreshed to
            // show the new joined string.
            System.Windows.Data.BindingExpression be = cb.GetBindingExpression(ComboBox.TextProperty);
            be.UpdateTarget();
        }

        /// <summary>
        /// Splits on "; ", drops the first exact match and rejoins, so "X; Y; X" minus X gives "Y;
        /// X", and a name that is absent leaves the same entries.
        /// </summary>
        private static string RemoveJoinedName(string joined, string name)
        {
            List<string> names = new List<string>(joined.Split(new string[] { "; " }, StringSplitOptions.None));
            names.Remove(name);
            return string.Join("; ", names);
        }
    }
}
