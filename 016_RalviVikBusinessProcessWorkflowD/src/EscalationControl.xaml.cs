/*
 * Code-behind for a WPF workflow designer panel that edits a general task activity's escalation
 * settings. These cover a reminder (overdue) time and an expiration (timeout) time, each with a
 * time kind, a period and email settings. When the data context becomes a ModelItem, it seeds both
 * email recipient lists and loads them into the two email settings controls. The Loaded handler
 * then fills the combo boxes and records the last accepted time values. Selection and focus
 * handlers keep both time kinds equal to sCommonTimeKind and reject an overdue time later than the
 * expiration time by converting both to a common unit. The latest values are mirrored in static
 * fields shared by every instance.
 */
using RalviVik.Activities;
using RalviVik.Activities.Designers;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.DataContracts;
using RalviVik.Presentation.Controls;
using RalviVik.Wpf.Controls;
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
  public partial class EscalationControl : UserControl
  {
    /// <summary>
    /// Backing field for the static sTimeKindTemp property, so its value is shared by all instances
    /// of the control.
    /// </summary>
    private static TimeKindEnum _sTimeKindTemp;
    /// <summary>
    /// Last accepted expiration time, parsed in the Loaded handler and in ExpirationTime_LostFocus;
    /// rejected input is replaced by this value.
    /// </summary>
    public int _currentExpTime;
    /// <summary>
    /// Last accepted overdue time; OverdueTime_LostFocus writes it back into the text box when new
    /// input fails validation.
    /// </summary>
    public int _currentOvdTime;
    /// <summary>
    /// Cache for ExpirationTabItem; stays null until a lookup finds the tab.
    /// </summary>
    private TabItem _expirationTabItem;

    private TimeTypeEnum _expirationSelectedTimeType;
    private TimeTypeEnum _overdueSelectedTimeType;

    /// <summary>
    /// Static snapshot of the time settings, written in Loaded and the LostFocus handlers; being
    /// static, it holds whatever the most recent instance wrote.
    /// </summary>
    public static TimePeriodEnum staticOverdueTimePeriod;
    public static TimePeriodEnum staticExpirationTimePeriod;
    public static string staticOverdueTime;
    public static string staticExpirationTime;
    public static bool useReminderVariable;

    public IEnumerable<DWVariable> GlobalVariables
    {
      get => (IEnumerable<DWVariable>) this.GetValue(EscalationControl.GlobalVariablesProperty);
      set => this.SetValue(EscalationControl.GlobalVariablesProperty, (object) value);
    }

    /// <summary>
    /// Registered with empty UIPropertyMetadata, so the default is null and no change callback
    /// runs; the other list-valued properties below are registered the same way.
    /// </summary>
    public static readonly DependencyProperty GlobalVariablesProperty = DependencyProperty.Register(nameof (GlobalVariables), typeof (IEnumerable<DWVariable>), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public IEnumerable<DWExtendedGroup> RalvivikGroupUsers
    {
      get => (IEnumerable<DWExtendedGroup>) this.GetValue(EscalationControl.RalvivikGroupUsersProperty);
      set => this.SetValue(EscalationControl.RalvivikGroupUsersProperty, (object) value);
    }

    public static readonly DependencyProperty RalvivikGroupUsersProperty = DependencyProperty.Register(nameof (RalvivikGroupUsers), typeof (IEnumerable<DWExtendedGroup>), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public IEnumerable<DWRole> RalviVikRoles
    {
      get => (IEnumerable<DWRole>) this.GetValue(EscalationControl.RalviVikRolesProperty);
      set => this.SetValue(EscalationControl.RalviVikRolesProperty, (object) value);
    }

    public static readonly DependencyProperty RalviVikRolesProperty = DependencyProperty.Register(nameof (RalviVikRoles), typeof (IEnumerable<DWRole>), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public IEnumerable<DWSubstitutionList> RalviVikSubstitutionLists
    {
      get => (IEnumerable<DWSubstitutionList>) this.GetValue(EscalationControl.RalviVikSubstitutionListsProperty);
      set => this.SetValue(EscalationControl.RalviVikSubstitutionListsProperty, (object) value);
    }

    public static readonly DependencyProperty RalviVikSubstitutionListsProperty = DependencyProperty.Register(nameof (RalviVikSubstitutionLists), typeof (IEnumerable<DWSubstitutionList>), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public Dictionary<string, string> Colors
    {
      get => (Dictionary<string, string>) this.GetValue(EscalationControl.ColorsProperty);
      set => this.SetValue(EscalationControl.ColorsProperty, (object) value);
    }

    /// <summary>
    /// Set from Global.DWColors in the constructor; the Loaded handler uses it as the binding
    /// source of the expiration color combo.
    /// </summary>
    public static readonly DependencyProperty ColorsProperty = DependencyProperty.Register(nameof (Colors), typeof (Dictionary<string, string>), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public bool IsTimeOutEnabled
    {
      get => (bool) this.GetValue(EscalationControl.IsTimeOutEnabledProperty);
      set => this.SetValue(EscalationControl.IsTimeOutEnabledProperty, (object) value);
    }

    /// <summary>
    /// No default is given, so the property starts as false.
    /// </summary>
    public static readonly DependencyProperty IsTimeOutEnabledProperty = DependencyProperty.Register(nameof (IsTimeOutEnabled), typeof (bool), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public List<DWUser> NextAssignedUsers
    {
      get => (List<DWUser>) this.GetValue(EscalationControl.NextAssignedUsersProperty);
      set => this.SetValue(EscalationControl.NextAssignedUsersProperty, (object) value);
    }

    public static readonly DependencyProperty NextAssignedUsersProperty = DependencyProperty.Register(nameof (NextAssignedUsers), typeof (List<DWUser>), typeof (EscalationControl), (PropertyMetadata) new UIPropertyMetadata());

    public TimeKindEnum OverdueTimeKind
    {
      get => (TimeKindEnum) this.GetValue(EscalationControl.OverdueTimeKindProperty);
      set => this.SetValue(EscalationControl.OverdueTimeKindProperty, (object) value);
    }

    /// <summary>
    /// Without a default in the metadata, this and the other enum properties below start at the
    /// enum's zero value until set.
    /// </summary>
    public static readonly DependencyProperty OverdueTimeKindProperty = DependencyProperty.Register(nameof (OverdueTimeKind), typeof (TimeKindEnum), typeof (EscalationControl), new UIPropertyMetadata());

    public TimeKindEnum ExpirationTimeKind
    {
      get => (TimeKindEnum) this.GetValue(EscalationControl.ExpirationTimeKindProperty);
      set => this.SetValue(EscalationControl.ExpirationTimeKindProperty, (object) value);
    }

    public static readonly DependencyProperty ExpirationTimeKindProperty = DependencyProperty.Register(nameof (ExpirationTimeKind), typeof (TimeKindEnum), typeof (EscalationControl), new UIPropertyMetadata());

    public TimePeriodEnum OverdueTimePeriod
    {
      get => (TimePeriodEnum) this.GetValue(EscalationControl.OverdueTimePeriodProperty);
      set => this.SetValue(EscalationControl.OverdueTimePeriodProperty, (object) value);
    }

    public static readonly DependencyProperty OverdueTimePeriodProperty = DependencyProperty.Register(nameof (OverdueTimePeriod), typeof (TimePeriodEnum), typeof (EscalationControl), new UIPropertyMetadata());

    public TimePeriodEnum ExpirationTimePeriod
    {
      get => (TimePeriodEnum) this.GetValue(EscalationControl.ExpirationTimePeriodProperty);
      set => this.SetValue(EscalationControl.ExpirationTimePeriodProperty, (object) value);
    }

    public static readonly DependencyProperty ExpirationTimePeriodProperty = DependencyProperty.Register(nameof (ExpirationTimePeriod), typeof (TimePeriodEnum), typeof (EscalationControl), new UIPropertyMetadata());

    /// <summary>
    /// Single time kind that both kind combos are held to; Loaded copies it from OverdueTimeKind,
    /// and each kind SelectionChanged handler snaps its combo back to it.
    /// </summary>
    public TimeKindEnum sCommonTimeKind
    {
      get => (TimeKindEnum) this.GetValue(EscalationControl.sCommonTimeKindProperty);
      set => this.SetValue(EscalationControl.sCommonTimeKindProperty, (object) value);
    }

    public static readonly DependencyProperty sCommonTimeKindProperty = DependencyProperty.Register(nameof (sCommonTimeKind), typeof (TimeKindEnum), typeof (EscalationControl), new UIPropertyMetadata());

    /// <summary>
    /// Static copy of sCommonTimeKind taken in Loaded; shared across every instance.
    /// </summary>
    public static TimeKindEnum sTimeKindTemp
    {
      get => EscalationControl._sTimeKindTemp;
      set => EscalationControl._sTimeKindTemp = value;
    }

    public TabItem ExpirationTabItem
    {
      get
      {
        // The tab is located by name in the logical tree on first use; if it is not found, null is
        // returned and the search repeats on the next access.
        if (this._expirationTabItem == null)
          this._expirationTabItem = LogicalTreeHelper.FindLogicalNode((DependencyObject) this, "tiExpirationTabItem") as TabItem;
        return this._expirationTabItem;
      }
    }

    public TimeTypeEnum ExpirationSelectedTimeType
    {
      get => this._expirationSelectedTimeType;
      set => this._expirationSelectedTimeType = value;
    }

    public TimeTypeEnum OverdueSelectedTimeType
    {
      get => this._overdueSelectedTimeType;
      set => this._overdueSelectedTimeType = value;
    }

    public EscalationControl()
    {
      this.InitializeComponent();
      // Colors must be set here, before Loaded binds cmbExpirationColor to it.
      this.Colors = Global.DWColors;
      this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.EscalationControl_DataContextChanged);
    }

    private void EscalationControl_DataContextChanged(
      object sender,
      DependencyPropertyChangedEventArgs e)
    {
      // Any data context that is not a ModelItem, such as null, leaves the email controls
      // untouched.
      ModelItem newValue = e.NewValue as ModelItem;
      if (newValue == null)
        return;
      // The cast requires the model item to wrap a GeneralTaskActivity; any other type throws
      // InvalidCastException.
      GeneralTaskActivity currentValue = (GeneralTaskActivity) newValue.GetCurrentValue();
      // Defaults are seeded before LoadData, so the email controls display the added recipient on
      // first load.
      this.SetDefaultEscalationValues(newValue, sender as NativeActivityContext);
      this.ctrlOverdueEmailSettings.LoadData((currentValue.DWGeneralTask.ReminderSettings as EscalationTimeSettings).EmailSettings);
      this.ctrlExpirationEmailSettings.LoadData((currentValue.DWGeneralTask.TimeOutSettings as EscalationTimeSettings).EmailSettings);
    }

    private void SetDefaultEscalationValues(ModelItem mi, NativeActivityContext context)
    {
      GeneralTaskActivity currentValue = (GeneralTaskActivity) mi.GetCurrentValue();
      // The recipient is added only when the reminder list is empty, so a list holding any
      // recipient is left as it is.
      if ((currentValue.DWGeneralTask.ReminderSettings as EscalationTimeSettings).EmailSettings.Recipients.Count == 0 && (currentValue.DWGeneralTask.ReminderSettings as EscalationTimeSettings).EmailSettings.Recipients.Where<ToEmailItem>((Func<ToEmailItem, bool>) (u => u.Name == "WF_ASSIGNED_TO")).FirstOrDefault<ToEmailItem>() == null)
        (currentValue.DWGeneralTask.ReminderSettings as EscalationTimeSettings).EmailSettings.Recipients.Add(new ToEmailItem()
        {
          Name = "WF_ASSIGNED_TO",
          Type = typeof (DWVariable)
        });
      // Same seeding for the timeout list, written as an early return when the list already has
      // entries.
      if ((currentValue.DWGeneralTask.TimeOutSettings as EscalationTimeSettings).EmailSettings.Recipients.Count != 0 || (currentValue.DWGeneralTask.TimeOutSettings as EscalationTimeSettings).EmailSettings.Recipients.Where<ToEmailItem>((Func<ToEmailItem, bool>) (u => u.Name == "WF_ASSIGNED_TO")).FirstOrDefault<ToEmailItem>() != null)
        return;
      (currentValue.DWGeneralTask.TimeOutSettings as EscalationTimeSettings).EmailSettings.Recipients.Add(new ToEmailItem()
      {
        Name = "WF_ASSIGNED_TO",
        Type = typeof (DWVariable)
      });
    }

    public void EscalationControl_Loaded(object sender, RoutedEventArgs args)
    {
      // The overdue kind becomes the common kind that both kind combos are later forced to.
      this.sCommonTimeKind = this.OverdueTimeKind;
      EscalationControl.sTimeKindTemp = this.sCommonTimeKind;
      // Each combo gets its own dictionary; its items are KeyValuePair entries, which the
      // SelectionChanged handlers cast back.
      this.cmbOverdueTimeKind.ItemsSource = this.GetTimeKindDictionary();
      this.cmbOverdueTimePeriod.ItemsSource = this.GetTimePeriodDictionary();
      this.cmbExpirationTimeKind.ItemsSource = this.GetTimeKindDictionary();
      this.cmbExpirationTimePeriod.ItemsSource = this.GetTimePeriodDictionary();
      this.cmbExpirationColor.SetBinding(ItemsControl.ItemsSourceProperty, (BindingBase) new Binding()
      {
        Source = (object) this.Colors
      });
      // Empty or non-numeric text falls back to 0 as the last accepted value.
      if (!int.TryParse(this.OverdueTime.Text.ToString(), out this._currentOvdTime))
        this._currentOvdTime = 0;
      if (!int.TryParse(this.ExpirationTime.Text.ToString(), out this._currentExpTime))
        this._currentExpTime = 0;
      // Publishes the starting values to the static fields for other code to read.
      EscalationControl.staticOverdueTimePeriod = this.OverdueTimePeriod;
      EscalationControl.staticExpirationTimePeriod = this.ExpirationTimePeriod;
      EscalationControl.staticOverdueTime = this.OverdueTime.Text;
      EscalationControl.staticExpirationTime = this.ExpirationTime.Text;
    }

    /// <summary>
    /// Maps each time kind to its localized label for display in the kind combos.
    /// </summary>
    private Dictionary<TimeKindEnum, string> GetTimeKindDictionary()
    {
      return new Dictionary<TimeKindEnum, string>()
      {
        {
          TimeKindEnum.Elapsed,
          WfDesignerLanguages.DWBPW_Elapsed
        },
        {
          TimeKindEnum.Working,
          WfDesignerLanguages.DWBPW_Working
        }
      };
    }

    private Dictionary<TimePeriodEnum, string> GetTimePeriodDictionary()
    {
      return new Dictionary<TimePeriodEnum, string>()
      {
        {
          TimePeriodEnum.Days,
          WfDesignerLanguages.DWBPW_Days
        },
        {
          TimePeriodEnum.Hours,
          WfDesignerLanguages.DWBPW_Hours
        },
        {
          TimePeriodEnum.Minutes,
          WfDesignerLanguages.DWBPW_Minutes
        }
      };
    }

    /// <summary>
    /// Checks that the overdue time does not come after the expiration time by scaling both to the
    /// same unit. Example: overdue "90" with a type ending in Hours gives 5400, and expiration "3"
    /// with a type ending in Days gives 4320, so the result is false.
    /// </summary>
    public static bool IsNextTimeCorrect(
      TimeTypeEnum overdueTimeType,
      TimeTypeEnum expirationTimeType,
      string ovdTime,
      string expTime)
    {
      int num1 = 0;
      int num2 = 0;
      // Empty, non-numeric or out-of-range text in either string makes the pair invalid.
      if (!int.TryParse(expTime, out num1) || !int.TryParse(ovdTime, out num2))
        return false;
      int num3 = num2;
      int num4 = num1;
      // The unit is taken from the enum name's suffix: Hours multiplies by 60 and Days by 1440,
      // while any other suffix leaves the number unscaled.
      if (((object) overdueTimeType).ToString().EndsWith("Hours"))
        num3 *= 60;
      if (((object) overdueTimeType).ToString().EndsWith("Days"))
        num3 *= 1440;
      if (((object) expirationTimeType).ToString().EndsWith("Hours"))
        num4 *= 60;
      if (((object) expirationTimeType).ToString().EndsWith("Days"))
        num4 *= 1440;
      // Equal values are accepted.
      return num3 <= num4;
    }

    private void cmbOverdueTimeKind_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // The handler does nothing while the period combo has no selection, for example before the
      // combos are filled.
      if (this.cmbOverdueTimePeriod.SelectedValue == null)
        return;
      // When nothing was added, the default pair is used and the else branch runs.
      KeyValuePair<TimeKindEnum, string> addedItem = e.AddedItems.Count > 0 ? (KeyValuePair<TimeKindEnum, string>) e.AddedItems[0] : default(KeyValuePair<TimeKindEnum, string>);
      if (e.AddedItems.Count > 0 && this.sCommonTimeKind != addedItem.Key)
      {
        // A kind other than the common one is undone by putting the combo back on sCommonTimeKind,
        // so the two kinds cannot diverge.
        this.cmbOverdueTimeKind.SelectedValue = (object) this.sCommonTimeKind;
      }
      else
      {
        // This branch runs only when the selection equals the common kind or was cleared, so the
        // property always receives sCommonTimeKind.
        this.OverdueTimeKind = this.sCommonTimeKind;
      }
    }

    /// <summary>
    /// Mirrors the overdue kind handler, but its guard checks the period combo's SelectedItem
    /// rather than SelectedValue.
    /// </summary>
    private void cmbExpirationTimeKind_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.cmbExpirationTimePeriod.SelectedItem == null)
        return;
      KeyValuePair<TimeKindEnum, string> addedItem = e.AddedItems.Count > 0 ? (KeyValuePair<TimeKindEnum, string>) e.AddedItems[0] : default(KeyValuePair<TimeKindEnum, string>);
      if (e.AddedItems.Count > 0 && this.sCommonTimeKind != addedItem.Key)
      {
        this.cmbExpirationTimeKind.SelectedValue = (object) this.sCommonTimeKind;
      }
      else
      {
        // Only the common kind is ever written to ExpirationTimeKind.
        this.ExpirationTimeKind = this.sCommonTimeKind;
      }
    }

    /// <summary>
    /// Validates a new overdue period against the stored expiration kind and period, taking the new
    /// period from the sender's selected item.
    /// </summary>
    private void cmbOverdueTimePeriod_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.cmbOverdueTimeKind.SelectedItem == null)
        return;
      KeyValuePair<TimePeriodEnum, string> selectedItem = (KeyValuePair<TimePeriodEnum, string>) (sender as System.Windows.Controls.ComboBox).SelectedItem;
      TimeKindEnum overdueTimeKind = this.OverdueTimeKind;
      TimeKindEnum expirationTimeKind = this.ExpirationTimeKind;
      TimePeriodEnum expirationTimePeriod = this.ExpirationTimePeriod;
      if (!this.IsTimeCorrect(overdueTimeKind, selectedItem.Key, expirationTimeKind, expirationTimePeriod))
      {
        System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_TimeoutTimeError, WfDesignerLanguages.DWBPW_Attention, MessageBoxButton.OK);
        // On an initial selection nothing is removed, so an invalid first choice stays after the
        // message.
        if (e.RemovedItems.Count <= 0)
          return;
        // Restoring the previous period raises this handler again with the old value.
        this.cmbOverdueTimePeriod.SelectedItem = e.RemovedItems[0];
      }
    }

    private void cmbExpirationTimePeriod_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.cmbExpirationTimeKind.SelectedItem == null)
        return;
      KeyValuePair<TimePeriodEnum, string> selectedItem = (KeyValuePair<TimePeriodEnum, string>) (sender as System.Windows.Controls.ComboBox).SelectedItem;
      TimeKindEnum overdueTimeKind = this.OverdueTimeKind;
      TimePeriodEnum overdueTimePeriod = this.OverdueTimePeriod;
      TimeKindEnum expirationTimeKind = this.ExpirationTimeKind;
      bool? isChecked = this.rbReminderVariable.IsChecked;
      // The order check runs only when the reminder-variable radio is explicitly unchecked (false,
      // not null); with a variable reminder, any expiration period passes.
      if (!(!isChecked.GetValueOrDefault() & isChecked.HasValue) || this.IsTimeCorrect(overdueTimeKind, overdueTimePeriod, expirationTimeKind, selectedItem.Key))
        return;
      System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_TimeoutTimeError, WfDesignerLanguages.DWBPW_Attention, MessageBoxButton.OK);
      if (e.RemovedItems.Count <= 0)
        return;
      this.cmbExpirationTimePeriod.SelectedItem = e.RemovedItems[0];
    }

    /// <summary>
    /// Builds both time types with Globals.GetTimeType and compares the current text box contents,
    /// not the last accepted values.
    /// </summary>
    private bool IsTimeCorrect(
      TimeKindEnum oTimeKind,
      TimePeriodEnum oTimePeriod,
      TimeKindEnum eTimeKind,
      TimePeriodEnum eTimePeriod)
    {
      TimeTypeEnum timeType1 = Globals.GetTimeType(oTimeKind, oTimePeriod);
      TimeTypeEnum timeType2 = Globals.GetTimeType(eTimeKind, eTimePeriod);
      return EscalationControl.IsNextTimeCorrect(timeType1, timeType2, this.OverdueTime.Text.ToString(), this.ExpirationTime.Text.ToString());
    }

    private void OverdueTime_LostFocus(object sender, RoutedEventArgs e)
    {
      if (!this.IsTimeCorrect(this.OverdueTimeKind, this.OverdueTimePeriod, this.ExpirationTimeKind, this.ExpirationTimePeriod))
      {
        // Invalid non-empty text, including non-numeric text, is reverted to the last accepted
        // value. Empty text becomes "0" and is then accepted below.
        if (this.OverdueTime.Text.ToString() != "")
        {
          System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_TimeoutTimeError, WfDesignerLanguages.DWBPW_Attention, MessageBoxButton.OK);
          this.OverdueTime.Text = this._currentOvdTime.ToString();
          EscalationControl.staticOverdueTime = this.OverdueTime.Text;
          return;
        }
        this.OverdueTime.Text = "0";
        this._currentOvdTime = 0;
      }
      // Reached only with text that passed the check or was reset to "0", so int.Parse has numeric
      // input here.
      this._currentOvdTime = int.Parse(this.OverdueTime.Text.ToString());
      EscalationControl.staticOverdueTime = this.OverdueTime.Text;
    }

    private void ExpirationTime_LostFocus(object sender, RoutedEventArgs e)
    {
      bool flag = this.IsTimeCorrect(this.OverdueTimeKind, this.OverdueTimePeriod, this.ExpirationTimeKind, this.ExpirationTimePeriod);
      bool? isChecked = this.rbReminderVariable.IsChecked;
      // As with the period handler, the ordering check applies only while the reminder-variable
      // radio is explicitly false.
      if ((!isChecked.GetValueOrDefault() & isChecked.HasValue) && !flag)
      {
        if (this.ExpirationTime.Text.ToString() != "")
        {
          System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_TimeoutTimeError, WfDesignerLanguages.DWBPW_Attention, MessageBoxButton.OK);
          this.ExpirationTime.Text = this._currentExpTime.ToString();
          EscalationControl.staticExpirationTime = this.ExpirationTime.Text;
          return;
        }
        this.ExpirationTime.Text = "0";
        this._currentExpTime = 0;
      }
      else
      {
        // With a variable reminder selected, an emptied field becomes 0 without any ordering
        // check.
        isChecked = this.rbReminderVariable.IsChecked;
        if (isChecked.GetValueOrDefault() && isChecked.HasValue && this.ExpirationTime.Text.ToString() == "")
        {
          this.ExpirationTime.Text = "0";
          this._currentExpTime = 0;
        }
      }
      // Catches non-numeric text that skipped the ordering check, restoring the last accepted
      // value instead of storing it.
      if (!int.TryParse(this.ExpirationTime.Text.ToString(), out int expTime))
      {
        this.ExpirationTime.Text = this._currentExpTime.ToString();
        EscalationControl.staticExpirationTime = this.ExpirationTime.Text;
        return;
      }
      this._currentExpTime = expTime;
      EscalationControl.staticExpirationTime = this.ExpirationTime.Text;
    }

    protected void chkEnableExpiration_Unchecked(object sender, RoutedEventArgs e)
    {
      // The default button is Yes, and any answer other than No keeps expiration disabled. On No,
      // the checkbox that raised the event is checked again.
      if (System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_ConfirmDisableExpirationExit, WfDesignerLanguages.DWBPW_Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.No)
        return;
      (e.OriginalSource as System.Windows.Controls.CheckBox).IsChecked = new bool?(true);
    }

    private void rbReminderVariable_PreviewMouseLeftButtonDown(
      object sender,
      MouseButtonEventArgs e)
    {
      // Without any variables to choose from, the click is marked handled so the radio button does
      // not become checked.
      if (this.cmbReminderVariable.Items.Count == 0)
      {
        System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_EscalationReminderVariable);
        e.Handled = true;
      }
      else
        this.cmbReminderVariable.SelectedIndex = 0;
    }

    private void rbReminder_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Clears the variable reminder directly on the activity object from GetCurrentValue, then
      // deselects the variable combo.
      GeneralTaskActivity currentValue = (GeneralTaskActivity) (this.DataContext as ModelItem).GetCurrentValue();
      (currentValue.DWGeneralTask.ReminderSettings as EscalationTimeSettings).VariableReminder = (string) null;
      this.cmbReminderVariable.SelectedIndex = -1;
    }

    private void rbReminderVariable_Checked(object sender, RoutedEventArgs e)
    {
      EscalationControl.useReminderVariable = true;
      // Shows the variable selector when a variable reminder is chosen.
      this.brdVariable.Visibility = Visibility.Visible;
    }

    private void rbReminderVariable_Unchecked(object sender, RoutedEventArgs e)
    {
      EscalationControl.useReminderVariable = true;
      this.brdVariable.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Hides the variable selector whenever this checkbox is cleared.
    /// </summary>
    private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
      this.brdVariable.Visibility = Visibility.Collapsed;
    }

    private void CheckBox_Checked(object sender, RoutedEventArgs e)
    {
      // The selector is shown again only if the model's reminder settings already use a variable
      // reminder.
      if (!(((this.DataContext as ModelItem).GetCurrentValue() as GeneralTaskActivity).DWGeneralTask.ReminderSettings as EscalationTimeSettings).UseVariableReminder)
        return;
      this.brdVariable.Visibility = Visibility.Visible;
    }
  }
}
