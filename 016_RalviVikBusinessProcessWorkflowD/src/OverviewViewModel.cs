/*
 * Runs the designer's overview tab. It loads the workflow definitions from the design service,
 * groups them by file cabinet, sorts and filters them, and shows the versions of the selected
 * workflow. It also runs the commands on them: new, open, duplicate, delete, publish, unpublish,
 * edit permissions, stop instances and show an instance in the web client. Setting CurrentWorkflow
 * loads that workflow's versions, from a per-workflow cache or from the server, into
 * CurrentWorkflowVersions and a sorted view, and selects the highest version as CurrentVersion.
 * The CanExecute methods read workflow rights cached in Global, which this class fills at start-up
 * and whenever it changes permissions. Save, publish and delete messages from open workflow tabs
 * arrive through the MVVM Light messenger and update the same lists and cache.
 */
using System;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Extensions;
using RalviVik.BusinessProcessWorkflow.Designer.ExportImport;
using RalviVik.Help;
using RalviVik.Platform.Bpw.Schemas;
using RalviVik.WAFServices.Clients;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WAFServices.DataContracts.UserManagement;
using RalviVik.BPW.Infrastructure;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using RalviVik.WAFServices.DataContracts.Common;
using RalviVik.BusinessProcessWorkflow.Designer.Controls;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Messages;
using System.Collections;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Helpers;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure.Platform;
using RalviVik.BusinessProcessWorkflow.Designer.Controls.OpenImportedWorkflow;
using System.Windows.Documents;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Tab view model for the overview. It keeps the shell view model so it can add workflow tabs
    /// to the shell and find tabs that are already open.
    /// </summary>
    public class OverviewViewModel : TabItemViewModelBase
    {
        #region Fields

        /// <summary>
        /// View over Workflows that the UI binds to. It is grouped by FileCabinetName, sorted with
        /// AlphanumericSort and filtered by the search text.
        /// </summary>
        private ListCollectionView workflowCollection;

        /// <summary>
        /// View over CurrentWorkflowVersions. It is rebuilt on every workflow selection and sorted
        /// by Version, highest first.
        /// </summary>
        private ListCollectionView workflowVersionsCollection;

        /// <summary>
        /// Backing field of CurrentWorkflow. While it is null, the getter selects the first
        /// workflow in the view.
        /// </summary>
        private WorkflowDefinition currentWorkflow;

        /// <summary>
        /// Backing field of CurrentVersion. While it is null and versions exist, the getter selects
        /// the highest version.
        /// </summary>
        private WorkflowVersion currentVersion;

        private ObservableCollection<WorkflowDefinition> workflows;

        private ObservableCollection<WorkflowVersion> currentWorkflowVersions;

        /// <summary>
        /// SelectedWorkflowChangedCommandExecuted sets this to -1 and then to 0, so a change
        /// notification goes out even when the index was already 0.
        /// </summary>
        private int activeVersionsSelectedIndex;

        private ObservableCollection<Instance> currentWorkflowActiveInstances;

        /// <summary>
        /// Version lists keyed by workflow Id. Each entry is the same collection that
        /// CurrentWorkflowVersions showed, so later edits to the displayed list also show up here.
        /// An entry is dropped when its workflow is deleted, or when a version of a workflow other
        /// than the selected one is saved.
        /// </summary>
        private readonly Dictionary<Guid, ObservableCollection<WorkflowVersion>> cachedWorkflowVersions = new Dictionary<Guid, ObservableCollection<WorkflowVersion>>();

        private bool isContextMenuVisible;

        private RelayCommand newCommand;

        private RelayCommand openCommand;

        private RelayCommand<object> closeWorkflowCommand;

        private RelayCommand deleteCommand;

        private RelayCommand duplicateCommand;

        private RelayCommand unpublishCommand;

        private RelayCommand publishCommand;

        private RelayCommand editPermissionsCommand;

        private RelayCommand<object> stopWorkflowCommand;

        private RelayCommand<object> showInWebClientCommand;

        private RelayCommand<object> copyInstanceIDCommand;

        private RelayCommand importCommand;

        private RelayCommand exportCommand;

        private RelayCommand<WorkflowVersion> copyAndCreateNewVersionCommand;

        private RelayCommand<TextChangedEventArgs> textChangedCommand;

        /// <summary>
        /// Null when the parameterless constructor is used; the open, publish and new-version paths
        /// read it.
        /// </summary>
        private readonly DesignerApplicationShellViewModel applicationShellViewModel;

        private RelayCommand selectedWorkflowChangedCommand;

        private RelayCommand<SelectionChangedEventArgs> selectedVersionChangedCommand;

        /// <summary>
        /// Warning shown by NewCommandExecuted and DuplicateCommandExecuted when Global.HasATRights
        /// returns false.
        /// </summary>
        private readonly string MessageToTranslate = WfDesignerLanguages.DWBPW_ERR_MSG_NoDesignRights;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Leaves every collection field unset. CurrentWorkflow, CurrentVersion and the commands
        /// read those fields, so they need the other constructor.
        /// </summary>
        public OverviewViewModel()
        {
            
        }

        public OverviewViewModel(DesignerApplicationShellViewModel applicationShellViewModel)
        {
            this.applicationShellViewModel = applicationShellViewModel;
            Header = "Overview";
            // Must run first, because it fills Workflows and the workflow view that the loop below
            // and the selected-workflow handler read.
            InitializeProperties();
            RegisterMessages();

            // The cache is set up before the loop stores the rights of each workflow. This makes
            // one GetPermissions service call per listed workflow, so ten workflows mean ten
            // calls.
            Global.InitializeWorkflowRightsCache();
            foreach(var wf in Workflows)
            {
                // Get Workflow Permissions
                var permissions = Global.CurrentSession.BpwDesignServiceClient.GetPermissions(Global.CurrentSession.ClientServiceSession, wf.Id);
                Global.CacheWorkflowRights(wf.Id, permissions);
            }
            // Reading CurrentWorkflow in the handler selects the first listed workflow, which
            // loads its versions, and then the handler sets the context menu's visibility. A
            // parameterless RelayCommand does not use the argument.
            SelectedWorkflowChangedCommand.Execute(true);
        }

        #endregion

        #region Properties

        public ListCollectionView WorkflowCollection
        {
            get { return this.workflowCollection; }
            set
            {
                this.workflowCollection = value;
                this.RaisePropertyChanged(() => this.WorkflowCollection);
            }
        }

        /// <summary>
        /// Source collection of WorkflowCollection; the view wraps this instance, so items added or
        /// removed here appear in it.
        /// </summary>
        private ObservableCollection<WorkflowDefinition> Workflows
        {
            get { return this.workflows; }
            set
            {
                this.workflows = value;
                this.RaisePropertyChanged(() => this.WorkflowCollection);
            }
        }

        public WorkflowDefinition CurrentWorkflow
        {
            get
            {
                if (this.currentWorkflow == null)
                {
                    // GetItemAt follows the view's order after grouping, sorting and filtering, so
                    // this picks the first workflow shown. An empty list yields a new
                    // WorkflowDefinition. Either value goes through the setter, so its versions
                    // are loaded.
                    this.CurrentWorkflow = this.workflowCollection.Count > 0
                                               ? this.workflowCollection.GetItemAt(0) as WorkflowDefinition
                                               : new WorkflowDefinition();
                }

                return this.currentWorkflow;
            }

            set
            {
                // Reference comparison: assigning the object already selected does nothing and
                // does not reload versions.
                if (this.currentWorkflow != value)
                {
                    this.currentWorkflow = value;
                    // Assigning null skips loading, so the previous CurrentWorkflowVersions and
                    // view stay in place.
                    if (value != null)
                    {
                        // Versions are loaded before the notifications below, so bindings that
                        // react to CurrentWorkflow already see the new version list.
                        this.GetVersionsForCurrentWorkflow();
                    }

                    this.RaisePropertyChanged(() => this.CurrentWorkflow);
                    // CurrentWorkflowName is computed from CurrentWorkflow, so it is notified
                    // together with it.
                    this.RaisePropertyChanged(() => this.CurrentWorkflowName);
                }
            }
        }

        public ListCollectionView WorkflowVersionsCollection
        {
            get { return this.workflowVersionsCollection; }
            set
            {
                this.workflowVersionsCollection = value;
                this.RaisePropertyChanged(() => this.WorkflowVersionsCollection);
            }
        }

        public ObservableCollection<WorkflowVersion> CurrentWorkflowVersions
        {
            get { return this.currentWorkflowVersions; }
            set
            {
                this.currentWorkflowVersions = value;
                this.RaisePropertyChanged(() => this.CurrentWorkflowVersions);
            }
        }

        public int ActiveVersionsSelectedIndex
        {
            get { return this.activeVersionsSelectedIndex; }
            set
            {
                this.activeVersionsSelectedIndex = value;
                this.RaisePropertyChanged(() => this.ActiveVersionsSelectedIndex);
            }
        }

        public WorkflowVersion CurrentVersion
        {
            get
            {
                // Lazily selects the version with the largest Version number; for versions 1, 2
                // and 3 this selects 3. With no versions it stays null.
                if (this.currentVersion == null && this.currentWorkflowVersions.Count > 0)
                {
                    this.CurrentVersion = this.currentWorkflowVersions.MaxBy(v => v.Version);
                }

                return this.currentVersion;
            }

            set
            {
                if (this.currentVersion != value)
                {
                    // ImageSource is computed from CurrentVersion, so both are notified.
                    this.currentVersion = value;
                    this.RaisePropertyChanged(() => this.CurrentVersion);
                    this.RaisePropertyChanged(() => this.ImageSource);
                }
            }
        }

        public ObservableCollection<Instance> CurrentWorkflowActiveInstances
        {
            get { return this.currentWorkflowActiveInstances; }
            set
            {
                this.currentWorkflowActiveInstances = value;
                this.RaisePropertyChanged(() => this.CurrentWorkflowActiveInstances);
            }
        }

        public BitmapSource ImageSource
        {
            get
            {
                // Returns null when no version is selected or the version has no thumbnail.
                if (this.CurrentVersion != null && this.CurrentVersion.ThumbnailStream != null)
                {
                    var thumbnailStream = this.CurrentVersion.ThumbnailStream;
                    if (thumbnailStream != null)
                    {
                        // The stream belongs to the version and a previous decode may have left it
                        // at its end, so it is rewound before each decode. Every read of this
                        // property decodes the PNG again and returns its first frame.
                        thumbnailStream.Position = 0;
                        var decoder = new PngBitmapDecoder(
                            thumbnailStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);

                        return decoder.Frames[0];
                    }
                }

                return null;
            }
        }

        public override bool IsClosable
        {
            get
            {
                // The overview tab can never be closed.
                return false;
            }            
        }

        private void GetVersionsForCurrentWorkflow()
        {
            List<WorkflowVersion> workflowVersions = new List<WorkflowVersion>();
            // A cache hit reuses the stored collection object; only a miss calls the server.
            var cachedVersions = this.GetCachedVersions();

            if (cachedVersions == null)
            {
                workflowVersions = GetVersionsById(currentWorkflow.Id);
                cachedVersions = new ObservableCollection<WorkflowVersion>(workflowVersions);
            }
            // The displayed list and the cache entry stored at the end of this method are the same
            // collection.
            CurrentWorkflowVersions = cachedVersions;
            // A new view is built over the list each time, so sort settings from the previous
            // workflow do not carry over.
            this.WorkflowVersionsCollection = new ListCollectionView(this.CurrentWorkflowVersions);
            this.WorkflowVersionsCollection.CommitNew();
            SortVersionsCollection();
            // With no versions, CurrentVersion keeps the value it had before.
            if (this.CurrentWorkflowVersions.Count > 0)
            {
                this.CurrentVersion = this.CurrentWorkflowVersions.MaxBy(v => v.Version);
            }

            // cache the versions for later selection of the workflow: the displayed list itself, so
            // changes made to it are still there when the workflow is selected again
            this.cachedWorkflowVersions[this.currentWorkflow.Id] = cachedVersions;
        }

        public bool IsContextMenuVisible
        {
            get
            {
                // Bound to the right panel's context menu; SelectedWorkflowChangedCommandExecuted
                // sets it from the workflow's designer list.
                return isContextMenuVisible;
            }
            set
            {
                isContextMenuVisible = value;
                this.RaisePropertyChanged(() => this.IsContextMenuVisible);
            }
        }

        public string CurrentWorkflowName
        {
            get
            {
                // Falls back to an empty string when no workflow is selected.
                if (this.CurrentWorkflow == null)
                {
                    return string.Empty;
                }

                return this.CurrentWorkflow.Name;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// New command.
        /// </summary>
        public RelayCommand NewCommand
        {
            get
            {
                // Each command is created on first read and then reused, so bindings always get
                // the same instance with the same CanExecute delegate.
                return this.newCommand ?? (this.newCommand = new RelayCommand(
                    this.NewCommandExecuted, this.NewCommandCanExecute));
            }
        }

        /// <summary>
        /// Open command.
        /// </summary>
        public RelayCommand OpenCommand
        {
            get
            {
                return this.openCommand ?? (this.openCommand = new RelayCommand(
                    this.OpenCommandExecuted, this.OpenCommandCanExecute));
            }
        }

        public RelayCommand<object> CloseWorkflowCommand
        {
            get
            {
                return this.closeWorkflowCommand ?? (this.closeWorkflowCommand = new RelayCommand<object>(
                    this.CloseWorkflowCommandExecuted, args => false));
            }
        }

        /// <summary>
        /// Delete Command.
        /// </summary>
        public RelayCommand DeleteCommand
        {
            get
            {
                return this.deleteCommand ?? (this.deleteCommand = new RelayCommand(
                    this.DeleteCommandExecuted, this.DeleteCommandCanExecute));
            }
        }

        /// <summary>
        /// Duplicate Command.
        /// </summary>
        public RelayCommand DuplicateCommand
        {
            get
            {
                return this.duplicateCommand ?? (this.duplicateCommand = new RelayCommand(
                    this.DuplicateCommandExecuted, this.DuplicateCommandCanExecute));
            }
        }

        public RelayCommand PublishCommand
        {
            get
            {
                return this.publishCommand ?? (this.publishCommand = new RelayCommand(
                    this.PublishCommandExecuted, this.PublishCommandCanExecute));
            }
        }

        public RelayCommand UnpublishCommand
        {
            get
            {
                return this.unpublishCommand ?? (this.unpublishCommand = new RelayCommand(
                    this.UnpublishCommandExecuted, this.UnpublishCommandCanExecute));
            }
        }

        public RelayCommand EditPermissionsCommand
        {
            get
            {
                return this.editPermissionsCommand ?? (this.editPermissionsCommand = new RelayCommand(
                    this.EditPermissionsCommandExecuted, this.EditPermissionsCommandCanExecute));
            }
        }

        public RelayCommand<object> StopWorkflowCommand
        {
            get
            {
                return this.stopWorkflowCommand ?? (this.stopWorkflowCommand = new RelayCommand<object>(
                    this.StopWorkflowCommandExecuted, this.StopWorkflowCommandCanExecute));
            }
        }

        public RelayCommand<object> ShowInWebClientCommand
        {
            get
            {
                return this.showInWebClientCommand ?? (this.showInWebClientCommand = new RelayCommand<object>(
                    this.ShowInWebClientCommandExecuted, this.ShowInWebClientCommandCanExecute));
            }
        }


        public RelayCommand<object> CopyInstanceIDCommand
        {
            get
            {
                return this.copyInstanceIDCommand ?? (this.copyInstanceIDCommand = new RelayCommand<object>(
                    this.CopyInstanceIDCommandExecuted, this.CopyInstanceIDCommandCanExecute));
            }
        }

        public RelayCommand ImportCommand
        {
            get
            {
                return this.importCommand ?? (this.importCommand = new RelayCommand(
                    this.ImportCommandExecuted, this.ImportCommandCanExecute));
            }
        }

        public RelayCommand ExportCommand
        {
            get
            {
                return this.exportCommand ?? (this.exportCommand = new RelayCommand(
                    this.ExportCommandExecuted, this.ExportCommandCanExecute));
            }
        }

        /// <summary>
        /// No CanExecute delegate, so this command is always enabled.
        /// </summary>
        public RelayCommand SelectedWorkflowChangedCommand
        {
            get
            {
                return this.selectedWorkflowChangedCommand ?? (this.selectedWorkflowChangedCommand = new RelayCommand(
                    this.SelectedWorkflowChangedCommandExecuted));
            }
        }

        public RelayCommand<TextChangedEventArgs> TextChangedCommand
        {
            get
            {
                return this.textChangedCommand ?? (this.textChangedCommand = new RelayCommand<TextChangedEventArgs>(
                    this.TextChangedCommandExecuted));
            }
        }

        public RelayCommand<SelectionChangedEventArgs> SelectedVersionChangedCommand
        {
            get
            {
                return this.selectedVersionChangedCommand ?? (this.selectedVersionChangedCommand = new RelayCommand<SelectionChangedEventArgs>(
                    this.SelectedVersionChangedCommandExecuted));
            }
        }

        public RelayCommand<WorkflowVersion> CopyAndCreateNewVersionCommand
        {
            get
            {
                return this.copyAndCreateNewVersionCommand ?? (this.copyAndCreateNewVersionCommand = new RelayCommand<WorkflowVersion>(
                    this.CopyAndCreateNewVersionCommandExecuted));
            }
        }

        #endregion

        #region Command Methods
        
        /// <summary>
		/// Occurs when the selected version is changed
		/// </summary>
        private void SelectedVersionChangedCommandExecuted(SelectionChangedEventArgs e)
        {                
            // Only the first added item counts, and only when it is a TabItem. SelectionChanged
            // also bubbles up from other selectors inside the panel, and those events are ignored
            // here.
            if (e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0] is TabItem)
            {
                if ((e.AddedItems[0] as TabItem).Name == "tiActiveInstances")
                {
                    // The active instances are read from the server each time the tab is selected.
                    // The workflow's cached ActiveInstances count, which DeleteCommandCanExecute
                    // checks, is updated from the result.
                    CurrentWorkflowActiveInstances.Clear();
                    var activeInstances = BpWfServer.GetWorkflowActiveInstances(CurrentWorkflow.Id, CurrentWorkflow.FileCabinet.ID); 
                    CurrentWorkflowActiveInstances = new ObservableCollection<Instance>(activeInstances);
                    CurrentWorkflow.ActiveInstances = CurrentWorkflowActiveInstances.Count;
                }
                else if ((e.AddedItems[0] as TabItem).Name == "tiVersions" && CurrentWorkflowVersions != null)
                {
                    // One service call fetches the counts for all listed versions at once.
                    var WfVersionsIds = CurrentWorkflowVersions.Select(w=>w.Id).ToList();
                    List<WfVersionActiveInstances> versionActiveInstances = Global.CurrentSession.BpwDesignServiceClient.GetWfVersionsActiveInstances(
                        Global.CurrentSession.ClientServiceSession,
                        WfVersionsIds.ToArray()).ToList();
                    foreach(WorkflowVersion item in CurrentWorkflowVersions)
                    {
                        // A version missing from the reply gets 0. For example, if the reply has
                        // only version A with 2 instances, A shows 2 and every other version shows
                        // 0.
                        var count = versionActiveInstances.FirstOrDefault(i => i.WfVersionId == item.Id);
                        item.WFInstancesCount = count != null ? count.ActiveInstancesCount : 0;
                    }
                }
            }            
        }

        private void TextChangedCommandExecuted(TextChangedEventArgs args)
        {
            TextBox txt = args.Source as TextBox;
            if (txt != null && !string.IsNullOrEmpty(txt.Text))
            {
                if (this.WorkflowCollection != null && this.WorkflowCollection.CanFilter)
                {
                    // Case-insensitive substring match: the text "inv" keeps "Invoice Approval"
                    // and "Review Invoices".
                    this.WorkflowCollection.Filter = obj => (((WorkflowDefinition)obj).Name).ToLower().Contains(txt.Text.ToLower());
                }
                else
                {
                    this.WorkflowCollection.Filter = null;
                }
            }
            else
            {
                // Empty text, or an event raised by a control that is not a TextBox, removes the
                // filter and shows every workflow.
                this.WorkflowCollection.Filter = null;
            }
        }

        private void CloseWorkflowCommandExecuted(object param)
        {
        }

        private bool DeleteCommandCanExecute()
        {
            // Deleting needs a selected workflow and version, designer rights, a published version
            // that is not the workflow's current version number, and no active instances.
            if (this.CurrentWorkflow != null && this.CurrentVersion != null)
            {
                if (!Global.IsDesigner(Global.CurrentUserId, CurrentWorkflow.Id))
                {
                    return false;
                }

                // For example, PublishedVersion "3" with CurrentWorkflowVersion 3 disables delete;
                // PublishedVersion "2" with CurrentWorkflowVersion 3 allows it when there are no
                // active instances.
                if ((!string.IsNullOrEmpty(this.CurrentWorkflow.PublishedVersion) && this.CurrentWorkflow.PublishedVersion == this.CurrentWorkflow.CurrentWorkflowVersion.ToString()) ||
                    this.CurrentWorkflow.ActiveInstances > 0)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        private void DeleteCommandExecuted()
        {
            if (this.CurrentWorkflow == null)
            {
                return;
            }

            // Do not delete if there are running instances
            var active = BpWfServer.GetWorkflowActiveInstancesCount(this.CurrentWorkflow.Id, this.CurrentWorkflow.FileCabinet.ID);
            // The count is fetched from the server again here, because the cached ActiveInstances
            // used by CanExecute is only updated when the active-instances tab is opened or
            // instances are stopped.
            if (active > 0)
            {
                MessageBox.Show(
                    WfDesignerLanguages.DWBPW_ERR_MSG_WorkflowCannotBeDeleted,
                    string.Empty,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation,
                    MessageBoxResult.OK);

                return;
            }

            // True only when the user answers yes in the confirm dialog.
            var result = ShowConfirmDialog();
            // Delete

            if (result)
            {
                CursorHelper.SetBusyState();
                if (this.CurrentWorkflow != null)
                {
                    this.DeleteWorkflow((WorkflowDefinition)this.CurrentWorkflow);
                }
            }
        }

        private bool OpenCommandCanExecute()
        {
            // Nothing can be opened while no file cabinet is known.
            if (Global.FileCabinets.Count == 0)
            {
                return false;
            }

            // Designers and controllers may open a workflow; for a controller who is not a
            // designer, the open handler shows a read-only notice.
            return (Global.IsDesigner(Global.CurrentUserId, CurrentWorkflow.Id) || Global.IsController(Global.CurrentUserId, CurrentWorkflow.Id));
        }

        private void OpenCommandExecuted()
        {
            // The tab works on a copy of the selected version. Its value fields are separate, but
            // members that hold objects, such as XmlData, PublishSettings and ThumbnailStream, are
            // shared with the listed version.
            var workflowTabViewModel = new WorkflowVM(
                this.CreateWorkflowVersionCopy(this.CurrentVersion), this.CurrentWorkflow);

            // Refreshing the worklist as Client does and putting version Pessimistic Lock
            this.CurrentVersion.AccessDate = DateTime.UtcNow;
            // The access date and user are sent to the server before the tab is found or added, so
            // this also happens when an existing tab is only brought to the front.
            this.CurrentVersion.AccessUserId = Global.CurrentUserId;
            Global.CurrentSession.BpwDesignServiceClient.UpdateWorkflowAccessInfo(Global.CurrentSession.ClientServiceSession, this.CurrentVersion);
            if (!Global.IsDesigner(Global.CurrentUserId, CurrentWorkflow.Id))
            {                
                // Users without designer rights only get this notice; the tab still opens.
                MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_WFIsReadOnly);
            }

            CursorHelper.SetBusyState();
            // Open tabs are matched by Header. If one matches, it is selected and the view model
            // built above is not used, so each workflow has at most one tab.
            var existedWorkflowVM = applicationShellViewModel.ItemsCollection.OfType<WorkflowVM>().FirstOrDefault(t => t.Header == workflowTabViewModel.Header);
            if(existedWorkflowVM != null)
            {
                applicationShellViewModel.SelectedIndex = applicationShellViewModel.ItemsCollection.IndexOf(existedWorkflowVM);
            }
            else
            {
                applicationShellViewModel.ItemsCollection.Add(workflowTabViewModel);
            }            
        }

        private bool NewCommandCanExecute()
        {
            // Also needs at least one file cabinet, which the new-workflow dialog offers for
            // selection.
            return Global.HasATRights(Global.CurrentSession.LoginToken, false) && Global.FileCabinets.Count > 0;
        }

        private void NewCommandExecuted()
        {
            // Called with true here and with false in NewCommandCanExecute; when it fails, only
            // the warning is shown.
            bool result = Global.HasATRights(Global.CurrentSession.LoginToken, true);
            if (!result)
            {
                MessageBox.Show(
                    this.MessageToTranslate,
                    WfDesignerLanguages.DWBPW_Warning,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);

                return;
            }

            var dialog = new WorkflowDialog(new WorkflowDefinition(), new WorkflowVersion()) { IsNewWorkflow = true };
            dialog.Owner = Application.Current.MainWindow;
            dialog.ShowInTaskbar = false;
            if (dialog.ShowDialog() == true)
            {
                CursorHelper.SetBusyState();
                WorkflowDefinition workflow = dialog.Workflow;
                WorkflowVersion version = dialog.Version;
                workflow.Name = dialog.Workflow.Name;

                var cabinetName = dialog.cmbFileCabinet.SelectedItem as RalviVikFileCabinet;
                // The cabinet chosen in the dialog is copied onto the workflow; with no cabinet
                // chosen, the ID is set to Guid.Empty.
                if (cabinetName != null)
                {
                    workflow.FileCabinet.ID = cabinetName.ID;
                    workflow.FileCabinet.Name = cabinetName.Name;
                    workflow.FileCabinetName = cabinetName.Name;
                }
                else
                {
                    workflow.FileCabinet.ID = Guid.Empty;
                }
                // The definition is saved before the version, which then takes its WorkflowId from
                // workflow.Id.
                BpWfServer.UpdateWorkflowDefinition(workflow);

                version.CreateUserId = Global.CurrentUserId;
                version.AccessUserId = Global.CurrentUserId;
                version.ModifyUserId = Global.CurrentUserId;
                version.WorkflowId = workflow.Id;
                // The token is read from the password box's Tag, so the dialog must have set Tag
                // for ToString to succeed.
                version.SystemActivityToken = dialog.txtPassword.Tag.ToString();
                BpWfServer.UpdateWorkflowVersion(version);

                // The creator becomes the only controller and the only designer of the new
                // workflow.
                var controllers = new List<RalviVikPrincipal>() { new RalviVikPrincipal() { ID = Global.CurrentUserId, PrincipalType = ExternalEntityType.RalviVikUser } };
                var currentUser = Global.RalviVikUsers.SingleOrDefault(u => u.ID == Global.CurrentUserId);
                // Only a warning; saving continues even when the creator has no e-mail address.
                if (string.IsNullOrEmpty(currentUser.EMail))
                {
                    MessageBox.Show(
                       WfDesignerLanguages.DWBPW_MSG_NoControllersWithEmail,
                       WfDesignerLanguages.DWBPW_Warning,
                       MessageBoxButton.OK,
                       MessageBoxImage.Exclamation);
                }

                var permissions = Global.CurrentSession.BpwDesignServiceClient.GetPermissions(Global.CurrentSession.ClientServiceSession, workflow.Id);
                permissions.WFControllers = controllers;
                permissions.WFDesigners = controllers;
                Global.CurrentSession.BpwDesignServiceClient.SavePermissions(Global.CurrentSession.ClientServiceSession, permissions);
                // Caching the rights right away makes the designer checks of the CanExecute
                // methods pass for the new workflow.
                Global.CacheWorkflowRights(workflow.Id, permissions);

                this.Workflows.Add(workflow);
                // When the list held no workflow before, grouping is set up again and cabinet
                // names are filled in; later additions already carry the cabinet name set above.
                if (this.Workflows.Count == 1)
                {
                    this.GroupWorkflowCollection();
                }

                // Selecting the workflow loads its versions from the server, and the new workflow
                // is then opened in its own tab.
                this.CurrentWorkflow = workflow;
                this.OpenCommand.Execute(true);
            }
        }

        private void ExportCommandExecuted()
        {
        }

        private bool ExportCommandCanExecute()
        {
            return false;
        }

        private void ImportCommandExecuted()
        {

        }

        private bool ImportCommandCanExecute()
        {
            return false;
        }

        private void CopyInstanceIDCommandExecuted(object param)
        {
            // The parameter is the list of selected instances.
            var selectedItems = param as IEnumerable<object>;
            // Only the first selected instance is copied. CanExecute allows at most one; with none,
            // nothing is copied.
            var wfInstances = (Instance)selectedItems.FirstOrDefault();
            if (wfInstances == null)
            {
                return;
            }
            // Copies the instance ID as plain text.
            Clipboard.SetText(wfInstances.InstanceId.ToString(), TextDataFormat.Text);
        }

        private bool CopyInstanceIDCommandCanExecute(object param)
        {
            // Enabled for zero or one selected instance.
            return IsMultiSelectedInstances(param, false);
        }

        private void ShowInWebClientCommandExecuted(object param)
        {
            // Without the platform task-list client, only a message is shown.
            if (App.PlatformTaskListClient != null)
            {
                // Open Web Client pointing to Platform
                // Get instance id
                var paramArray = (object[])param;
                // The parameter comes from a multi-binding; element 1 holds the selected
                // instances.
                var selectedItems = paramArray[1] as IEnumerable<object>;
                var wfInstances = selectedItems.FirstOrDefault() as Instance;
                // CanExecute also allows no selected instance; then there is nothing to show.
                if (wfInstances == null)
                {
                    return;
                }
                // The platform works with version IDs, so the instance's version number is mapped
                // to the matching listed version.
                Guid versionId = this.CurrentWorkflowVersions.FirstOrDefault(v => v.Version == wfInstances.Version).Id;

                Guid workflowId = this.CurrentWorkflow.Id;
                // The caller's role decides which platform relation the workflow is looked up in.
                bool isController = Global.IsController(Global.CurrentUserId, this.CurrentWorkflow.Id);
                var webClientUrl = ExecuteShowInWebClientURL(isController, versionId, wfInstances.InstanceId);
                // An empty link means the workflow or the instance's task was not found.
                if (string.IsNullOrEmpty(webClientUrl))
                {
                    return;
                }
                // The link's host is replaced with the host of the settings service endpoint
                // before the URL is handed to the shell to open.
                var url = Hellper.ChangeHostUri(
                    new Uri(webClientUrl),
                    Global.CurrentSession.SettingServiceClient.Endpoint.ListenUri);
                Process.Start(url.AbsoluteUri);
            }
            else
            {
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_MissingDesignerService);
            }
        }

        private bool ShowInWebClientCommandCanExecute(object e)
        {
            // Needs at most one selected instance and controller rights on the workflow.
            return (IsMultiSelectedInstances(e, true) && Global.IsController(Global.CurrentUserId, CurrentWorkflow.Id));
        }

        private void StopWorkflowCommandExecuted(object e)
        {
            // Same multi-binding parameter as ShowInWebClientCommand; element 1 holds the selected
            // instances.
            var paramArray = (object[])e;
            var selectedItems = paramArray[1] as IEnumerable<object>;
            // Instance IDs are grouped by version ID. For example, instances A and B of version 2
            // and instance C of version 3 become {v2Id: [A, B], v3Id: [C]}.
            var wfInstances = new Dictionary<Guid, List<string>>();
            foreach (Instance instance in selectedItems)
            {
                Guid versionId = this.CurrentWorkflowVersions.FirstOrDefault(v=>v.Version == instance.Version).Id;
                if(wfInstances.ContainsKey(versionId))
                {
                    wfInstances[versionId].Add(instance.InstanceId.ToString());
                    
                }
                else
                {
                    wfInstances.Add(versionId, new List<string>() { instance.InstanceId.ToString()});
                }
            }
            // ExecuteStopWorkflows matches these version-ID keys against the Id of each platform
            // workflow.
            ExecuteStopWorkflows(wfInstances);
            try
            {
                // The list is read again only after a fixed 3000 ms pause on the calling thread.
                Thread.Sleep(3000);
                // Any exception during the refresh is caught and dropped; if it happens after this
                // assignment, the list stays null.
                CurrentWorkflowActiveInstances = null;
                var activeInstances = BpWfServer.GetWorkflowActiveInstances(this.CurrentWorkflow.Id, this.CurrentWorkflow.FileCabinet.ID);
                CurrentWorkflowActiveInstances = new ObservableCollection<Instance>(activeInstances);
                int activeCount = this.CurrentWorkflowActiveInstances.Count;
                // The new count is written to both the workflow and the selected version, so
                // DeleteCommandCanExecute and the versions list see it.
                this.CurrentWorkflow.ActiveInstances = activeCount;
                this.CurrentVersion.WFInstancesCount = activeCount;
            }
            catch (Exception)
            {
            }
        }

        private bool StopWorkflowCommandCanExecute(object param)
        {
            // Needs only controller rights; the selection is not checked.
            return Global.IsController(Global.CurrentUserId, this.CurrentWorkflow.Id);
        }

        private void EditPermissionsCommandExecuted()
        {
            // Refresh the owners and designers for this WF
            UpdateCurrentUsers();

            if (this.CurrentWorkflow == null)
            {
                MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_SelectWFDefinition);
                return;
            }

            var permissions = Global.CurrentSession.BpwDesignServiceClient.GetPermissions(Global.CurrentSession.ClientServiceSession, this.CurrentWorkflow.Id);
            // Get selected controllers
            var selectedControllers = new System.Collections.ArrayList();
            // Only principals that still exist in the reloaded user list are preselected; IDs of
            // users who no longer exist are left out.
            var selectedDesigners = new System.Collections.ArrayList();
            if (permissions.WFControllers != null)
            {
                foreach (var u in permissions.WFControllers)
                {
                    if (Global.RalviVikUsers.FirstOrDefault(s => s.ID == u.ID) != null)
                    {
                        selectedControllers.Add(new DWUser()
                        {
                            ID = u.ID,
                            Name = Global.RalviVikUsers.FirstOrDefault(s => s.ID == u.ID).Name,
                            EMail = Global.RalviVikUsers.FirstOrDefault(s => s.ID == u.ID).EMail
                        });
                    }

                }
            }
            // Get selected designers
            if (permissions.WFDesigners != null)
            {
                foreach (var u in permissions.WFDesigners)
                {
                    if (Global.RalviVikUsers.FirstOrDefault(s => s.ID == u.ID) != null)
                    {
                        selectedDesigners.Add(new DWUser()
                        {
                            ID = u.ID,
                            Name = Global.RalviVikUsers.FirstOrDefault(s => s.ID == u.ID).Name,
                            EMail = Global.RalviVikUsers.FirstOrDefault(s => s.ID == u.ID).EMail
                        });
                    }
                }
            }

            // Both lists are rebuilt from what the dialog returns, and the server's lists are
            // replaced by them completely.
            List<RalviVikPrincipal> controllers = new List<RalviVikPrincipal>();
            List<RalviVikPrincipal> designers = new List<RalviVikPrincipal>();

            // Launch the permissions dialog
            PermissionsDialog permissionsDialog = new PermissionsDialog(selectedControllers, selectedDesigners);
            // The dialog is modal and owned by the main window.
            permissionsDialog.Owner = Application.Current.MainWindow;
            permissionsDialog.ShowInTaskbar = false;

            if (permissionsDialog.ShowDialog() == true)
            {
                // Convert Controllers arraylist to list
                bool noEmail = true;
                var newControllers = new List<Guid>();
                foreach (var u in permissionsDialog.SelectedControllers)
                {
                    // Only DWUser items are turned into principals; any other item type in the
                    // dialog's lists is skipped.
                    if (u is DWUser)
                    {
                        if (!string.IsNullOrEmpty(((DWUser)u).EMail))
                        {
                            noEmail = false;
                        }
                        controllers.Add(new RalviVikPrincipal()
                        {
                            ID = ((DWUser)u).ID,
                            Name = ((DWUser)u).Name,
                            PrincipalType = ExternalEntityType.RalviVikUser
                        });
                        newControllers.Add(((DWUser)u).ID);
                    }
                }

                // noEmail stays true when no chosen controller has an e-mail address, which
                // includes choosing no controller at all. The warning does not stop the save.
                if (noEmail)
                {
                    MessageBox.Show(
                       WfDesignerLanguages.DWBPW_MSG_NoControllersWithEmail,
                       WfDesignerLanguages.DWBPW_Warning,
                       MessageBoxButton.OK,
                       MessageBoxImage.Exclamation);
                }

                // Convert Designers arraylist to list
                var newDesigners = new List<Guid>();
                foreach (var u in permissionsDialog.SelectedDesigners)
                {
                    if (u is DWUser)
                    {

                        designers.Add(new RalviVikPrincipal()
                        {
                            ID = ((DWUser)u).ID,
                            Name = ((DWUser)u).Name,
                            PrincipalType = ExternalEntityType.RalviVikUser
                        });
                        newDesigners.Add(((DWUser)u).ID);
                    }
                }
                permissions.WFDesigners = designers;
                permissions.WFControllers = controllers;
                Global.CurrentSession.BpwDesignServiceClient.SavePermissions(Global.CurrentSession.ClientServiceSession, permissions);
                // The local rights cache is updated with the same ID lists, so the CanExecute
                // checks use the new rights without another server call.
                Global.UpdateWorkflowRightsCache(permissions.WorkflowId, newDesigners, newControllers);

                // The current user may have removed themselves as designer, so the read-only flag
                // of the selected version is recomputed.
                this.CurrentVersion.ReadOnly = !Global.IsDesigner(Global.CurrentUserId, this.CurrentWorkflow.Id);
            }
        }

        private bool EditPermissionsCommandCanExecute()
        {
            return Global.IsDesigner(Global.CurrentUserId, this.CurrentWorkflow.Id);
        }

        private void UnpublishCommandExecuted()
        {
            CursorHelper.SetBusyState();
            if (this.CurrentWorkflow != null)
            {
                // The published version ID is cleared before the workflow is sent to the server;
                // the displayed version label is cleared after the call.
                this.CurrentWorkflow.PublishedVersionId = Guid.Empty;
                BpWfServer.UnpublishWorkflow(this.CurrentWorkflow);

                this.CurrentWorkflow.PublishedVersion = string.Empty;
                this.CurrentVersion.PublishDate = this.CurrentVersion.PublishDate;                
            }
        }

        private bool UnpublishCommandCanExecute()
        {
            if (this.CurrentWorkflow != null)
            {
                if (!Global.IsDesigner(Global.CurrentUserId, CurrentWorkflow.Id))
                {
                    return false;
                }

                // To unpublish the workflow should be published
                return (!string.IsNullOrEmpty(this.CurrentWorkflow.PublishedVersion)) 
                && this.CurrentWorkflow.PublishedVersion == this.CurrentWorkflow.CurrentWorkflowVersion.ToString(); 
            }

            return false;
        }

        private void PublishCommandExecuted()
        {
            CursorHelper.SetBusyState();
            if (this.CurrentWorkflow != null)
            {
                // Publishing always applies to the highest version, not the version the user has
                // selected; that version is selected first so the view shows what is published.
                var maxVersion = CurrentWorkflowVersions.MaxBy(v => v.Version);
                
                this.CurrentVersion = maxVersion;
                BpWfServer.PublishWorkflow(this.CurrentVersion);
                // Marked as on the server, so a later save or copy of it makes a new version.
                this.CurrentVersion.Published = true;

                // The workflow's published ID and label are set locally from the version just
                // published.
                this.CurrentWorkflow.PublishedVersionId = CurrentVersion.Id;
                this.CurrentWorkflow.PublishedVersion = CurrentVersion.Version.ToString();
            }
        }

        private bool PublishCommandCanExecute()
        {
            if (this.CurrentWorkflow != null)
            {
                // If the highest version, the one that PublishCommandExecuted publishes, has broken
                // links, it cannot be published
                var maxVersion = this.CurrentWorkflowVersions.OrderByDescending(v => v.Version).FirstOrDefault();
                if (maxVersion != null && maxVersion.ErrorsList != null &&
                    maxVersion.ErrorsList.Length > 0)
                {
                    return false;
                }

                // Publishing needs designer rights.
                if (!Global.IsDesigner(Global.CurrentUserId, CurrentWorkflow.Id))
                {
                    return false;
                }

                // A workflow never published may be published only when no tab with its name is
                // open, or the open tab is neither published nor changed.
                if (string.IsNullOrEmpty(this.CurrentWorkflow.PublishedVersion))
                {
                    var workflowTabViewModel = this.applicationShellViewModel.ItemsCollection.FirstOrDefault(w => w.Header == this.CurrentWorkflow.Name) as WorkflowVM;
                    return (workflowTabViewModel == null) || (!workflowTabViewModel.IsPublished && !workflowTabViewModel.IsChanged);
                }
                // A published workflow may be published again only when its current version number
                // differs from the published one. For example, PublishedVersion "2" with current
                // version 3 allows it; "3" with 3 does not.
                if (this.CurrentWorkflow.PublishedVersion != this.CurrentWorkflow.CurrentWorkflowVersion.ToString())
                {
                    return true;
                }
            }

            return false;
        }

        private void DuplicateCommandExecuted()
        {
            bool result = Global.HasATRights(Global.CurrentSession.LoginToken, true);
            if (!result)
            {
                MessageBox.Show(
                    this.MessageToTranslate,
                    WfDesignerLanguages.DWBPW_Warning,
                    MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);

                return;
            }

            if (this.CurrentWorkflow != null)
            {
                // The copy keeps the source's cabinet and rights but gets an empty Id and the name
                // with "_copy" appended.
                var duplicatedWorkflow = this.CreateWorkflowDefinitionCopy(this.currentWorkflow);
                var duplicatedVersion = this.CreateWorkflowVersionCopy(this.CurrentVersion);
                // Serializing and rebuilding XmlData gives the copy its own XmlData object instead
                // of the one shared by CreateWorkflowVersionCopy.
                duplicatedVersion.XmlData = new WorkflowVersionXmlData(duplicatedVersion.XmlData.Serialize());

                // A new PublishSettings holding only these three fields, so the copy does not
                // share the source's settings object.
                duplicatedVersion.PublishSettings = new PublishSettings()
                {
                    Filter = this.CurrentVersion.PublishSettings.Filter,
                    FilterAfter = this.CurrentVersion.PublishSettings.FilterAfter,
                    TriggersFor = this.CurrentVersion.PublishSettings.TriggersFor,
                };
                // The version's Id and number are cleared before the copy is saved.
                duplicatedVersion.Id = Guid.Empty;
                duplicatedVersion.Version = 0;
                using (StringReader stringReader = new StringReader(duplicatedVersion.Definition))
                {
                    // The loaded activity is not kept; the call only parses the XAML, and a parse
                    // error throws out of this command before the dialog opens.
                    ActivityXamlServices.Load(stringReader);
                }

                var dialog = new WorkflowDialog(duplicatedWorkflow, duplicatedVersion, true);
                dialog.Owner = Application.Current.MainWindow;
                // The copy uses the source's system activity token, so its user name is shown and
                // the password box is locked while a token exists.
                dialog.txtUserName.Text = Global.GetUserNameByToken(duplicatedVersion.SystemActivityToken);
                dialog.txtPassword.Tag = duplicatedVersion.SystemActivityToken;
                if (dialog.txtPassword.Tag != null)
                {
                    dialog.txtPassword.IsEnabled = false;
                }
                else
                {
                    dialog.txtPassword.IsEnabled = true;
                }
                dialog.IsNewWorkflow = true;
                // The cabinet cannot be changed, because the copy shares the source's FileCabinet.
                dialog.cmbFileCabinet.IsEnabled = false;
                dialog.ShowInTaskbar = false;
                if (dialog.ShowDialog() == true)
                {
                    // After OK the copy starts over: version 1, unpublished, no active instances.
                    dialog.Workflow.CurrentWorkflowVersion = 1;
                    dialog.Workflow.PublishedVersion = string.Empty;
                    dialog.Workflow.PublishedVersionId = System.Guid.Empty;
                    dialog.Workflow.ActiveInstances = 0;
                    BpWfServer.UpdateWorkflowDefinition(dialog.Workflow);
                    // Set the create date as local since we display this info
                    dialog.Workflow.CreateDate = dialog.Workflow.CreateDate.ToLocalTime();
                    dialog.Workflow.ModifyDate = dialog.Workflow.ModifyDate.ToLocalTime();

                    dialog.Version.CreateUserId = Global.CurrentUserId;
                    dialog.Version.ModifyUserId = Global.CurrentUserId;
                    dialog.Version.AccessUserId = Global.CurrentUserId;
                    dialog.Version.PublishUserId = Guid.Empty;
                    dialog.Version.PublishDate = DateTime.MinValue;
                    // The version is attached to duplicatedWorkflow.Id after the definition has
                    // been saved.
                    dialog.Version.WorkflowId = duplicatedWorkflow.Id;
                    BpWfServer.UpdateWorkflowVersion(dialog.Version);

                    // Copy Permissions
                    var permissions = Global.CurrentSession.BpwDesignServiceClient.GetPermissions(Global.CurrentSession.ClientServiceSession, this.CurrentWorkflow.Id);
                    // The controller and designer lists of the source workflow are copied as they
                    // are; the current user is not added.
                    var targetPermissions = new WorkflowPermissions();
                    targetPermissions.WFControllers = permissions.WFControllers;
                    targetPermissions.WFDesigners = permissions.WFDesigners;
                    targetPermissions.WorkflowId = dialog.Version.WorkflowId;
                    Global.CurrentSession.BpwDesignServiceClient.SavePermissions(Global.CurrentSession.ClientServiceSession, targetPermissions);
                    Global.CacheWorkflowRights(duplicatedWorkflow.Id, targetPermissions);
                    // The copy is added and selected but, unlike a new workflow, not opened.
                    this.Workflows.Add(duplicatedWorkflow);
                    this.CurrentWorkflow = duplicatedWorkflow; 
                }
            }
        }

        private bool DuplicateCommandCanExecute()
        {
            // Needs the same HasATRights check as New, plus designer rights on the source
            // workflow.
            return Global.HasATRights(Global.CurrentSession.LoginToken, false) && Global.IsDesigner(Global.CurrentUserId, this.CurrentWorkflow.Id);
        }

        #endregion

        #region Method Definitions

        private void SelectedWorkflowChangedCommandExecuted()
        {
            // When workflow change, deactivate the rightpanel ContextMenu until we determinate if the current user is a designer of this workflow
            var communicationManager = Global.CurrentSession.BpwDesignServiceClient;
            // Reading CurrentWorkflow here selects the first workflow if none is selected yet, so
            // the test below passes after the constructor has filled the list.
            if (CurrentWorkflow != null)
            {
                var permissions = communicationManager.GetPermissions(Global.CurrentSession.ClientServiceSession, CurrentWorkflow.Id);

                if (permissions.WFDesigners != null)
                {
                    // The menu is shown only when the session user's GUID is in the designer list;
                    // a null designer list shows it as well.
                    if(!permissions.WFDesigners.Exists(n=>n.ID == Global.CurrentSession.ClientServiceSession.UserGuid))
                    {
                        IsContextMenuVisible = false;
                    }
                    else
                    {
                        IsContextMenuVisible = true;
                    }
                }
                else
                {
                    IsContextMenuVisible = true;
                }
                // Setting -1 and then 0 forces a change notification, so the binding resets to the
                // first item.
                ActiveVersionsSelectedIndex = -1;
                ActiveVersionsSelectedIndex = 0;
            }
        }

        private void CopyAndCreateNewVersionCommandExecuted(WorkflowVersion version)
        {
            try
            {
                CursorHelper.SetBusyState();
                // Nothing happens without a version.
                if (version == null)
                {
                    return;
                }

                WorkflowVersion saveVersion = null;
                var maxVersion = this.CurrentWorkflowVersions.MaxBy(v => v.Version);
                bool published = maxVersion.Published;
                // Asks for confirmation when the highest version is unpublished, or was modified
                // after it was published; answering No cancels everything.
                if (!published || maxVersion.ModifyDate > maxVersion.PublishDate)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(
                                     WfDesignerLanguages.DWBPW_MSG_ConfirmWFVersionOverwrite,
                                     WfDesignerLanguages.Confirmation,
                                     MessageBoxButton.YesNo,
                                     MessageBoxImage.Question,
                                     MessageBoxResult.No);
                    if (messageBoxResult == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                //get the workflow to close
                var workflowTabViewModel = applicationShellViewModel.ItemsCollection.OfType<WorkflowVM>().FirstOrDefault(t => t.Name == this.CurrentWorkflow.Name);
                // The open tab is found by Name and marked unchanged before it is closed, so its
                // close handler sees no pending edits.
                if (workflowTabViewModel != null)
                {
                    workflowTabViewModel.IsChanged = false;
                    workflowTabViewModel.CloseWorkflowCommandExecuted();
                }
                maxVersion = this.CurrentWorkflowVersions.MaxBy(v => v.Version);
                // If the highest version is published, the chosen version is saved as a new
                // version and the published one stays unchanged.
                if (maxVersion.Published)
                {
                    saveVersion = this.CreateWorkflowVersionCopy(version);
                    saveVersion.Id = Guid.Empty;
                    // The new number is the item count of the versions view.
                    saveVersion.Version = this.WorkflowVersionsCollection.Count;
                    saveVersion.AccessDate = DateTime.MinValue;
                    saveVersion.CreateUserId = Global.CurrentUserId;
                    saveVersion.ModifyUserId = Global.CurrentUserId;
                    BpWfServer.UpdateWorkflowVersion(saveVersion);

                    // UpdateVersionsCollection adds a copy of saveVersion to the list.
                    this.UpdateVersionsCollection(saveVersion);
                    this.CurrentVersion = saveVersion;
                }
                else
                {
                    // Copy version on top of the last one in database.
                    saveVersion = this.CreateWorkflowVersionCopy(version);
                    // If the highest version is not published, the chosen version is saved as a
                    // new record with its publish state cleared, and it takes the highest
                    // version's number and place in the list.
                    saveVersion.Id = Guid.Empty;
                    saveVersion.Published = false;
                    saveVersion.PublishedVersion = 0;
                    saveVersion.PublishDate = DateTime.MinValue;
                    BpWfServer.UpdateWorkflowVersion(saveVersion);

                    saveVersion.Version = maxVersion.Version;
                    this.CurrentWorkflowVersions.Remove(maxVersion);
                    this.CurrentWorkflowVersions.Add(saveVersion);
                }

                // The workflow's current version number follows the saved version before that
                // version is opened in a tab.
                this.CurrentWorkflow.CurrentWorkflowVersion = saveVersion.Version;
                this.CurrentVersion = saveVersion;

                // Open the new Version
                this.OpenCommand.Execute(true);                
            }
            catch (Exception ex)
            {
                // Any failure on this path is shown to the user in a message box.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region UI messages handling

        private void OnSaveVersion(SaveVersionMessage message)
        {
            var version = message.Version;
            string name = message.WorkflowName;

            // The version number is updated on the workflow that has the message's name, which may
            // differ from the selected workflow. The listed versions and the selection change only
            // for the selected workflow.
            this.UpdateWorkflow(name, version.Version);
            // Reading CurrentWorkflow may select a workflow first when none is selected yet.
            if (version.WorkflowId == this.CurrentWorkflow.Id)
            {
                // UpdateVersionsCollection puts a copy into the list. Since the cache entry is the
                // same collection, CacheVersion then removes that copy by Id and adds the
                // message's own object, so the list ends up with exactly one entry for this
                // version.
                this.UpdateVersionsCollection(version);
                this.CurrentVersion = version;
                this.CacheVersion(this.CurrentWorkflow.Id, version);
            }
            else
            {
                // The other workflow's versions are read from the server when it is selected again.
                this.cachedWorkflowVersions.Remove(version.WorkflowId);
            }
        }

        private void OnPublishingVersion(PublishingMessage message)
        {
            var workflow = message.Workflow;
            var version = message.Version;

            // The version is updated in the displayed list even if it belongs to a workflow other
            // than the selected one.
            this.UpdateVersionsCollection(version);
            this.CurrentVersion = version;
            // Workflow fields are copied onto the selected workflow only for a publish; other
            // publishing messages only update the version.
            if (message.IsPublishing)
            {
                this.UpdateWorkflow(workflow);
            }
        }

        private void OnDeleteWorkflow(DeleteWorkflowMessage message)
        {
            var workflow = message.Workflow;
            // Deleted on the server and removed here, just like a delete started from this tab.
            this.DeleteWorkflow(workflow);
        }

        #endregion

        #region Auxiliary Methods
        
        public void RefreshWorkflowCollection()
        {
            // Refreshes the versions view, not the workflow view.
            this.WorkflowVersionsCollection.Refresh();
        }        

        internal void UpdateCurrentWorkflow()
        {
            // Re-raised so bindings read the workflow's fields again after they were changed in
            // place.
            this.RaisePropertyChanged(() => this.CurrentWorkflow);
            this.RaisePropertyChanged(() => this.CurrentWorkflowName);

            // Selects the highest version.
            this.CurrentVersion = this.CurrentWorkflowVersions.MaxBy(v => v.Version);
        }

        internal void SortVersionsCollection()
        {            
            if (this.WorkflowVersionsCollection != null)
            {
                // Highest version number first.
                var sd = new SortDescription("Version", ListSortDirection.Descending);
                this.WorkflowVersionsCollection.SortDescriptions.Clear();
                this.WorkflowVersionsCollection.SortDescriptions.Add(sd);
            }
        }

        internal void SortWorkflowCollection()
        {            
            if (this.WorkflowCollection != null)
            {
                // In a WPF ListCollectionView, setting CustomSort takes the place of any
                // SortDescriptions; the order comes from AlphanumericSort.
                this.WorkflowCollection.CustomSort = new AlphanumericSort();
            }
        }

        private void InitializeProperties()
        {
            // The definitions are loaded only once; a second call keeps the existing list and
            // view.
            if (this.workflowCollection == null)
            {
                var wfDefinitions = Global.CurrentSession.BpwDesignServiceClient.GetWorkflowDefinitions(Global.CurrentSession.ClientServiceSession);
                this.Workflows = new ObservableCollection<WorkflowDefinition>(wfDefinitions);
                this.WorkflowCollection = new ListCollectionView(this.Workflows);

                // Grouping runs before sorting and also fills in cabinet names that the group
                // headers use.
                this.GroupWorkflowCollection();
                this.SortWorkflowCollection();
            }

            // Empty collections make sure later code always finds a list to work on.
            if (this.CurrentWorkflowVersions == null)
            {
                this.CurrentWorkflowVersions = new ObservableCollection<WorkflowVersion>();
            }

            if (this.CurrentWorkflowActiveInstances == null)
            {
                this.CurrentWorkflowActiveInstances = new ObservableCollection<Instance>();
            }
        }

        private void RegisterMessages()
        {
            // whenever an inner workflow is published must update the version i want to show the what is the published version pump
            Messenger.Default.Register<SaveVersionMessage>(this, this.OnSaveVersion);
            // Each message type is sent to one handler, with this view model as the recipient.
            Messenger.Default.Register<PublishingMessage>(this, this.OnPublishingVersion);
            Messenger.Default.Register<DeleteWorkflowMessage>(this, this.OnDeleteWorkflow);
        }

        private void UpdateWorkflow(WorkflowDefinition workflow)
        {
            // Writes to the selected workflow, whatever object is passed in; only the number and
            // published-version fields are copied.
            this.CurrentWorkflow.CurrentWorkflowVersion = workflow.CurrentWorkflowVersion;

            // The published label is updated only when that version is in the displayed list; the
            // ID is copied either way.
            var publishedVersion = this.CurrentWorkflowVersions.FirstOrDefault(v => v.Id == workflow.PublishedVersionId);
            if (publishedVersion != null)
            {
                this.CurrentWorkflow.PublishedVersion = publishedVersion.Version.ToString();
            }

            this.CurrentWorkflow.PublishedVersionId = workflow.PublishedVersionId;
            this.RefreshWorkflowCollection();
        }

        private void UpdateWorkflow(string name, int version)
        {
            // Workflows are matched by name, and the first match wins; First throws when no
            // workflow has that name.
            var workflow = this.Workflows.First(w => w.Name == name);
            workflow.CurrentWorkflowVersion = version;

            // UpdateWorkflow(WorkflowDefinition) writes to the selected workflow.
            if (workflow == this.CurrentWorkflow)
            {
                this.UpdateWorkflow(workflow);
            }
        }

        private void UpdateVersionsCollection(WorkflowVersion version)
        {
            // Does nothing for a null version.
            if (version == null)
                return;

            // The list receives a copy; an entry with the same Id is removed first, so each Id
            // appears at most once. The copy is added at the end, and the sorted view puts it in
            // place.
            var newVersion = this.CreateWorkflowVersionCopy(version);
            if (currentWorkflowVersions.Any(v => v.Id == newVersion.Id))
            {
                var oldVersion = currentWorkflowVersions.FirstOrDefault(v => v.Id == newVersion.Id);
                this.CurrentWorkflowVersions.Remove(oldVersion);
            }

            this.CurrentWorkflowVersions.Add(newVersion);
            this.RaisePropertyChanged(() => this.CurrentWorkflowVersions);
        }

        private void DeleteWorkflow(WorkflowDefinition workflow)
        {
            // The index is taken before the workflow is removed and is used to select a neighbour
            // afterwards.
            var workflowIndex = this.WorkflowCollection.IndexOf(workflow);
            Global.CurrentSession.BpwDesignServiceClient.DeleteWorkflow(Global.CurrentSession.ClientServiceSession, workflow.Id);

            // close if the workflow was open
            var workflowDefinition = new CloseWorkflowMessage() { WorkflowName = workflow.Name };
            // Any open tab of this workflow is closed by name through the messenger.
            Messenger.Default.Send(workflowDefinition);

            this.cachedWorkflowVersions.Remove(workflow.Id);
            // Removing through the view also removes the item from Workflows.
            this.WorkflowCollection.Remove(workflow);
            this.WorkflowCollection.CommitEdit();

            // Keeps the same position, clamped to the new last item. For example, deleting item 4
            // of 5 leaves 4 items, so index 3 is used.
            workflowIndex = (workflowIndex < this.workflowCollection.Count) ? workflowIndex : this.workflowCollection.Count - 1;
            // Index 0 sets null, so the next read of CurrentWorkflow selects the first remaining
            // workflow.
            this.CurrentWorkflow = (workflowIndex > 0) ? this.workflowCollection.GetItemAt(workflowIndex) as WorkflowDefinition : null;
        }

        private void GroupWorkflowCollection()
        {
            string fcName;
            foreach (var workflow in this.Workflows)
            {
                // Workflows that already have a cabinet name are left as they are.
                fcName = workflow.FileCabinet.Name;
                if (string.IsNullOrEmpty(fcName))
                {
                    // Workflows without a cabinet name get the cabinet object and name from the
                    // global cabinet list. A cabinet not listed there leaves the workflow as it is.
                    var fileCabinet = Global.FileCabinets.FirstOrDefault(fc => fc.ID == workflow.FileCabinet.ID);
                    // A cabinet that is not in the global list leaves the workflow unchanged.
                    if (fileCabinet != null)
                    {
                        workflow.FileCabinet = fileCabinet;
                        workflow.FileCabinetName = fileCabinet.Name;
                    }
                }
            }

            // Groups the view by cabinet name; workflows with the same name end up in one group.
            var groupFCName = new PropertyGroupDescription("FileCabinetName");
            this.WorkflowCollection.GroupDescriptions.Clear();
            this.WorkflowCollection.GroupDescriptions.Add(groupFCName);
        }

        private static List<WorkflowVersion> GetVersionsById(Guid guid)
        {
            // Reads the versions of the workflow with this ID from the design service.
            return Global.CurrentSession.BpwDesignServiceClient.GetWorkflowVersionsById(Global.CurrentSession.ClientServiceSession, guid).ToList();
        }

        private void CacheVersion(Guid guid, WorkflowVersion version)
        {
            // Replaces an existing entry by version Id, or adds the version. A workflow with no
            // cached list gets a new list holding only this version.
            if (this.cachedWorkflowVersions.ContainsKey(guid))
            {
                var versionsCollection = cachedWorkflowVersions[guid];                    

                // remove if exists to later replace it with the updated version
                if (versionsCollection.Any(v => v.Id == version.Id))
                {
                    var oldVersion = versionsCollection.First(v => v.Id == version.Id);
                    versionsCollection.Remove(oldVersion);
                }
                versionsCollection.Add(version);
            }
            else
            {
                this.cachedWorkflowVersions.Add(guid, new ObservableCollection<WorkflowVersion>() { version });
            }
        }

        private ObservableCollection<WorkflowVersion> GetCachedVersions()
        {
            // Null means the versions must be read from the server.
            if (this.cachedWorkflowVersions.ContainsKey(this.currentWorkflow.Id))
            {
                return this.cachedWorkflowVersions[this.currentWorkflow.Id];
            }

            return null;
        }
        private static void UpdateCurrentUsers()
        {
            var sManager = Global.CurrentSession.SettingServiceClient;
            // Replaces the global user list with the users from the settings service, ordered by
            // name and turned into DWUser objects.
            Global.RalviVikUsers = sManager.GetUserHeaders(Global.CurrentSession.ClientServiceSession, new UserQuery()).OrderBy(usr => usr.Name).Select
                (usr =>
                 new DWUser()
                 {
                     ID = usr.Guid,
                     Name = usr.Name,
                     EMail = usr.EMail
                 }
                ).ToList();
        }

        private static bool ShowConfirmDialog()
        {
            ConfirmDialog confirmDialog = new ConfirmDialog();

            confirmDialog.Owner = Application.Current.MainWindow;
            confirmDialog.ShowInTaskbar = false;

            // Blocks until the dialog closes; any answer other than yes, including just closing
            // it, returns false.
            confirmDialog.ShowDialog();
            if(confirmDialog.UserANswer == ConfirmDialogViewModel.ReturnedCommands.yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether no more than one instance is selected
        /// </summary>
        private static bool IsMultiSelectedInstances(object e, bool isMultiBinding)
        {
            // The name reads the opposite way: this returns false only when two or more instances
            // are selected. Zero or one selected instance, or a parameter that is not a list,
            // returns true. With isMultiBinding set, the list is taken from element 1 of an object
            // array.
            IEnumerable<object> instances;
            if (isMultiBinding)
            {
                object[] testArrays = (object[])e;
                instances = testArrays[1] as IEnumerable<object>;
            }
            else
                instances = e as IEnumerable<object>;

            if (instances != null && instances.Count() > 1)
            {
                return false;
            }
            return true;
        }

        private static void ExecuteStopWorkflows(Dictionary<Guid, List<string>> instancesIds)
        {
            var platformTaskListClient = App.PlatformTaskListClient;
            // Without the task-list client, nothing is stopped and a message is shown.
            if (platformTaskListClient != null)
            {
                var workflowsList = platformTaskListClient.GetWorkflowsFromControllerWorkflowsRelation().Workflow;
                // Platform workflow IDs are parsed as GUIDs and matched against the version-ID
                // keys; keys with no matching platform workflow are skipped.
                List<Workflow> selectedWorkflows = workflowsList.Where(wf => instancesIds.Keys.Contains(new Guid(wf.Id))).ToList();

                foreach (var selectedWF in selectedWorkflows)
                {
                    // One stop request per matched workflow, carrying all of that workflow's
                    // instance IDs.
                    selectedWF.PostToStopInstancesRelationForString(new StringList() { Strings = instancesIds[new Guid(selectedWF.Id)] });
                }
            }
            else
            {
                MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ERR_MSG_MissingDesignerService);
            }
        }

        private static string ExecuteShowInWebClientURL(bool IsController, Guid wfId, Guid instanceId)
        {
            List<Workflow> selectedWorkflows;
            // Controllers search the controller relation; everyone else searches the common-user
            // relation.
            if (IsController)
            {
                List<Workflow> workflowsList = App.PlatformTaskListClient.GetWorkflowsFromControllerWorkflowsRelation().Workflow;
                // Compares strings; Guid.ToString() gives the lower-case hyphenated form, so the
                // platform's IDs must be in that same form to match.
                selectedWorkflows = workflowsList.Where(w => w.Id == wfId.ToString()).ToList();
            }
            else
            {
                List<Workflow> workflowsList = App.PlatformTaskListClient.GetWorkflowsFromCommonUserWorkflowsRelation().Workflow;
                selectedWorkflows = workflowsList.Where(w => w.Id == wfId.ToString()).ToList();
            }

            var selectedWF = selectedWorkflows.FirstOrDefault();
            if (selectedWF != null)
            {
                var wfTasksList = selectedWF.GetTasksFromTasksRelation().Task;
                // The task is found by its instance ID; the link comes from that task's document,
                // opened with the workflow's file cabinet ID.
                var selectedTask = wfTasksList.FirstOrDefault(t => t.InstanceId == instanceId.ToString());
                if (selectedTask != null)
                {
                    BpwDocument document = selectedTask.PostToDocumentRightsRelationForBpwDocument(new StringParameter { Parameter = selectedWF.FileCabinetId });
                    return document.GetStringParameterFromUrlIntegrationRelation().Parameter;
                }
            }
            // An empty string means no matching workflow or task was found.
            return string.Empty;
        }

        private WorkflowDefinition CreateWorkflowDefinitionCopy(WorkflowDefinition workflow)
        {
            // Copies only the listed fields: Id is empty, FileCabinet is the same object, and
            // "Invoice" becomes "Invoice_copy". PublishedVersion, FileCabinetName and ModifyDate
            // are left at their defaults.
            var duplicatedWorkflow = new WorkflowDefinition()
            {
                Id = Guid.Empty,
                Name = workflow.Name + "_copy",
                ActiveInstances = workflow.ActiveInstances,
                CreateDate = workflow.CreateDate,
                CurrentWorkflowVersion = workflow.CurrentWorkflowVersion,
                FileCabinet = workflow.FileCabinet,
                PublishedVersionId = workflow.PublishedVersionId
            };

            return duplicatedWorkflow;
        }

        private WorkflowVersion CreateWorkflowVersionCopy(WorkflowVersion version)
        {
            // A null version gives a null copy.
            if (version == null)
            {
                return null;
            }
            // Member-by-member copy: value fields are independent, while members that hold objects
            // (XmlData, PublishSettings, ThumbnailStream, ErrorsList) still point to the same
            // objects as the source.
            var versionCopy = new WorkflowVersion()
            {
                Id = version.Id,
                AccessDate = version.AccessDate,
                AccessUserId = version.AccessUserId,
                CreateDate = version.CreateDate,
                CreateUserId = version.CreateUserId,
                Definition = version.Definition,
                Description = version.Description,
                ErrorsList = version.ErrorsList,
                IsOnlyWfNameChanged = version.IsOnlyWfNameChanged,
                ModifyDate = version.ModifyDate,
                ModifyUserId = version.ModifyUserId,
                PublishDate = version.PublishDate,
                Published = version.Published,
                PublishedVersion = version.PublishedVersion,
                PublishSettings = version.PublishSettings,
                PublishUserId = version.PublishUserId,
                ReadOnly = version.ReadOnly,
                SystemActivityToken = version.SystemActivityToken,
                ThumbnailStream = version.ThumbnailStream,
                UserRole = version.UserRole,
                Version = version.Version,
                WFInstancesCount = version.WFInstancesCount,
                WorkflowId = version.WorkflowId,
                XmlData = version.XmlData
            };

            return versionCopy;
        }
        #endregion
    }
}
