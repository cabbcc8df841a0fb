/*
 * Hosts the Assign To page in a designer dialog window. AssignToWizzardViewModel holds one
 * AssignToContentViewModel and passes that page's dirty state and save step on through the
 * WizzardViewModelBase overrides.
 */
using RalviVik.BusinessProcessWorkflow.Designer.Common.ViewModels;
using System.Activities.Presentation.Model;
using System.Collections.ObjectModel;
using RalviVik.Activities;

namespace RalviVik.BusinessProcessWorkflow.Designer.Forms.AssignToActivity
{
  /// <summary>
  /// Interaction logic for AssignToWizzard.xaml
  /// </summary>
  public partial class AssignToWizzard : DWDesignerDialog
  {
    #region Constructors

    public AssignToWizzard(AssignToWizzardViewModel viewModel)
    {
      // Refreshes user data before the XAML is loaded and bound; the base class's parameterless
      // constructor runs here, so the inherited variable lists stay unset.
      Global.UpdateSystemUsersData();
      this.InitializeComponent();
      this.DataContext = viewModel;
      this.Title = Globals.AssignToName;
    }

    #endregion
  }

  public class AssignToWizzardViewModel : WizzardViewModelBase
  {
    #region Fields

    private ObservableCollection<WizzardItemViewModelBase> items;

    #endregion

    #region Constructors

    public AssignToWizzardViewModel(ModelItem modelItem, WorkflowVM parentViewModel) : base(modelItem)
    {
      this.Items.Add(new AssignToContentViewModel(modelItem, parentViewModel));
    }

    #endregion

    #region Properties

    public ObservableCollection<WizzardItemViewModelBase> Items
    {
      get
      {
        return this.items ?? (this.items = new ObservableCollection<WizzardItemViewModelBase>());
      }
      set
      {
        if (this.items != value)
        {
          this.items = value;
          this.RaisePropertyChanged(() => Items);
        }
      }
    }

    private AssignToContentViewModel ContentViewModel
    {
      get
      {
        // Assumes Items still holds the page added in the constructor at index 0; an empty list,
        // or another item type in that slot, makes this throw.
        return (AssignToContentViewModel) this.Items[0];
      }
    }
    #endregion //properties

    #region Methods

    public override bool HasChanges()
    {
      return this.ContentViewModel.IsDirty;
    }

    public override void SaveChangesToModelItem(ModelItem modelItem)
    {
      this.ContentViewModel.SetModelItemProperties(modelItem);
    }

    #endregion //methods
  }
}
