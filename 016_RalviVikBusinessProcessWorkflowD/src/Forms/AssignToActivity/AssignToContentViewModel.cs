/*
 * Backs the single page of the Assign To dialog. It reads an activity's DisplayName, assignment
 * type, entries and selection ID from a workflow ModelItem into bindable properties, and
 * SetModelItemProperties writes them back. Setters mark the page dirty only after loading, because
 * isInitialLoad makes SetIsDirty ignore the calls made while existing values are read in. The
 * assignment type is stored on the activity as a Type and is converted to and from
 * SelectionTypeEnum here. Save and Cancel close the owning AssignToWizzard with a DialogResult of
 * true or false.
 */
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.Activities;
using RalviVik.BusinessProcessWorkflow.Designer.Common;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Enums;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Helpers;
using RalviVik.BusinessProcessWorkflow.Designer.Common.ValidationAttributes;
using RalviVik.BusinessProcessWorkflow.Designer.Common.ViewModels;
using RalviVik.Help;
using System;
using System.Activities.Presentation.Model;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using RalviVik.WorkflowManager.Help;
using GalaSoft.MvvmLight.Command;

namespace RalviVik.BusinessProcessWorkflow.Designer.Forms.AssignToActivity
{
  public class AssignToContentViewModel : WizzardItemViewModelBase
  {
    #region Fields

    /// <summary>
    /// True while the constructor loads existing values, so those assignments are not counted as
    /// user edits; GetModelItemProperties clears it early when it has to generate a name.
    /// </summary>
    private bool isInitialLoad = true;
    private RelayCommand<AssignToContent> cancelCommand;
    private RelayCommand<AssignToContent> saveCommand;
    private RelayCommand helpCommand;
    private List<string> activityTaskNames;
    private bool isReadOnly;
    private string assignToName;
    private SelectionTypeEnum assignToEntriesType;
    private Guid selectionTypeID;
    private ArrayList assignToEntries;
    private List<DWVariable> globalVariables;

    #endregion

    #region Constructors

    public AssignToContentViewModel(ModelItem modelItem, WorkflowVM parentViewModel)
    {
      if (parentViewModel != null)
      {
        this.IsReadOnly = parentViewModel.IsReadOnly;
        // ToList makes a separate copy, so removing the current activity's name later does not
        // touch the parent's list.
        this.ActivityTaskNames = parentViewModel.ActivityTaskNames.ToList();
        // Only string-typed dynamic variables are offered; a null collection gives an empty list
        // instead of null.
        this.GlobalVariables = parentViewModel.DynamicVariableCollection?.Where(x => x.ValueType == typeof(string)).ToList() ?? new List<DWVariable>();
      }
      // Runs after the parent values are set, because name generation and duplicate removal both
      // use ActivityTaskNames.
      this.GetModelItemProperties(modelItem);

      this.isInitialLoad = false;
    }

    #endregion

    #region Properties

    public ArrayList AssignToEntries
    {
      get
      {
        return this.assignToEntries;
      }
      set
      {
        if (this.assignToEntries != value)
        {
          this.SetIsDirty(true);
          this.assignToEntries = value;
          this.RaisePropertyChanged(() => AssignToEntries);
        }
      }
    }

    /// <summary>
    /// GUID of Substitution or Role
    /// </summary>
    public Guid SelectionTypeID
    {
      get
      {
        return this.selectionTypeID;
      }
      set
      {
        if (this.selectionTypeID != value)
        {
          this.SetIsDirty(true);
          this.selectionTypeID = value;
          this.RaisePropertyChanged(() => SelectionTypeID);
        }
      }
    }

    public SelectionTypeEnum AssignToEntriesType
    {
      get
      {
        return this.assignToEntriesType;
      }
      set
      {
        if (this.assignToEntriesType != value)
        {
          this.SetIsDirty(true);
          this.assignToEntriesType = value;
          this.RaisePropertyChanged(() => AssignToEntriesType);
        }
      }
    }

    public bool IsReadOnly
    {
      get
      {
        return this.isReadOnly;
      }
      set
      {
        if (this.isReadOnly != value)
        {
          this.SetIsDirty(true);
          this.isReadOnly = value;
          this.RaisePropertyChanged(() => IsReadOnly);
        }
      }
    }

    /// <summary>
    /// ExtendedGroups, Roles and SubstitutionLists read the static Global lists on every get and
    /// keep no copy.
    /// </summary>
    public List<DWExtendedGroup> ExtendedGroups
    {
      get
      {
        return Global.RalviVikGroupUsers;
      }
    }

