/*
 * Gives workflow designer dialogs a shared set of bindable variable and field lists, exposed as
 * WPF dependency properties so XAML can bind to them. Each of the two view-model constructors
 * stores its view model and then calls the matching ResetCollections overload. That overload fills
 * every list property from the view model and from the static Global and Globals sources. The two
 * overloads do the same work for WorkflowVM and WorkflowEditViewModel and differ only in which
 * system variable names they leave out. A derived dialog built with the parameterless constructor
 * gets none of these lists unless it calls ResetCollections itself.
 */
using RalviVik.Activities;
using RalviVik.BusinessProcessWorkflow.Designer.Common;
using RalviVik.Presentation.Controls;
using System.ComponentModel;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Data;
using RalviVik.BPW.Infrastructure;
using System.Linq;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
  /// <summary>
  /// Only ResetCollections writes the list properties, and either ViewModel or
  /// EditWorkflowViewModel stays null, depending on which constructor ran.
  /// </summary>
  public abstract class DWDesignerDialog : DWDialog
  {
    /// <summary>
    /// AllVariables and BpwVariables are CompositeCollections, so one ItemsSource binding shows
    /// several source lists one after another without merging them into one list.
    /// </summary>
    public static readonly DependencyProperty AllVariablesProperty = DependencyProperty.Register("AllVariables", typeof(CompositeCollection), typeof(DWDesignerDialog), new UIPropertyMetadata());
    public static readonly DependencyProperty BpwVariablesProperty = DependencyProperty.Register("BpwVariables", typeof(CompositeCollection), typeof(DWDesignerDialog), new UIPropertyMetadata());

    public static readonly DependencyProperty GlobalVariablesProperty =
    DependencyProperty.Register("GlobalVariables", typeof(IList<DWVariable>), typeof(DWDesignerDialog), new UIPropertyMetadata());

    public static readonly DependencyProperty SystemVariablesProperty =
      DependencyProperty.Register("SystemVariables", typeof(IList<DWVariable>), typeof(DWDesignerDialog), new UIPropertyMetadata());

    public static readonly DependencyProperty DocumentFieldsProperty =
      DependencyProperty.Register("DocumentFields", typeof(IList<DWVariable>), typeof(DWDesignerDialog), new PropertyMetadata());

    public static readonly DependencyProperty DocumentUserFieldsProperty =
      DependencyProperty.Register("DocumentUserFields", typeof(IList<DWVariable>), typeof(DWDesignerDialog), new PropertyMetadata());

    public static readonly DependencyProperty UserVariablesProperty =
      DependencyProperty.Register("UserVariables", typeof(IList<DWVariable>), typeof(DWDesignerDialog), new UIPropertyMetadata());

    /// <summary>
    /// Typed as a concrete List and filled from Global.AllFileCabinets, the same static that every
    /// other dialog reads.
    /// </summary>
    public static readonly DependencyProperty FileCabinetsSourceProperty =
      DependencyProperty.Register("FileCabinetsSource", typeof(List<DWFileCabinet>), typeof(DWDesignerDialog),
        new UIPropertyMetadata());


    /// <summary>
    /// Maps a string key to a list of variables; the dictionary is taken unchanged from
    /// Global.AllFileCabinetFields.
    /// </summary>
    public static readonly DependencyProperty DWFileCabinetFieldsProperty = DependencyProperty.Register(
      "DWFileCabinetFields", typeof(Dictionary<string, List<DWVariable>>), typeof(DWDesignerDialog), new UIPropertyMetadata());

    public CompositeCollection AllVariables
    {
      get { return (CompositeCollection)GetValue(AllVariablesProperty); }
      set { SetValue(AllVariablesProperty, value); }
    }

    public CompositeCollection BpwVariables
    {
      get { return (CompositeCollection)GetValue(BpwVariablesProperty); }
      set { SetValue(BpwVariablesProperty, value); }
    }

    public IList<DWVariable> GlobalVariables
    {
      get { return (IList<DWVariable>)GetValue(GlobalVariablesProperty); }
      set { SetValue(GlobalVariablesProperty, value); }
    }

    public IList<DWVariable> SystemVariables
    {
      get { return (IList<DWVariable>)GetValue(SystemVariablesProperty); }
      set { SetValue(SystemVariablesProperty, value); }
    }

    public IList<DWVariable> DocumentFields
    {
      get { return (IList<DWVariable>)GetValue(DocumentFieldsProperty); }
      set { SetValue(DocumentFieldsProperty, value); }
    }

    public IList<DWVariable> DocumentUserFields
    {
      get { return (IList<DWVariable>)GetValue(DocumentUserFieldsProperty); }
      set { SetValue(DocumentUserFieldsProperty, value); }
    }

    public IList<DWVariable> UserVariables
    {
      get { return (IList<DWVariable>)GetValue(UserVariablesProperty); }
      set { SetValue(UserVariablesProperty, value); }
    }

   public List<DWFileCabinet> FileCabinetsSource
  {
    get { return (List<DWFileCabinet>)GetValue(FileCabinetsSourceProperty); }
    set { SetValue(FileCabinetsSourceProperty, value); }
  }

  public Dictionary<string, List<DWVariable>> DWFileCabinetFields
  {
    get { return (Dictionary<string, List<DWVariable>>) GetValue(DWFileCabinetFieldsProperty); }
    set { SetValue(DWFileCabinetFieldsProperty, value); }
  }

    /// <summary>
    /// Leaves every list property at its null default and both view model properties unset, so
    /// nothing is bound until a derived dialog calls a ResetCollections overload.
    /// </summary>
    protected DWDesignerDialog()
    {
    }
    private WorkflowVM _vm;
    public WorkflowVM ViewModel
    {
      get
      {
        return _vm;
      }
    }
    /// <summary>
    /// Stores the view model before building the lists, so ViewModel is already set while the
    /// collections are filled.
    /// </summary>
    protected DWDesignerDialog(WorkflowVM vm)
    {
      _vm = vm;
      ResetCollections(vm);
    }
    /// <summary>
    /// Each call replaces every collection with a new instance, so bindings receive new objects
    /// rather than changes to the old ones. vm is read without a null check.
    /// </summary>
    protected void ResetCollections(WorkflowVM vm)
    {
        // BpwVariables lists all system variable definitions unfiltered, then the dynamic
        // variables; AllVariables below uses the filtered SystemVariables instead.
        this.BpwVariables = new CompositeCollection();
        this.BpwVariables.Add(new CollectionContainer() { Collection = Globals.SystemVariableDefinitions });
        this.BpwVariables.Add(new CollectionContainer() { Collection = vm.DynamicVariableCollection });

      this.FileCabinetsSource = Global.AllFileCabinets;

      this.DWFileCabinetFields = Global.AllFileCabinetFields;

      // DocumentFields gets its own List built from the view model's fields, so adding or removing
      // items here does not change vm.DocumentFields.
      DocumentFields = new List<DWVariable>(vm.DocumentFields);

      // Memo-type fields, the RalviVikFulltext column and file-cabinet system fields are never
      // offered as user fields.
      DocumentUserFields =
        new List<DWVariable>(vm.DocumentUserFields).Where(
          f =>
            ((f.RalviVikType)).ToString() != "Memo" &&
            f.RalviVikDBName != "RalviVikFulltext" && !f.IsFCSystemField).ToList();

      // Drops the listed WF_ names by exact, case-sensitive comparison; all other definitions
      // stay, in their original order.
      SystemVariables =
        Globals.SystemVariableDefinitions.Where(
          v =>
            (v.Name != "WF_WORKFLOW_NAME" && v.Name != "WF_WORKFLOW_ID" &&
            v.Name != "WF_WORKFLOW_VERSION" && v.Name != "WF_WORKFLOW_INSTANCE_ID" &&
            v.Name != "WF_ASSIGNMENT_TYPE" && v.Name != "WF_CURRENT_USER_ID" &&
            v.Name != "WF_NEXT_ASSIGNMENT_TYPE" && v.Name != "WF_NEXT_ASSIGNED_TO")).ToList();

      // GlobalVariables and UserVariables take the view model's collections directly, not wrapped
      // in a new List as DocumentFields is.
      GlobalVariables = vm.DynamicVariableCollection;

      UserVariables = vm.UserVariables;

      AllVariables = new CompositeCollection();
      AllVariables.Add(new CollectionContainer() { Collection = SystemVariables });
      // Uses vm.DocumentFields itself rather than the DocumentFields list built above.
      AllVariables.Add(new CollectionContainer() { Collection = vm.DocumentFields });
      AllVariables.Add(new CollectionContainer() { Collection = vm.DynamicVariableCollection });
    }

    private WorkflowEditViewModel editWorkflowViewModel;
    public WorkflowEditViewModel EditWorkflowViewModel
    {
      get
      {
        return editWorkflowViewModel;
      }
    }
    protected DWDesignerDialog(WorkflowEditViewModel vm)
    {
      editWorkflowViewModel = vm;
      ResetCollections(editWorkflowViewModel);
    }

    /// <summary>
    /// Mirrors the WorkflowVM overload step by step, so a change to the lists the dialogs expose
    /// has to be made in both overloads.
    /// </summary>
    protected void ResetCollections(WorkflowEditViewModel vm)
    {
      this.BpwVariables = new CompositeCollection();
      BpwVariables.Add(new CollectionContainer() { Collection = Globals.SystemVariableDefinitions });
      BpwVariables.Add(new CollectionContainer() { Collection = vm.DynamicVariableCollection});

      this.FileCabinetsSource = Global.AllFileCabinets;

      this.DWFileCabinetFields = Global.AllFileCabinetFields;

      DocumentFields = new List<DWVariable>(vm.DocumentFields);

      // Applies the same field filter as the WorkflowVM overload to a new list built from the edit
      // view model's user fields.
      DocumentUserFields = 
        new List<DWVariable>(vm.DocumentUserFields).Where(
          f =>
            ((f.RalviVikType)).ToString() != "Memo" &&
            f.RalviVikDBName != "RalviVikFulltext" && !f.IsFCSystemField).ToList();

      // This list also removes WF_CURRENT_USER, which the WorkflowVM overload keeps, so the two
      // dialog kinds offer different system variables.
      SystemVariables =
        Globals.SystemVariableDefinitions.Where(
          v =>
            (v.Name != "WF_WORKFLOW_NAME" && v.Name != "WF_WORKFLOW_ID" &&
            v.Name != "WF_WORKFLOW_VERSION" && v.Name != "WF_WORKFLOW_INSTANCE_ID" &&
            v.Name != "WF_ASSIGNMENT_TYPE" && v.Name != "WF_CURRENT_USER" && v.Name != "WF_CURRENT_USER_ID" &&
            v.Name != "WF_NEXT_ASSIGNMENT_TYPE" && v.Name != "WF_NEXT_ASSIGNED_TO")).ToList();

      GlobalVariables = vm.DynamicVariableCollection;

      UserVariables = vm.UserVariables;

      AllVariables = new CompositeCollection();
      AllVariables.Add(new CollectionContainer() { Collection = SystemVariables });
      AllVariables.Add(new CollectionContainer() { Collection = vm.DocumentFields });
      AllVariables.Add(new CollectionContainer() { Collection = vm.DynamicVariableCollection });
    }
  }
}
