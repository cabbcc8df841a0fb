/*
 * Backs one workflow tab in the designer. It holds the workflow definition and the version being
 * edited, keeps variable lists and a task-name map in step with the designer model, and saves,
 * publishes or closes the version through the server and the messenger. OnInitialize must run
 * after View is set: it parses the designer text once to fill the lists, then subscribes to
 * ModelService.ModelChanged so later edits keep them current. AddVariables and RemoveVariables
 * serve both the load walk and the edit events, and write InOutArgument properties onto the root's
 * Properties collection only when such a collection is passed. IsChanged is set by edits, cleared
 * by Save and Publish, and read on close to decide whether to ask about saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Xaml;
using System.Activities;
using System.Activities.Statements;
using System.Activities.XamlIntegration;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Messages;
using RalviVik.Settings.Organization.Substitutions;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.Clients.BpwDesignService;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;
using System.Collections;
using RalviVik.Activities.Designers;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
  public class WorkflowVM : TabItemViewModelBase
  {
    /// <summary>
    /// Backing list for DynamicVariableCollection: every variable of any kind except TempUser,
    /// sorted after each add and recreated by OnInitialize.
    /// </summary>
    private List<DWVariable> _dynamicVariableCollection = new List<DWVariable>();
    /// <summary>
    /// Backing list for UserVariables, which OnInitialize binds to the dynamic variables list box;
    /// only User-kind variables are added here.
    /// </summary>
    private List<DWVariable> _userVariables = new List<DWVariable>();
    private WorkflowVersion version;
    private WorkflowDefinition workflow;
    private RelayCommand closeWorkflowCommand;
    private Visibility _isBannerVisibility;
    private WorkflowView view;
    /// <summary>
    /// Name as of opening or the last save; on close, discarding changes puts it back on the
    /// workflow.
    /// </summary>
    public String CurrentName;
    /// <summary>
    /// Name held before the latest properties dialog; cancelling that dialog puts it back on the
    /// workflow.
    /// </summary>
    public String LastName;
    /// <summary>
    /// Maps each activity UniqueID to its display name for the six task activity types; it is null
    /// until OnInitialize, and the ModelChanged handler depends on it being set.
    /// </summary>
    private Dictionary<Guid, String> _activityTaskNamesWithID;
    private bool _isChanged;
    public WorkflowView View
    {
      get
      {
        return view;
      }
      set
      {
        view = value;
      }
    }
    public WorkflowVersion Model
    {
      get
      {
        return version;
      }

      set
      {
        version = value;
      }
    }


    //Exposing models
    public WorkflowDefinition Workflow
    {
      get { return workflow; }
    }

    public String CurrentWorkflowName
    {
      get { return Workflow == null ? String.Empty : Workflow.Name; }
    }

    public Object ID
    {
      // Returns a boxed 0 instead of null when no version is attached.
      get { return version == null ? 0 : version.Id; }
    }

    public bool IsLoaded { get; set; }

    public Visibility IsBannerVisible
    {
      get
      {
        return _isBannerVisibility;
      }
      set
      {
        // A changed value, or Hidden even when unchanged, refreshes the view's cue banner, but
        // only once a view is attached. The value is stored in every case, so a value set before
        // View exists is not shown until a later set triggers the refresh.
        if (_isBannerVisibility != value || value == Visibility.Hidden)
          if (View != null)
          {
            _isBannerVisibility = value;
            View.ChangeCueBanner();
          }

        _isBannerVisibility = value;
      }
    }
    public String WorkflowDefinition
    {
      get
      {
        return Model.Definition;
      }

      set
      {
        Model.Definition = value;
      }
    }

    public DWTaskViewDefinition TaskViewDefinition
    {
      get
      {
        // The default is assigned on first read, so reading this property can change the model.
        if (Model.XmlData.TaskViewDefinition == null)
        {
          Model.XmlData.TaskViewDefinition = Globals.DefaultTaskViewDefinition;
        }
        return Model.XmlData.TaskViewDefinition;
      }
      set
      {
        // Replacing the whole definition marks the tab changed; editing its columns in place does
        // not.
        Model.XmlData.TaskViewDefinition = value;
        IsChanged = true;
      }
    }


    /// <summary>
    /// Leaves version and workflow null and both field lists empty, so members that read Model or
    /// View cannot be used until those are set.
    /// </summary>
    public WorkflowVM()
      : base()
    {
      this.DocumentFields = new ReadOnlyCollection<DWVariable>(new List<DWVariable>());
      this.DocumentUserFields = new ReadOnlyCollection<DWVariable>(new List<DWVariable>());
      this.CloseWorkflowCommand = new RelayCommand(CloseWorkflowCommandExecuted);
      IsChanged = false;
    }

    public WorkflowVM(WorkflowVersion version, WorkflowDefinition workflow)
      : base()
    {
      this.version = version;
      this.workflow = workflow;
      Header = workflow.Name;
      // The field list comes from the server for the workflow's file cabinet; the user list holds
      // the same items minus the system fields.
      List<DWVariable> list = BpWfServer.GetFileCabinetFields(this.workflow.FileCabinet.ID);
      this.DocumentFields = new ReadOnlyCollection<DWVariable>(list);
      this.DocumentUserFields = new ReadOnlyCollection<DWVariable>(list.FindAll(f => !f.IsFCSystemField));
      this.CloseWorkflowCommand = new RelayCommand(CloseWorkflowCommandExecuted);
      IsChanged = false;
      if (version.XmlData.TaskViewDefinition == null)
      {
        version.XmlData.TaskViewDefinition = Globals.DefaultTaskViewDefinition;
      }
      // View is still null here, so the setter only stores the value and the cue banner is not
      // touched.
      IsBannerVisible = Visibility.Collapsed;
    }

    public void OnInitialize()
    {
      // Fresh lists are wrapped in read-only views. A ReadOnlyCollection wraps the list without
      // copying it, so later AddRange and RemoveAll calls on the private lists show through the
      // public properties.
      _dynamicVariableCollection = new List<DWVariable>();
      this.DynamicVariableCollection = new ReadOnlyCollection<DWVariable>(_dynamicVariableCollection);

      _userVariables = new List<DWVariable>();
      this.UserVariables = new ReadOnlyCollection<DWVariable>(_userVariables);

      _activityTaskNamesWithID = new Dictionary<Guid, string>();

      // Goes through the IsReadOnly setter, which also locks the designer canvas, so View and its
      // WorkflowDesigner must already exist.
      IsReadOnly = Global.IsDesigner(Global.CurrentUserId, Model.WorkflowId) ? false : true;


      ModelService modelService = View.WorkflowDesigner.Context.Services.GetService<ModelService>();
      // The initial fill runs before the ModelChanged subscription and passes no properties
      // collection, so parsing the saved definition neither edits the model nor marks the tab
      // changed.
      InitModelCollectionsAndVariables(modelService);

      modelService.ModelChanged += _workflowDesigner_ModelChanged;
      View.lbDynamicVariables.ItemsSource = this.UserVariables;

      // Both names start equal; Save later moves CurrentName and EditProperties moves LastName.
      CurrentName = workflow.Name;
      LastName = workflow.Name;
      IsLoaded = true;
    }

    private ReadOnlyCollection<String> ChangeReadonlyCollection()
    {
      // Builds a new snapshot on each call, so a returned collection does not follow later changes
      // to the map.
      List<String> values = new List<string>();
      foreach (KeyValuePair<Guid, String> t in _activityTaskNamesWithID)
      {
        values.Add(t.Value);
      }
      return new ReadOnlyCollection<String>(values);
    }
    private void InitModelCollectionsAndVariables(ModelService ms)
    {
      Activity root = null;


      // Handles two formats. Text starting with an ActivityBuilder element is read through the
      // builder reader and its Implementation is taken; any other text is loaded as a
      // DynamicActivity.
      string text = View.GetDesignerText();
      using (var sr = new StringReader(text))
      {
        if (View.WorkflowDesigner.Text.StartsWith("<ActivityBuilder"))
        {
          using (XamlXmlReader reader1 = new XamlXmlReader(sr))
          using (XamlReader reader2 = ActivityXamlServices.CreateBuilderReader(reader1))
          {
            root = (XamlServices.Load(reader2) as ActivityBuilder).Implementation;
            // CacheMetadata builds the activity tree, so GetActivities can later walk the children
            // during the variable and task-name passes.
            WorkflowInspectionServices.CacheMetadata(root);
          }
        }
        else
        {
          try
          {
            // An InvalidWorkflowException is swallowed and leaves root null, so a definition that
            // fails validation still opens, just with no activity variables or task names.
            root = ActivityXamlServices.Load(sr) as DynamicActivity;
            WorkflowInspectionServices.CacheMetadata(root);
          }
          catch (InvalidWorkflowException) { }
        }
      }

      // Both refresh steps run even when root is null. Task names are collected last, from the
      // same root, when there is one.
      this.RefreshAllGlobalActivitiesVariables(root);
      // User variables are read from the live designer model's Properties, not from the parsed
      // root, so they match the DynamicActivityProperty list the designer edits.
      this.RefreshAllUserVariables((ms.Root.Properties["Properties"].ComputedValue as KeyedCollection<String, DynamicActivityProperty>));

      if (root != null)
        AddActivityTaskNames(root, _activityTaskNamesWithID);
    }
    /// <summary>
    /// Walks the whole activity tree depth first and records UniqueID and DisplayName for the six
    /// task activity types. Dictionary.Add throws ArgumentException when a UniqueID is met twice,
    /// so every id must occur once in the tree and the map must start empty.
    /// </summary>
    private void AddActivityTaskNames(Activity root, Dictionary<Guid, String> taskNameswithID)
    {
      if (root is GeneralTaskActivity)
      {
        taskNameswithID.Add((root as GeneralTaskActivity).UniqueID, (root as GeneralTaskActivity).DisplayName);
      }
      else if (root is UsersActivity)
      {
        taskNameswithID.Add((root as UsersActivity).UniqueID, (root as UsersActivity).DisplayName);
      }
      else if (root is ConditionTaskActivity)
      {
        taskNameswithID.Add((root as ConditionTaskActivity).UniqueID, (root as ConditionTaskActivity).DisplayName);
      }
      else if (root is ExtCodeActivity)
      {
        taskNameswithID.Add((root as ExtCodeActivity).UniqueID, (root as ExtCodeActivity).DisplayName);
      }
      else if (root is EmailActivity)
      {
        taskNameswithID.Add((root as EmailActivity).UniqueID, (root as EmailActivity).DisplayName);
      }
      else if (root is AssignDataActivity)
      {
        taskNameswithID.Add((root as AssignDataActivity).UniqueID, (root as AssignDataActivity).DisplayName);
      }

      // Recursion reaches every descendant, including activities nested inside task activities.
      IEnumerable<Activity> l = WorkflowInspectionServices.GetActivities(root);
      foreach (Activity a in l)
        AddActivityTaskNames(a, taskNameswithID);
    }
    #region WorkflowModel
    public String Name
    {
      get
      {
        return workflow.Name;
      }
    }

    /// <summary>
    /// Gets or Sets DocumentFields and DocumentUserFields, the fields that are addressable in our workflow. The document fields refers to the indexmarks for the file cabinet for that particular workflow. The Document User fields is filtering out the system fields.
    /// </summary>
    public ReadOnlyCollection<DWVariable> DocumentFields { get; private set; }

    public ReadOnlyCollection<DWVariable> DocumentUserFields { get; private set; }


    /// <summary>
    /// Computed on each read from the current name map.
    /// </summary>
    public ReadOnlyCollection<String> ActivityTaskNames
    {
      get { return ChangeReadonlyCollection(); }
    }

    public RelayCommand CloseWorkflowCommand
    {
      get { return this.closeWorkflowCommand; }

      set
      {
        closeWorkflowCommand = value;
        RaisePropertyChanged<RelayCommand>(() => this.CloseWorkflowCommand);
      }
    }

    /// <summary>
    /// Gets or sets the thumbnail stream representing an image of our workflow (hence the version).
    /// </summary>

    public MemoryStream ThumbnailStream
    {
      get { return Model.ThumbnailStream; }
      set { Model.ThumbnailStream = value; }
    }

    public bool IsChanged
    {
      get { return _isChanged; }
      // InvalidateRequerySuggested makes WPF re-query CanExecute on its commands, so command
      // buttons refresh their enabled state as soon as the flag flips.
      set { _isChanged = value; CommandManager.InvalidateRequerySuggested(); }
    }

    /// <summary>
    /// Readonly property that returns whether a certain workflow is published or not
    /// </summary>
    public bool IsPublished
    {
      // Published only when the current version number, as a string, equals the stored published
      // version. For example, CurrentWorkflowVersion 4 with PublishedVersion "4" gives true, and
      // an empty PublishedVersion gives false.
      get { return !String.IsNullOrEmpty(workflow.PublishedVersion) ? (workflow.CurrentWorkflowVersion.ToString() == workflow.PublishedVersion) : false; }
    }

    public DateTime PublishDateTime
    {
      get { return Model.PublishDate; }
      set { Model.PublishDate = value; }
    }

    public bool IsReadOnly
    {
      get { return Model.ReadOnly; }
      set
      {
        Model.ReadOnly = value;
        RaisePropertyChanged(() => IsReadOnly);

        // The DesignerView service is set too, so the canvas itself refuses edits; when the
        // service is missing, only the model flag changes. View must not be null here.
        DesignerView view = View.WorkflowDesigner.Context.Services.GetService<DesignerView>();
        if (view != null)
        {
          view.IsReadOnly = value;
        }
      }
    }

    public String UserRole
    {
      get { return Model.UserRole; }
    }

    public String[] ErrorsList
    {
      get
      {
        return Model.ErrorsList;
      }
      set
      {
        Model.ErrorsList = value;
      }
    }

    /// <summary>
    /// Set when the properties dialog changed only the name. Save uses it to pick between its two
    /// update paths, and any designer model edit clears it.
    /// </summary>
    public bool IsOnlyNameChanged
    {
      get
      {
        return Model.IsOnlyWfNameChanged;
      }
      set
      {
        Model.IsOnlyWfNameChanged = value;
      }
    }

    /// <summary>
    /// Set when the dialog left a different token; Save then pushes the token to running workflows
    /// if the version is published.
    /// </summary>
    public bool IsCredentialsChanged { get; set; }

    #endregion

    #region Tasks View

    /// <summary>
    /// Reads the live designer model and collects only the GeneralTaskActivity items that are
    /// direct children of the root DWFlowchart; tasks nested deeper are not returned. The model
    /// root must be an ActivityBuilder whose implementation is a DWFlowchart.
    /// </summary>
    private List<DWGeneralTask> GetGeneralTasksFromDefinition(String definition)
    {

      ModelService modelService = View.WorkflowDesigner.Context.Services.GetService<ModelService>();
      ActivityBuilder builder = (ActivityBuilder)modelService.Root.GetCurrentValue();
      Activity parent = builder.Implementation;

      Collection<Activity> activitiesCollection = (parent as DWFlowchart).Children;
      List<DWGeneralTask> tasksList = new List<DWGeneralTask>();

      foreach (Activity a in activitiesCollection.Where((a) => a is GeneralTaskActivity))
      {
        GeneralTaskActivity tasksActivity = a as GeneralTaskActivity;
        DWGeneralTask task = tasksActivity.DWGeneralTask;
        tasksList.Add(task);
      }
      return tasksList;
    }

    private void AddControllerColumnsToTaskView()
    {
      List<DWGeneralTask> tasks = GetGeneralTasksFromDefinition(Model.Definition);
      // Controller-only columns are dropped first and rebuilt below, so each one stays only while
      // its rule still holds. The ContainsColumnProperty checks then see only the remaining
      // non-controller columns, and a matching one of those prevents a duplicate.
      TaskViewDefinition.Columns.RemoveAll(c => c.IsForControllerOnly);
      if (!TaskViewDefinition.ContainsColumnProperty("WF_CURRENT_USER"))
      {
        TaskViewDefinition.Columns.Add(new TaskViewColumn()
        {
          Name = WfDesignerLanguages.DWBPW_SYS_CurrentUser,
          PropertyType = DataTypeEnum.STRING,
          PropertyName = "WF_CURRENT_USER",
          IsForControllerOnly = true
        });
      }

      if (!TaskViewDefinition.ContainsColumnProperty("WF_ACTIVITY"))
      {
        TaskViewDefinition.Columns.Add(new TaskViewColumn()
          {
            Name = WfDesignerLanguages.DWBPW_SYS_WorkflowActivity,
            PropertyType = DataTypeEnum.STRING,
            PropertyName = "WF_ACTIVITY",
            IsForControllerOnly = true
          });
      }

      // One date column is added when any task has a nonzero reminder time.
      if (!TaskViewDefinition.ContainsColumnProperty("WF_NOTIFICATION_DATE"))
      {
        if (tasks.Count > 0)
        {
          // Example: tasks with reminder times 0, 0 and 15 add the column at the third task and
          // then stop; if every time is 0 or there are no tasks, nothing is added.
          foreach (DWGeneralTask t in tasks)
          {
            if (t.ReminderSettings.Time != 0)
            {
              TaskViewDefinition.Columns.Add(new TaskViewColumn()
                {
                  Name = WfDesignerLanguages.DWBPW_SYS_ReminderDate,
                  PropertyType = DataTypeEnum.DATETIME,
                  PropertyName = "WF_NOTIFICATION_DATE",
                  IsForControllerOnly = true
                });
              break;
            }
          }
        }
      }

      // This follows the same rule as the reminder column: one WF_EXPIRATION_DATE column when any
      // task has a nonzero timeout time.
      if (!TaskViewDefinition.ContainsColumnProperty("WF_EXPIRATION_DATE"))
      {
        if (tasks.Count > 0)
        {
          // With tasks whose timeout times are 0 and 30, the due date column is added once, at the
          // second task.
          foreach (DWGeneralTask t in tasks)
          {
            if (t.TimeOutSettings.Time != 0)
            {
              TaskViewDefinition.Columns.Add(new TaskViewColumn()
                {
                  Name = WfDesignerLanguages.DWBPW_SYS_DueDate,
                  PropertyType = DataTypeEnum.DATETIME,
                  PropertyName = "WF_EXPIRATION_DATE",
                  IsForControllerOnly = true
                });
              break;
            }
          }
        }
      }
      if (!TaskViewDefinition.ContainsColumnProperty(WfDesignerLanguages.DWBPW_SYS_WorkflowInstanceId))
      {
        TaskViewDefinition.Columns.Add(new TaskViewColumn()
          {
            Name = WfDesignerLanguages.DWBPW_SYS_WorkflowInstanceId,
            PropertyType = DataTypeEnum.STRING,
            PropertyName = "WF_WORKFLOW_INSTANCE_ID",
            IsForControllerOnly = true
          });
      }
    }

    #endregion

    #region Workflows
    /// <summary>
    /// Refreshes the controller columns first, so the version sent to the server carries them.
    /// </summary>
    internal void Save()
    {
      AddControllerColumnsToTaskView();
      // A published version with edits beyond a rename is written with the current user as creator
      // and the instance count reset to 0. A rename only, or an unpublished version, keeps creator
      // and count, and also records the modifying user in the XML data.
      if (Model.Published && !IsOnlyNameChanged)
      {
        Model.AccessDate = DateTime.UtcNow;
        Model.AccessUserId = Global.CurrentUserId;
        Model.CreateUserId = Global.CurrentUserId;
        Model.ModifyUserId = Global.CurrentUserId;
        Model.WFInstancesCount = 0;
        BpWfServer.UpdateWorkflowVersion(Model);
      }
      else
      {
        Model.AccessDate = DateTime.UtcNow;
        Model.AccessUserId = Global.CurrentUserId;
        Model.ModifyUserId = Global.CurrentUserId;
        Model.XmlData.ModifyUser.Guid = Global.CurrentUserId;
        BpWfServer.UpdateWorkflowVersion(Model);
        // Credentials are pushed only for a published version whose token changed in the
        // properties dialog.
        if (Model.Published && IsCredentialsChanged)
        {
          ResumeUserCredentialsActivities(Model.Id, Model.SystemActivityToken);
        }
      }
      BpWfServer.UpdateWorkflowDefinition(workflow);
      // CurrentName now tracks the saved name, so a later discard on close restores this one.
      CurrentName = workflow.Name;

      SaveVersionMessage msg = new SaveVersionMessage
                                 {
                                   Version = Model,
                                   WorkflowName = this.Header
                                 };
      // Listeners receive the saved version together with the tab header that identifies it.
      Messenger.Default.Send(msg);
      // Cleared last, so an exception from a server call above leaves the tab marked changed.
      IsChanged = false;
    }

    /// <summary>
    /// Finds the platform workflows whose Id string equals the version id and posts the login token
    /// to each one. A missing client skips the call, and an ArgumentException from the service is
    /// ignored so that case does not stop the save.
    /// </summary>
    private void ResumeUserCredentialsActivities(Guid wfVersionId, String loginToken)
    {
      var srv = App.PlatformTaskListClient;
      if (srv != null)
      {
        try
        {
          var allWfsWithCredentialActivities = srv.GetWorkflowsFromDesignerWorkflowsRelation();
          var workflows = allWfsWithCredentialActivities.Workflow.Where(w => w.Id == wfVersionId.ToString()).ToList();
          foreach (var workflow in workflows)
          {
            workflow.PostToResumeCredentialsRelationForString(new Platform.Bpw.Schemas.StringParameter() { Parameter = loginToken });
          }
        }
        catch (ArgumentException) { } //for example 'web service not enabled'
      }
    }

    internal void Publish()
    {
      // Runs only when nothing is published yet or a different version is. Publishing the version
      // that is already published does nothing and sends no message.
      if (Workflow.PublishedVersionId == System.Guid.Empty || Workflow.PublishedVersionId != Model.Id)
      {
        BpWfServer.PublishWorkflow(Model);
        // The local definition is updated to match, so IsPublished and later Publish calls see the
        // new state without a reload.
        Workflow.PublishedVersion = Model.PublishedVersion.ToString();
        Workflow.PublishedVersionId = Model.Id;

        PublishingMessage message = new PublishingMessage { Workflow = Workflow, Version = Model, IsPublishing = true };
        Messenger.Default.Send(message);
        IsChanged = false;
      }
    }

    internal void Unpublish()
    {
      // Unlike Publish, the local published fields and IsChanged are left unchanged; only the
      // server call and the message report the change.
      BpWfServer.UnpublishWorkflow(workflow);
      PublishingMessage message = new PublishingMessage { Workflow = Workflow, Version = Model, IsPublishing = false };
      Messenger.Default.Send(message);
    }

    public void EditProperties()
    {
      Global.DeepClone(Model);
      ModelService ms = View.WorkflowDesigner.Context.Services.GetService<ModelService>();
      // Reading the current collections of Extended Variables and Credentials
      ModelItemCollection properties = ms.Root.Properties["Properties"].Collection;

      // Create WorkflowDialog for Modifying, pre-filled with current values
      WorkflowDialog wd = new WorkflowDialog(workflow, version);

      // The password box is editable only when no token is stored. The stored token travels in the
      // box's Tag, and that Tag is read back after OK.
      if (String.IsNullOrEmpty(Model.SystemActivityToken))
      {
        wd.txtPassword.IsEnabled = true;
      }
      else
      {
        wd.txtPassword.IsEnabled = false;
      }
      try
      {
        // If the token cannot be resolved to a user name, the password box is reopened so new
        // credentials can be entered, and the user is told.
        wd.txtUserName.Text = Global.GetUserNameByToken(Model.SystemActivityToken);
        wd.txtPassword.Tag = Model.SystemActivityToken;
      }
      catch
      {
        wd.txtPassword.IsEnabled = true;
        MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_WrongUserCredentialsForAutomaticActivities);
      }

      wd.cmbFileCabinet.IsEnabled = false; // Not modifyable from outside

      wd.Owner = Application.Current.MainWindow; // So dialog stays above designer
      // Cleared before the dialog so the outcome below decides it afresh.
      IsOnlyNameChanged = false;

      wd.IsNewWorkflow = false;
      wd.ShowInTaskbar = false;
      if (wd.ShowDialog() == true)
      {
        // A trigger condition change copies description and publish settings from the dialog's
        // version and marks the tab changed. Otherwise, when no other edit is pending, the change
        // counts as a rename only, and Save then takes its lighter path for a published version.
        if (wd.IsTrigCondsChanged)
        {
          IsChanged = true;
          Model.Description = wd.Version.Description;
          Model.PublishSettings = wd.Version.PublishSettings;
        }
        else if(!IsChanged)
        {
          IsOnlyNameChanged = true;
          IsChanged = true;
        }

        this.View.Title = wd.Workflow.Name;
        this.Header = wd.Workflow.Name;
        this.LastName = wd.Workflow.Name;
        // The tokens are compared before the stored one is overwritten; an unchanged Tag leaves
        // IsCredentialsChanged as it was.
        if (Model.SystemActivityToken != wd.txtPassword.Tag.ToString())
        {
          this.IsCredentialsChanged = true;
        }
        Model.SystemActivityToken = wd.txtPassword.Tag.ToString();
      }
      else
      {
        // On cancel, the name held before the dialog is put back on the workflow.
        this.workflow.Name = this.LastName;
      }
    }
    #endregion

    #region Commands
    /// <summary>
    /// Non-designers see a warning, but closing carries on anyway. With unsaved edits the user
    /// picks Yes to save, No to discard, or Cancel. Cancel moves focus back to the canvas and keeps
    /// the tab open.
    /// </summary>
    public void CloseWorkflowCommandExecuted()
    {
      if (!(Global.IsDesigner(Global.CurrentUserId, Model.WorkflowId)))
      {
        MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_CannotSaveInReadOnly);
      }
      if (this.IsChanged)
      {
        MessageBoxResult messageBoxResult = MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_ConfirmSaveChanges, WfDesignerLanguages.DWBPW_Confirmation, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);
        if (messageBoxResult == MessageBoxResult.Yes)
        {
          // The save runs as a routed command on the view; the close message below is still sent
          // afterwards.
          ApplicationCommands.Save.Execute(null, this.View);
        }
        else if (messageBoxResult == MessageBoxResult.Cancel)
        {
          (((System.Windows.Controls.Panel)this.View.WorkflowDesigner.View).Children[0] as DesignerView).RootDesigner.Focus();
          return;
        }
        else
        {
          // Discarding puts back the name from the last save.
          workflow.Name = CurrentName;
          // When the designer text starts with an ActivityBuilder element, discarding also deletes
          // the workflow through the design service and announces it with DeleteWorkflowMessage,
          // before the close message.
          if (View.WorkflowDesigner.Text.StartsWith("<ActivityBuilder"))
          {
            Global.CurrentSession.BpwDesignServiceClient.DeleteWorkflow(Global.CurrentSession.ClientServiceSession, Workflow.Id);
            DeleteWorkflowMessage message = new DeleteWorkflowMessage
            {
              Workflow = Workflow
            };
            Messenger.Default.Send(message);
          }
        }
        // Reset for every outcome except Cancel, which returned above.
        IsOnlyNameChanged = false;
      }
      // Reached after Yes, after No, or when there were no unsaved changes; the header tells
      // listeners which tab to close.
      CloseWorkflowMessage msg = new CloseWorkflowMessage
      {
        WorkflowName = this.Header
      };
      Messenger.Default.Send(msg);
    }
    #endregion

    #region Variables

    public ReadOnlyCollection<DWVariable> DynamicVariableCollection { get; private set; }

    public ReadOnlyCollection<DWVariable> UserVariables { get; private set; }

    /// <summary>
    /// Activity variables keyed by the owning activity's UniqueID, so they can be removed as a
    /// group when that activity is deleted or edited.
    /// </summary>
    private Dictionary<Guid, DWVariable[]> _activitiesDynamicVariableCollection = new Dictionary<Guid, DWVariable[]>();
    /// <summary>
    /// The kind decides where variables go. User adds them to the user list. Activity registers
    /// them once per activity id and returns early on a repeat. Every kind except TempUser joins
    /// the sorted dynamic list. When root_properties is given, each named variable also becomes a
    /// root property inside one editing scope; without it only the in-memory lists change, which is
    /// how the load walk uses it.
    /// </summary>
    public void AddVariables(Guid activityId, DWVariable[] variables, VariableKind kind, ModelItemCollection root_properties = null)
    {
      // Null or empty arrays do nothing, so an activity with no globals is not registered and
      // removing it later is a no-op.
      if (variables != null && variables.Length > 0)
      {
        switch (kind)
        {
          case VariableKind.User:
            this._userVariables.AddRange(variables);
            break;

          case VariableKind.Activity:
            if (!_activitiesDynamicVariableCollection.ContainsKey(activityId))
            {
              List<DWVariable> newGlobals = new List<DWVariable>(variables);
              _activitiesDynamicVariableCollection[activityId] = newGlobals.ToArray();
            }
            else return;
            break;
        }

        if (null != root_properties)
        {
          // One editing scope groups all additions, so the designer records them as a single
          // undoable change.
          ModelEditingScope editingScope = root_properties.BeginEdit();
          Type toAdd = typeof(InOutArgument<>);
          foreach (DWVariable variable in variables)
          {
            if (variable.Name != null)
            {
              // Example: a variable with ValueType String becomes a property typed
              // InOutArgument<String>, and RefreshAllUserVariables reads String back from that
              // generic argument.
              DynamicActivityProperty prop = new DynamicActivityProperty()
              {
                Name = variable.Name,
                Type = toAdd.MakeGenericType(variable.ValueType)
              };
              prop.Attributes.Add(new VariableKindAttribute() { Kind = kind, RalviVikType = variable.RalviVikType, AdditionalParameter = variable.AdditionalParameter, DisplayName = variable.DisplayName });
              root_properties.Add(prop);
            }
          }


          editingScope.Complete();
        }
        if (kind != VariableKind.TempUser)
        {
          this._dynamicVariableCollection.AddRange(variables);
          _dynamicVariableCollection.Sort();
        }
      }
    }

    /// <summary>
    /// Variables that fail validation are dropped without notice. Accepted ones are added under
    /// Guid.Empty and written straight onto the root Properties collection of the designer model.
    /// </summary>
    public void AddVariable(DWVariable variable, VariableKind kind)
    {
      if (!ValidateOneVariable(variable))
      {
        return;
      }
      ModelService ms = View.WorkflowDesigner.Context.Services.GetService<ModelService>();
      ModelItemCollection globalProperties = ms.Root.Properties["Properties"].Collection;
      AddVariables(Guid.Empty, new DWVariable[] { variable }, kind, globalProperties);
    }

    /// <summary>
    /// Only ids registered through AddVariables are removed, and an unknown id does nothing. The
    /// entry is dropped before its variables are removed by name.
    /// </summary>
    public void RemoveVariables(Guid activityId, ModelItemCollection root_properties)
    {
      if (_activitiesDynamicVariableCollection.ContainsKey(activityId))
      {
        DWVariable[] variables = _activitiesDynamicVariableCollection[activityId];
        _activitiesDynamicVariableCollection.Remove(activityId);
        this.RemoveVariables(variables, root_properties);
      }
    }

    public void RemoveVariable(DWVariable variable)
    {
      ModelService ms = View.WorkflowDesigner.Context.Services.GetService<ModelService>();
      ModelItemCollection globalProperties = ms.Root.Properties["Properties"].Collection;
      RemoveVariables(new DWVariable[] { variable }, globalProperties);
    }

    /// <summary>
    /// Names are the key. Each variable is removed from both lists by name, so any user variable
    /// with the same name goes too, and the first root property with that name is removed. A null
    /// name skips the property search. All removals share one editing scope.
    /// </summary>
    private void RemoveVariables(DWVariable[] variables, ModelItemCollection root_properties)
    {
      ModelEditingScope editingScope = root_properties.BeginEdit();
      KeyedCollection<String, DynamicActivityProperty> collection = root_properties.GetCurrentValue() as System.Collections.ObjectModel.KeyedCollection<String, DynamicActivityProperty>;

      foreach (DWVariable variable in variables)
      {
        _userVariables.RemoveAll(v => variable.Name == v.Name);
        _dynamicVariableCollection.RemoveAll(v => variable.Name == v.Name);
        if (variable.Name != null)
        {
          for (int i = 0; i < collection.Count; i++)
          {
            DynamicActivityProperty property = collection[i];
            if (property.Name == variable.Name)
            {
              root_properties.Remove(property);
              // Stops at the first match because Remove changes the collection being indexed.
              break;
            }
          }
        }
      }
      editingScope.Complete();
    }

    #endregion

    /// <summary>
    /// Handles only models whose root is an ActivityBuilder. Any added, removed or changed item
    /// marks the tab changed, and any event clears the rename-only flag. FlowStep nodes are
    /// unwrapped to their Action, since the wrapped activity is the one that owns the variables and
    /// the name.
    /// </summary>
    private void _workflowDesigner_ModelChanged(object sender, ModelChangedEventArgs e)
    {
      IsOnlyNameChanged = false;
      ModelService modelService = sender as ModelService;
      if (modelService.Root.ItemType == typeof(ActivityBuilder))
      {
        ModelItemCollection globalProperties = modelService.Root.Properties["Properties"].Collection;
        if (e.ItemsAdded != null)
        {
          this.IsChanged = true;
          foreach (ModelItem newItem in e.ItemsAdded)
          {
            Object activity = newItem.GetCurrentValue();
            activity = activity is FlowStep ? (activity as FlowStep).Action : activity;
            if (activity is ICreateVariableActivity)
            {
              // AddVariables ignores an id that is already registered, so an item reported twice
              // adds its variables once.
              this.AddVariables((activity as BaseFlowNode).UniqueID, (activity as ICreateVariableActivity).GlobalVariables, VariableKind.Activity, globalProperties);
            }

            if (activity is GeneralTaskActivity)
            {
              String displayName = (activity as GeneralTaskActivity).DisplayName;
              if (!_activityTaskNamesWithID.ContainsKey((activity as GeneralTaskActivity).UniqueID))
              {
                // Names are added only for new ids here, unlike the Add calls in the load walk, so
                // a repeated event cannot throw.
                _activityTaskNamesWithID.Add((activity as GeneralTaskActivity).UniqueID, displayName);
              }
            }
            if (activity is AssignDataActivity)
            {
              String displayName = (activity as AssignDataActivity).DisplayName;
              if (!_activityTaskNamesWithID.ContainsKey((activity as AssignDataActivity).UniqueID))
              {
                _activityTaskNamesWithID.Add((activity as AssignDataActivity).UniqueID, displayName);
              }
            }
            if (activity is ExtCodeActivity)
            {
              String displayName = (activity as ExtCodeActivity).DisplayName;
              if (!_activityTaskNamesWithID.ContainsKey((activity as ExtCodeActivity).UniqueID))
              {
                _activityTaskNamesWithID.Add((activity as ExtCodeActivity).UniqueID, displayName);
              }
            }
            if (activity is UsersActivity)
            {
              String displayName = (activity as UsersActivity).DisplayName;
              if (!_activityTaskNamesWithID.ContainsKey((activity as UsersActivity).UniqueID))
              {
                _activityTaskNamesWithID.Add((activity as UsersActivity).UniqueID, displayName);
              }
            }
            if (activity is ConditionTaskActivity)
            {
              String displayName = (activity as ConditionTaskActivity).DisplayName;
              if (!_activityTaskNamesWithID.ContainsKey((activity as ConditionTaskActivity).UniqueID))
              {
                _activityTaskNamesWithID.Add((activity as ConditionTaskActivity).UniqueID, displayName);
              }
            }
            if (activity is EmailActivity)
            {
              String displayName = (activity as EmailActivity).DisplayName;
              if (!_activityTaskNamesWithID.ContainsKey((activity as EmailActivity).UniqueID))
              {
                _activityTaskNamesWithID.Add((activity as EmailActivity).UniqueID, displayName);
              }
            }
          }
        }
        if (e.ItemsRemoved != null)
        {
          this.IsChanged = true;
          foreach (ModelItem removedItem in e.ItemsRemoved)
          {
            Object activity = removedItem.GetCurrentValue();
            activity = activity is FlowStep ? (activity as FlowStep).Action : activity;
            if (activity is ICreateVariableActivity)
            {
              // Removes the activity's registered variables from both lists and from the root
              // properties.
              this.RemoveVariables((activity as BaseFlowNode).UniqueID, globalProperties);
            }
            if (activity is GeneralTaskActivity)
            {
              if (_activityTaskNamesWithID.ContainsKey((activity as GeneralTaskActivity).UniqueID))
              {
                _activityTaskNamesWithID.Remove((activity as GeneralTaskActivity).UniqueID);
              }
            }
            if (activity is ExtCodeActivity)
            {
              if (_activityTaskNamesWithID.ContainsKey((activity as ExtCodeActivity).UniqueID))
              {
                _activityTaskNamesWithID.Remove((activity as ExtCodeActivity).UniqueID);
              }
            }
            if (activity is AssignDataActivity)
            {
              if (_activityTaskNamesWithID.ContainsKey((activity as AssignDataActivity).UniqueID))
              {
                _activityTaskNamesWithID.Remove((activity as AssignDataActivity).UniqueID);
              }
            }
            if (activity is UsersActivity)
            {
              if (_activityTaskNamesWithID.ContainsKey((activity as UsersActivity).UniqueID))
              {
                _activityTaskNamesWithID.Remove((activity as UsersActivity).UniqueID);
              }
            }
            if (activity is ConditionTaskActivity)
            {
              if (_activityTaskNamesWithID.ContainsKey((activity as ConditionTaskActivity).UniqueID))
              {
                _activityTaskNamesWithID.Remove((activity as ConditionTaskActivity).UniqueID);
              }
            }
            if (activity is EmailActivity)
            {
              if (_activityTaskNamesWithID.ContainsKey((activity as EmailActivity).UniqueID))
              {
                _activityTaskNamesWithID.Remove((activity as EmailActivity).UniqueID);
              }
            }
          }
        }
        if (e.PropertiesChanged != null)
        {
          this.IsChanged = true;
          foreach (ModelProperty changedProperty in e.PropertiesChanged)
          {
            Object propertyComputedValue = changedProperty.ComputedValue;
            // When a changed property holds an ArrayList that ValidateVariables accepts, the
            // handler returns at once, and the remaining changed properties and the banner check
            // are skipped for this event.
            if (propertyComputedValue is System.Collections.ArrayList && ValidateVariables(propertyComputedValue))
            {
              return;
            }

            // A property edit on a variable-creating activity removes its old variables and adds
            // the current ones, so renamed or retyped globals replace the earlier set. Display
            // names are refreshed only for ids already in the map.
            if (changedProperty.PropertyType != typeof(Activity))
            {
              Object activity = changedProperty.Parent.GetCurrentValue();
              activity = activity is FlowStep ? (activity as FlowStep).Action : activity;
              if (activity is ICreateVariableActivity)
              {
                this.RemoveVariables((activity as BaseFlowNode).UniqueID, globalProperties);
                this.AddVariables((activity as BaseFlowNode).UniqueID, (activity as ICreateVariableActivity).GlobalVariables, VariableKind.Activity, globalProperties);
              }
              if (activity is GeneralTaskActivity)
              {
                Guid id = (activity as GeneralTaskActivity).UniqueID;
                if (_activityTaskNamesWithID.ContainsKey(id))
                {
                  _activityTaskNamesWithID[id] = (activity as GeneralTaskActivity).DisplayName;
                }
              }
              if (activity is UsersActivity)
              {
                Guid id = (activity as UsersActivity).UniqueID;
                if (_activityTaskNamesWithID.ContainsKey(id))
                {
                  _activityTaskNamesWithID[id] = (activity as UsersActivity).DisplayName;
                }
              }
              if (activity is AssignDataActivity)
              {
                Guid id = (activity as AssignDataActivity).UniqueID;
                if (_activityTaskNamesWithID.ContainsKey(id))
                {
                  _activityTaskNamesWithID[id] = (activity as AssignDataActivity).DisplayName;
                }
              }
              if (activity is ExtCodeActivity)
              {
                Guid id = (activity as ExtCodeActivity).UniqueID;
                if (_activityTaskNamesWithID.ContainsKey(id))
                {
                  _activityTaskNamesWithID[id] = (activity as ExtCodeActivity).DisplayName;
                }
              }
              if (activity is ConditionTaskActivity)
              {
                Guid id = (activity as ConditionTaskActivity).UniqueID;
                if (_activityTaskNamesWithID.ContainsKey(id))
                {
                  _activityTaskNamesWithID[id] = (activity as ConditionTaskActivity).DisplayName;
                }
              }
              if (activity is EmailActivity)
              {
                Guid id = (activity as EmailActivity).UniqueID;
                if (_activityTaskNamesWithID.ContainsKey(id))
                {
                  _activityTaskNamesWithID[id] = (activity as EmailActivity).DisplayName;
                }
              }
            }
            else if (changedProperty.PropertyType == typeof(Activity))
            {
              //Variable foreach activity moves
              Object activity = changedProperty.ComputedValue;
              // An Activity-typed property, such as a step's action, is handled through its new
              // value; a null value is skipped.
              if (activity != null)
                if (activity is ICreateVariableActivity)
                {
                  this.RemoveVariables((activity as BaseFlowNode).UniqueID, globalProperties);
                  this.AddVariables((activity as BaseFlowNode).UniqueID, (activity as ICreateVariableActivity).GlobalVariables, VariableKind.Activity, globalProperties);
                }
            }
          }
        }
        // Runs after every change that gets this far, so the cue banner follows the activity
        // count.
        checkBanner(modelService.Root);
      }
    }

    /// <summary>
    /// Applies the banner rule to a DWFlowchart root: three or more activities from GetActivities
    /// hide the banner and fewer show it; any other root leaves it alone. For example, 2 items show
    /// the banner and 3 hide it, and each Hidden set refreshes the view again.
    /// </summary>
    private void checkBanner(ModelItem ab)
    {
      if (ab.Root.ItemType == typeof(ActivityBuilder))
      {
        object value = ab.Root.GetCurrentValue();
        Activity theActivityToCheck = (value as ActivityBuilder).Implementation;

        var act = new List<object>(WorkflowInspectionServices.GetActivities(theActivityToCheck));
        if (theActivityToCheck is DWFlowchart && act.Count() >= 3)
        {
          IsBannerVisible = Visibility.Hidden;
        }
        else
        {
          if (theActivityToCheck is DWFlowchart && act.Count() < 3)
          {
            IsBannerVisible = Visibility.Visible;
          }
        }
      }
    }

    /// <summary>
    /// Starts at the parent of the property's owner and climbs until it finds an item whose exact
    /// type is GeneralTaskActivity or ParallelTaskActivity. Subclasses do not match, and null is
    /// returned when the climb passes the root without a match.
    /// </summary>
    private ModelItem GetParentActivity(ModelProperty mp)
    {
      ModelItem mi = mp.Parent;
      do
      {
        mi = mi.Parent;
      } while (mi != null && (mi.GetCurrentValue().GetType() != typeof(GeneralTaskActivity) && mi.GetCurrentValue().GetType() != typeof(ParallelTaskActivity)));

      return mi;
    }

    #region Middleware

    #region User Journey Variables Input Validation 
    /// <summary>
    /// Returns false for a DWUser whose name or e-mail equals the empty string, or for a DWRole
    /// that has an ID but no name; every other object, including unchecked types, passes.
    /// </summary>
    public bool ValidateOneVariable(Object varToValidate)
    {

      if (varToValidate is DWUser)
      {
        DWUser temporaryUser = varToValidate as DWUser;
        if ((temporaryUser.Name == String.Empty) || (temporaryUser.EMail == String.Empty))
        {
          return false;
        }
      }
      if (varToValidate is DWRole)
      {
        DWRole temporaryRole = varToValidate as DWRole;
        if (temporaryRole.ID != null)
        {
          if (temporaryRole.Name == null)
          {
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Only the first element's type picks the checks, and an empty list returns false. A list
    /// starting with DWUser returns true. A list starting with DWRole or SubstitutionRule returns
    /// false when the first item fails its name or ID check and true otherwise. Any other first
    /// element gives false.
    /// </summary>
    public bool ValidateVariables(Object varToValidate)
    {
      bool response = false;

      if ((varToValidate as ArrayList).Count > 0)
      {
        if ((varToValidate as ArrayList)[0] is DWUser)
        {
          for (int i = 0; i < (varToValidate as ArrayList).Count; i++)
          {
            response = true;
          }

        }

        if ((varToValidate as ArrayList)[0] is DWRole)
        {
          for (int i = 0; i < (varToValidate as ArrayList).Count; i++)
          {
            DWRole temporaryRole = (varToValidate as ArrayList)[0] as DWRole;
            if (temporaryRole.ID != null)
            {
              if (temporaryRole.Name == null)
              {
                return false;
              }
            }
            response = true;
          }
        }

        if ((varToValidate as ArrayList)[0] is SubstitutionRule)
        {
          for (int i = 0; i < (varToValidate as ArrayList).Count; i++)
          {
            SubstitutionRule temporarySub = (varToValidate as ArrayList)[0] as SubstitutionRule;
            if (temporarySub.ID == null || temporarySub.Name == null)
            {
              return false;
            }
            response = true;
          }
        }
      }
      return response;
    }
    #endregion
    /// <summary>
    /// Recursively walks flowchart nodes, decision branches, switch default and cases, step actions
    /// and, for any other activity, the children from GetActivities. Variable-creating activities
    /// are registered without root properties, so only the in-memory lists fill. A null branch
    /// matches none of the checks and ends the walk there. Only FlowSwitch&lt;string&gt; switches
    /// are entered.
    /// </summary>
    private void RefreshAllGlobalActivitiesVariables(Object root)
    {
      if (root is ICreateVariableActivity)
      {
        // A node reached through several branches is registered once, since AddVariables skips
        // activity ids it already knows.
        this.AddVariables((root as BaseFlowNode).UniqueID, (root as ICreateVariableActivity).GlobalVariables, VariableKind.Activity);
      }

      IEnumerable<Object> activities = null;
      if (root is Flowchart)
      {
        activities = new List<object>((root as Flowchart).Nodes);
      }
      else if (root is FlowDecision)
      {
        FlowDecision fd = (root as FlowDecision);
        activities = new List<object>() { fd.True, fd.False };
      }
      else if (root is FlowSwitch<string>)
      {
        FlowSwitch<string> fs = (root as FlowSwitch<string>);
        activities = new List<object>() { fs.Default };
        (activities as List<Object>).AddRange(fs.Cases.Values);
      }
      else if (root is FlowStep)
      {
        activities = new List<object>() { (root as FlowStep).Action };
      }

      else if (root is Activity)
      {
        activities = new List<object>(WorkflowInspectionServices.GetActivities(root as Activity));
        // The same banner rule as checkBanner, applied to any DWFlowchart that reaches this branch
        // of the walk.
        if (root is DWFlowchart && activities.Count() >= 3)
        {
          IsBannerVisible = Visibility.Hidden;
        }
        else if (root is DWFlowchart && activities.Count() < 3)
        {
          IsBannerVisible = Visibility.Visible;
        }
      }

      if (activities != null)
      {
        foreach (Object activity in activities)
        {
          this.RefreshAllGlobalActivitiesVariables(activity);
        }
      }
    }

    /// <summary>
    /// Rebuilds user variables from root properties whose VariableKindAttribute kind is User,
    /// reversing what AddVariables writes. The results go through AddVariables with no properties
    /// collection, so the model is not edited again and each variable lands in both the user and
    /// the dynamic list.
    /// </summary>
    private void RefreshAllUserVariables(KeyedCollection<String, DynamicActivityProperty> properties)
    {
      Type inout = typeof(InOutArgument);
      Type @in = typeof(InArgument);
      Type @out = typeof(OutArgument);
      List<DWVariable> users = new List<DWVariable>();
      foreach (DynamicActivityProperty property in properties)
      {
        foreach (Attribute attribute in property.Attributes)
          if (attribute is VariableKindAttribute && (attribute as VariableKindAttribute).Kind == VariableKind.User)
          {
            // For an InOutArgument<T> property the value type is T; a plain InArgument or
            // OutArgument type leaves it null; any other type is used as it is.
            Type valueType = null;
            if (property.Type.IsGenericType && property.Type.BaseType == inout)
            {
              valueType = property.Type.GetGenericArguments()[0];
            }
            else if (property.Type != @in && property.Type != @out)
            {
              valueType = property.Type;
            }
            // The attribute does not carry a DB name, so that name is rebuilt as empty.
            users.Add(new DWVariable()
                        {
                          DisplayName = (attribute as VariableKindAttribute).DisplayName,
                          ValueType = valueType,
                          Name = property.Name,
                          RalviVikType = (attribute as VariableKindAttribute).RalviVikType,
                          RalviVikDBName = String.Empty,
                          AdditionalParameter = (attribute as VariableKindAttribute).AdditionalParameter
                        });
          }
      }
      this.AddVariables(Guid.Empty, users.ToArray(), VariableKind.User);
    }
  }
    #endregion
}