    public List<DWVariable> GlobalVariables
    {
      get
      {
        return this.globalVariables ?? (this.globalVariables = new List<DWVariable>());
      }
      set
      {
        if (this.globalVariables != value)
        {
          this.globalVariables = value;
          this.RaisePropertyChanged(() => GlobalVariables);
        }
      }
    }

    public List<DWRole> Roles
    {
      get
      {
        return Global.RalviVikRoles;
      }
    }

    public List<DWSubstitutionList> SubstitutionLists
    {
      get
      {
        return Global.RalviVikSubstitutionLists;
      }
    }

    public List<string> ActivityTaskNames
    {
      get
      {
        return this.activityTaskNames ?? (this.activityTaskNames = new List<string>());
      }
      set
      {
        this.activityTaskNames = value;
      }
    }

    public RelayCommand<AssignToContent> SaveCommand
    {
      get
      {
        // Each command is created on first access and then reused.
        return this.saveCommand ?? (this.saveCommand = new RelayCommand<AssignToContent>(SaveCommandExecuted, SaveCommandCanExecute));
      }
    }

    public RelayCommand<AssignToContent> CancelCommand
    {
      get
      {
        return this.cancelCommand ?? (this.cancelCommand = new RelayCommand<AssignToContent>(CancelCommandExecuted));
      }
    }

    public RelayCommand HelpCommand
    {
      get
      {
        return this.helpCommand ?? (this.helpCommand = new RelayCommand(HelpCommandExecuted));
      }
    }

