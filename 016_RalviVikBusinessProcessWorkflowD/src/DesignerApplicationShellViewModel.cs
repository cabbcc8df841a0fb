using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Messages;
using RalviVik.BusinessProcessWorkflow.Designer.Properties;
using RalviVik.Help;
using RalviVik.WorkflowManager.Help;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// ViewModel for DesignerApplicationView Shell
    /// </summary>
    public class DesignerApplicationShellViewModel : ViewModelBase
    {
        #region properties

        private ObservableCollection<TabItemViewModelBase> itemsCollection;

        /// <summary>
        /// Gets or sets the items collection.
        /// </summary>
        /// <value>
        /// The items collection.
        /// </value>
        public ObservableCollection<TabItemViewModelBase> ItemsCollection
        {
            get { return itemsCollection; }
            set
            {
                itemsCollection = value;
                RaisePropertyChanged(() => ItemsCollection);
            }
        }

        private RelayCommand userVoiceCommand;

        public RelayCommand UserVoiceCommand
        {
            get { return userVoiceCommand; }
            set
            {
                userVoiceCommand = value;
                RaisePropertyChanged(() => UserVoiceCommand);
            }
        }

        private RelayCommand helpShellCommand;

        /// <summary>
        /// Gets or sets the help command, which opens the designer help site
        /// </summary>
        /// <value>
        /// The help command.
        /// </value>
        public RelayCommand HelpCommand
        {
            get { return helpShellCommand; }
            set
            {
                helpShellCommand = value;
                RaisePropertyChanged(() => HelpCommand);
            }
        }

        private RelayCommand<object> closeCommand;

        /// <summary>
        /// Gets or sets the close command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public RelayCommand<object> CloseCommand
        {
            get { return closeCommand; }
            set
            {
                closeCommand = value;
                RaisePropertyChanged(() => CloseCommand);
            }
        }

        private RelayCommand<SelectionChangedEventArgs> selectedTabChangedCommand;

        /// <summary>
        /// Gets or sets the selected tab changed command.
        /// </summary>
        /// <value>
        /// The selected tab changed command.
        /// </value>
        public RelayCommand<SelectionChangedEventArgs> SelectedTabChangedCommand
        {
            get { return selectedTabChangedCommand; }
            set
            {
                selectedTabChangedCommand = value;
                RaisePropertyChanged(() => SelectedTabChangedCommand);
            }
        }

        private Dictionary<string, TabItemViewModelBase> cachedViewModels;

        /// <summary>
        /// Gets or sets the cached view models.
        /// </summary>
        /// <value>
        /// The cached view models.
        /// </value>
        public Dictionary<string, TabItemViewModelBase> CachedViewModels
        {
            get
            {
                if (this.cachedViewModels == null)
                {
                    this.cachedViewModels = new Dictionary<string, TabItemViewModelBase>();
                }
                return this.cachedViewModels;
            }
            set { cachedViewModels = value; }
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance is closable.
        /// </summary>
        /// <value><c>true</c> if this instance is closable; otherwise, <c>false</c>.</value>
        public bool IsClosable
        {
            get { return true; }
        }

        /// <summary>
        /// Index of the tab that was selected before the last selection change; it is used to
        /// restore the selection after a tab is removed.
        /// </summary>
        private int lastOpenIndex;

        private int selectedIndex;

        /// <summary>
        /// Gets or sets the selected index.
        /// </summary>
        /// <value>
        /// The selected index.
        /// </value>
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                if (this.selectedIndex != value)
                {
                    this.selectedIndex = value;
                    RaisePropertyChanged(() => SelectedIndex);
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignerApplicationShellViewModel"/> class.
        /// </summary>
        public DesignerApplicationShellViewModel()
        {
            UserVoiceCommand = new RelayCommand(UserVoiceCommandExecuted);
            HelpCommand = new RelayCommand(HelpCommandExecuted);
            CloseCommand = new RelayCommand<object>(CloseCommandExecuted);
            SelectedTabChangedCommand = new RelayCommand<SelectionChangedEventArgs>(OnSelectedTabChanged);

            // the overview view model will be created during startup
            OverviewViewModel overview = new OverviewViewModel(this);

            // The handler is attached before the overview is added, so adding it selects index 0.
            ItemsCollection = new ObservableCollection<TabItemViewModelBase>();
            ItemsCollection.CollectionChanged += OnItemsCollectionChanged;

            ItemsCollection.Add(overview);

            // Closing a tab is requested through the messenger, so callers need no reference to
            // this view model.
            Messenger.Default.Register<CloseWorkflowMessage>(this, RemoveWorkflow);
        }

        /// <summary>
        /// The user voice command executed.
        /// </summary>
        private void UserVoiceCommandExecuted()
        {
            string userVoiceUrl;
            // Any culture whose name starts with "de" (for example de-AT) gets the German site;
            // all other cultures get the English one.
            if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", true, Thread.CurrentThread.CurrentCulture))
            {
                userVoiceUrl = @"https://feedback.example/de/config/";
            }
            else
            {
                userVoiceUrl = @"https://feedback.example/en/config/";
            }
            // Opens the address with the system default handler, normally the browser.
            Process.Start(userVoiceUrl);
        }

        /// <summary>
        /// Raises the <see cref="E:TabControl.SelectedTabChangedCommand" /> event.
        /// </summary>
        /// <param name="args">
        /// The <see cref="SelectionChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnSelectedTabChanged(SelectionChangedEventArgs args)
        {
            TabControl control = args.OriginalSource as TabControl;
            // Selection events bubble up from nested selectors inside tabs, so only the shell tab
            // control is handled.
            if (control != null && control.Name == "ApplicationTab")
            {
                TabItemViewModelBase removed = null;
                if (args.RemovedItems.Count > 0)
                {
                    removed = args.RemovedItems[0] as TabItemViewModelBase;
                }
                TabItemViewModelBase added = null;
                if (args.AddedItems.Count > 0)
                {
                    added = args.AddedItems[0] as TabItemViewModelBase;
                }

                if (removed != null)
                {
                    // This is the position before removal; after a removal shifts the following
                    // tabs, it can point one tab further or past the end.
                    this.lastOpenIndex = this.ItemsCollection.IndexOf(removed);
                }
            
                //check if overview is selected
                if (added != null && added is OverviewViewModel)
                {
                    ((OverviewViewModel) added).UpdateCurrentWorkflow();
                    ((OverviewViewModel) added).SortVersionsCollection();
                }
            }
        }

        /// <summary>
        /// Deals with the behaviour of the application tab control on change of any item of the items collection.
        /// </summary>
        /// <param name="sender">Tab control.</param>
        /// <param name="e">Arguments of notify collection changed event.</param>
        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first added or removed item is handled; multi-item changes and Reset leave
            // the selection unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    TabItemViewModelBase addedItem = e.NewItems[0] as TabItemViewModelBase;
                    // A newly opened tab always becomes the selected one.
                    this.SelectedIndex = this.ItemsCollection.IndexOf(addedItem);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    TabItemViewModelBase deletedItem = e.OldItems[0] as TabItemViewModelBase;
                    // Restores the tab that was selected before the closed one.
                    this.SelectedIndex = this.lastOpenIndex;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The execution of the close command.
        /// </summary>
        /// <param name="param">
        /// The cancel event args of this close event.
        /// </param>
        private void CloseCommandExecuted(object param)
        {
            // Null when the command is not fired from a cancellable Closing event.
            CancelEventArgs cancelDesignerEvent = param as CancelEventArgs;
           
            bool openedMessageBoxesForUnsavedChanges = false;
            MessageBoxResult queryUnsavedChangesResult = MessageBoxResult.Cancel;
            
            foreach (var item in ItemsCollection)
            {
                // Only one prompt is shown for all changed workflows, and its answer applies to
                // each of them.
                if (item is WorkflowVM && (item as WorkflowVM).IsChanged)
                {
                    if (!openedMessageBoxesForUnsavedChanges)
                    {

                        queryUnsavedChangesResult = MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_ConfirmSaveChanges,
                                                                    WfDesignerLanguages.DWBPW_Confirmation,
                                                                    MessageBoxButton.YesNoCancel,
                                                                    MessageBoxImage.Question,
                                                                    MessageBoxResult.Cancel);
                        openedMessageBoxesForUnsavedChanges = true;
                    }

                    if (queryUnsavedChangesResult == MessageBoxResult.Yes)
                    {
                        WorkflowVM wfvm = item as WorkflowVM;
                        wfvm.Save();

                    }
                    else if (queryUnsavedChangesResult == MessageBoxResult.Cancel)
                    {
                        // With a null argument nothing is cancelled; pressing Cancel or closing the box
                        // cancels closing the window.
                        if (cancelDesignerEvent != null)
                        {
                            cancelDesignerEvent.Cancel = true;
                        }
                    }
                }
            }

            // Settings are saved even when closing is cancelled.
            Properties.Settings.Default.Save();

        }

        /// <summary>
        /// The execution of the help command.
        /// </summary>
        private void HelpCommandExecuted()
        {
            try
            {
                DWHelp.Open(Topics.WFDesigner_start_site_overview);
            }
            catch (HelpNotFoundException)
            {
                // A missing help file is reported to the user instead of ending the application.
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }

        private void RemoveWorkflow(CloseWorkflowMessage message)
        {
            string wokflowName = message.WorkflowName;

            // Tabs are matched by header text, so two tabs with the same header close only the
            // first.
            TabItemViewModelBase item =
                this.ItemsCollection.FirstOrDefault(
                    tab => tab.Header == wokflowName);

            if (item != null && this.ItemsCollection.Contains(item))
            {
                this.ItemsCollection.Remove(item);
            }
        }

        
    }
}