    /// <summary>
    /// The regex rejects any name that contains a character from its bracketed set; UniqueItem is
    /// given the name of the ActivityTaskNames property.
    /// </summary>
    [RegularExpression(@"^[^~@?#+%^&*()-+\[\]{};:'\""|,.?!]*$", ErrorMessageResourceType = typeof (WfDesignerLanguages), ErrorMessageResourceName = "DWBPW_ERR_MSG_SymbolNotAllowed")]
    [UniqueItem("ActivityTaskNames")]
    public string AssignToName
    {
      get
      {
        return this.assignToName;
      }
      set
      {
        if (this.assignToName != value)
        {
          this.SetIsDirty(true);
          this.assignToName = value;
          // Validation runs before the change notification, so HasErrors is already current when
          // bound controls refresh.
          this.ValidateProperty(value, "AssignToName");
          this.RaisePropertyChanged(() => AssignToName);
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Get the Property values from the workflow to show in the dialog
    /// </summary>
    public sealed override void GetModelItemProperties(ModelItem modelItem)
    {
      // A missing or empty DisplayName means a new activity. A name is generated from the
      // AssignToName prefix plus an underscore and the existing task names, and isInitialLoad is
      // cleared so that assigning this name marks the page dirty.
      var currentActivityTaskName = modelItem.Properties["DisplayName"].ComputedValue as string;
      if (string.IsNullOrEmpty(currentActivityTaskName))
      {
        currentActivityTaskName = Hellper.GetNextActivityName(new List<string>(this.ActivityTaskNames), Globals.AssignToName + "_");
        this.isInitialLoad = false;
      }
      // Removes the activity's own name so that the ActivityTaskNames uniqueness check does not
      // count it against itself.
      if (this.ActivityTaskNames.Contains(currentActivityTaskName))
      {
        this.ActivityTaskNames.Remove(currentActivityTaskName);
      }
      this.AssignToName = currentActivityTaskName;

      var assignToEntriesTypeModelProperty = modelItem.Properties["AssignToEntriesType"];
      this.AssignToEntriesType = ConvertToSelectionTypeEnum(assignToEntriesTypeModelProperty.ComputedValue);

      ModelProperty assignToEntriesModelProperty = modelItem.Properties["AssignToEntries"];
      // A value that is not an ArrayList, including null, leaves AssignToEntries null.
      AssignToEntries = assignToEntriesModelProperty.ComputedValue as ArrayList;

      var selectionTypeIDModelProperty = modelItem.Properties["SelectionTypeID"];
      // With no stored value, SelectionTypeID keeps its default; a stored string that is not in
      // GUID format makes the Guid constructor throw FormatException.
      if (selectionTypeIDModelProperty.ComputedValue != null)
      {
        this.SelectionTypeID = new Guid(selectionTypeIDModelProperty.ComputedValue.ToString());
      }

      Global.UpdateSelectedUsers(modelItem, assignToEntriesTypeModelProperty, assignToEntriesModelProperty, selectionTypeIDModelProperty);
    }

    /// <summary>
    /// Set the Property values to the workflow from the dialog
    /// </summary>
    public override void SetModelItemProperties(ModelItem modelItem)
    {
      // SelectionTypeID is written back as its string form, which is how GetModelItemProperties
      // parses it on the next load.
      modelItem.Properties["AssignToEntries"].SetValue(this.AssignToEntries);
      modelItem.Properties["AssignToEntriesType"].SetValue(ConvertSelectionTypeToType(this.AssignToEntriesType));
      modelItem.Properties["SelectionTypeID"].SetValue(this.SelectionTypeID.ToString());
      modelItem.Properties["DisplayName"].SetValue(this.AssignToName);
    }

    private static void HelpCommandExecuted()
    {
      try
      {
        DWHelp.Open(Topics.WFDesigner_Assign_to);
      }
      catch (HelpNotFoundException)
      {
        MessageBox.Show(WfDesignerLanguages.NoHelpText);
      }
    }

    /// <summary>
    /// Unwraps a ModelItem first, then maps the stored Type to the enum. Null, DWSubstitutionList
    /// and any unlisted Type all give SubstitutionRule; a non-null value that is not a Type makes
    /// the cast throw InvalidCastException.
    /// </summary>
    private static SelectionTypeEnum ConvertToSelectionTypeEnum(object value)
    {
      if (value == null)
      {
        return SelectionTypeEnum.SubstitutionRule;
      }

      ModelItem modelItem = value as ModelItem;
      if (modelItem != null)
      {
        value = modelItem.GetCurrentValue();
      }

      if (typeof (DWUser) == (Type) value)
      {
        return SelectionTypeEnum.User;
      }
      if (typeof (DWRole) == (Type) value)
      {
        return SelectionTypeEnum.Role;
      }
      if (typeof (DWSubstitutionRule) == (Type) value)
      {
        return SelectionTypeEnum.SubstitutionRule;
      }
      if (typeof (DWSubstitutionList) == (Type)value)
      {
        return SelectionTypeEnum.SubstitutionRule;
      }
      if (typeof(DWVariable) == (Type)value)
      {
        return SelectionTypeEnum.Variable;
      }
      return SelectionTypeEnum.SubstitutionRule;
    }

    /// <summary>
    /// Reverses ConvertToSelectionTypeEnum, so a DWSubstitutionList type that was read in is
    /// written back as DWSubstitutionRule; an enum value not handled by the switch returns null.
    /// </summary>
    private static Type ConvertSelectionTypeToType(object value)
    {
      if (value == null)
      {
        return null;
      }

      ModelItem modelItem = value as ModelItem;
      if (modelItem != null)
      {
        value = modelItem.GetCurrentValue();
      }

      switch ((SelectionTypeEnum) value)
      {
        case SelectionTypeEnum.User:
          return typeof (DWUser);
        case SelectionTypeEnum.Role:
          return typeof (DWRole);
        case SelectionTypeEnum.SubstitutionRule:
          return typeof (DWSubstitutionRule);
        case SelectionTypeEnum.Variable:
          return typeof (DWVariable);
      }

      return null;
    }

    /// <summary>
    /// Does nothing when the content view is null or its nearest DWDesignerDialog ancestor is not
    /// an AssignToWizzard; otherwise DialogResult tells the caller whether to save.
    /// </summary>
    private static void CloseWizzard(AssignToContent designerDialog, bool shouldSave)
    {
      if (designerDialog == null)
      {
        return;
      }

      AssignToWizzard assignToView = VisualElementHelper.FindParentControl<DWDesignerDialog>(designerDialog) as AssignToWizzard;
      if (assignToView == null)
      {
        return;
      }

      assignToView.DialogResult = shouldSave;
      assignToView.Close();
    }

    private void CancelCommandExecuted(AssignToContent designerDialog)
    {
      CloseWizzard(designerDialog,false);
    }
    
    private void SaveCommandExecuted(AssignToContent designerDialog)
    {
      CloseWizzard(designerDialog, true);
    }

    /// <summary>
    /// Always reports that Save can run; instead, each time the command state is queried, it sets
    /// the Save button's IsEnabled from HasErrors.
    /// </summary>
    private bool SaveCommandCanExecute(AssignToContent designerDialog)
    {
      if (designerDialog != null)
      {
        designerDialog.btnSave.IsEnabled = !HasErrors;
      }
      return true;
    }

    /// <summary>
    /// Setting the IsDirty Flag
    /// Note: When the Designer is loaded for the first time, there is no need to set IsDirty flag.
    /// </summary>
    /// <param name="value"></param>
    private void SetIsDirty(bool value)
    {
      // This class only calls it with true, and IsDirty changes only once isInitialLoad is false.
      if (!this.isInitialLoad)
      {
        this.IsDirty = value;
      }
    }

    #endregion //methods
  }
}
