/*
 * An MVVM Light view model that holds the bindable state of a task form: visibility flags, button
 * enablement, identifiers, and collections of Decision actions and DecisionField fields. Each
 * property setter stores its value and raises PropertyChanged so that bound WPF controls refresh.
 * ActionsToDisplay is the exception, because it does both only when a different collection is
 * assigned. The three RelayCommands built in the constructor do no work of their own. Each one
 * only raises a matching event, so some subscriber outside this class must handle confirm, inquiry
 * and refresh. Assigning a new ActionsToDisplay collection also switches several visibility flags.
 * The two help-text visibility properties share one backing field, so they always show opposite
 * states.
 */
#region Using Directives

using RalviVik.Activities.Designers.Common.Common;
using RalviVik.Platform.Server.Client;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;


#endregion
namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// RaisePropertyChanged is inherited from ViewModelBase and takes a lambda, so the property
    /// name comes from the expression rather than a string. A renamed property therefore keeps its
    /// notification in step.
    /// </summary>
    public class TaskFormViewModel : ViewModelBase
    {
        #region Fields
        private BitmapImage arrowSrcString;
        private bool isButtonStartEnable;
        private bool isButtonResetEnable;
        private bool flagWaitFinishConfirm;
        /// <summary>
        /// This holds a Visibility, not a bool, despite the "Is" prefix, and it binds directly to a
        /// control's Visibility.
        /// </summary>
        private Visibility isSelectAction;
        public delegate void TakeSelectListHandler();
        /// <summary>
        /// This single field backs both IsHelpTextSelectedDocumentVisible and
        /// IsHelpTextSelectedOutputVisible. The output flag has no field of its own and is always
        /// read as the inverse of this one.
        /// </summary>
        private Visibility isHelpTextSelectedDocumentVisible;
        private Visibility selectNewDocumentVisibility;
        private Visibility circularLoaderVisibility;
        private Visibility taskGridVisibility;
        private Visibility inquiryButtonIsVisible;
        private Guid selectedActionId;
        private string helpText;
        private long docId;
        private ObservableCollection<DecisionField> currentFieldsCollection;
        private ObservableCollection<Decision> actionsToDisplay;
        private ObservableCollection<Decision> cloneActionsToDisplay;
        private Guid actionId;
        private Guid taskId;
        private string userName;
        private Guid userId;
        private Guid actionOwnerId;
        private bool isCallLock;
        private Decision currentAction;
        private Guid fcGuid;
        private bool haveAnyInquiry;
        private string confirmText;
        private string resetText;
        #endregion

        #region Commands

        /// <summary>
        /// The public setters let outside code replace the commands. The instances created in the
        /// constructor only forward to the On...Event methods below.
        /// </summary>
        public RelayCommand StartCircularLoaderCommand { get; set; }
        public RelayCommand ShowInquiryCommand { get; set; }
        public RelayCommand RefreshCommand { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Implementation of delegate method for Event - "ConfirmDataEvent"
        /// </summary>
        public event EventHandler ConfirmDataEvent;
        /// <summary>
        /// ShowInquiryEvent is raised only through ShowInquiryCommand, because its raising method
        /// is protected.
        /// </summary>
        public event EventHandler ShowInquiryEvent;
        public event EventHandler RefreshEvent;

        #endregion

        #region Constructor


        /// <summary>
        /// Constructor of taskFormViewModel
        /// Binding the variables and Create Event's objects
        /// </summary>
        public TaskFormViewModel()
        {
            // The starting state has both buttons disabled, the task grid visible, and the loader
            // and inquiry button hidden.
            FlagWaitFinishConfirm = false;
            IsButtonResetEnable = false;
            IsButtonStartEnable = false;
            // This assignment goes through the ActionsToDisplay setter. The field is still null
            // there, so the setter's side effects run: SelectNewDocumentVisibility becomes Visible
            // and the document help text becomes Collapsed. The lines that follow set them back to
            // Collapsed and Visible, so their order after this line decides the final state.
            ActionsToDisplay = new ObservableCollection<Decision>();
            FlagWaitFinishConfirm = false;
            UserName = string.Empty;
            TaskGridVisibility = Visibility.Visible;
            SelectNewDocumentVisibility = Visibility.Collapsed;
            IsSelectAction = Visibility.Visible;
            IsHelpTextSelectedDocumentVisible = Visibility.Visible;
            CircularLoaderVisibility = Visibility.Collapsed;
            // The collection starts empty rather than null, so bindings see an empty list before
            // any fields are loaded.
            CurrentFieldsCollection = new ObservableCollection<DecisionField>();
            // These use RelayCommand without a canExecute delegate, so CanExecute is always true
            // and the bound buttons are never disabled by the command itself.
            StartCircularLoaderCommand = new RelayCommand(OnConfirmDataEvent);
            ShowInquiryCommand = new RelayCommand(OnShowInquiryEvent);
            RefreshCommand = new RelayCommand(OnRefreshEvent);
            InquiryButtonIsVisible = Visibility.Collapsed;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Getter\setter for fcButtonsAppearance
        /// ConfirmText & ResetText
        /// </summary>
        public string ConfirmText
        {
            get
            {
                return this.confirmText;
            }
            set
            {
                // There is no equality check, so assigning the same text again still raises a
                // notification. The same holds for every plain setter below.
                this.confirmText = value;
                RaisePropertyChanged(() => ConfirmText);
            }
        }

        public string ResetText
        {
            get
            {
                return this.resetText;
            }
            set
            {
                this.resetText = value;
                RaisePropertyChanged(() => ResetText);
            }
        }


        /// <summary>
        /// Getter\setter for FlagWaitFinishConfirm
        /// </summary>
        public bool FlagWaitFinishConfirm
        {
            get
            {
                return this.flagWaitFinishConfirm;
            }
            set
            {
                this.flagWaitFinishConfirm = value;
                RaisePropertyChanged(() => FlagWaitFinishConfirm);
            }
        }

        /// <summary>
        /// Getter\setter for selectedActionId
        /// </summary>
        public Guid SelectedActionId
        {
            get
            {
                return selectedActionId;
            }
            set
            {
                selectedActionId = value;
                RaisePropertyChanged(() => SelectedActionId);
            }
        }

        /// <summary>
        /// Getter\setter for fcGuid
        /// </summary>
        public Guid FcGuid
        {
            get
            {
                return fcGuid;
            }
            set
            {
                fcGuid = value;
                RaisePropertyChanged(() => FcGuid);
            }
        }

        /// <summary>
        /// Getter\setter for helpText
        /// </summary>
        public string HelpText
        {
            get
            {
                return helpText;
            }
            set
            {
                helpText = value;
                RaisePropertyChanged(() => HelpText);
            }
        }

        /// <summary>
        /// Getter\setter for docId
        /// </summary>
        public long DocId
        {
            get
            {
                return docId;
            }
            set
            {
                docId = value;
                RaisePropertyChanged(() => DocId);
            }
        }

        /// <summary>
        /// Getter\setter for taskId
        /// </summary>
        public Guid TaskId
        {
            get
            {
                return taskId;
            }
            set
            {
                taskId = value;
                RaisePropertyChanged(() => TaskId);
            }
        }

        /// <summary>
        /// Getter\setter for inquiryButton Visibility
        /// </summary>
        public Visibility InquiryButtonIsVisible
        {
            get
            {
                return inquiryButtonIsVisible;
            }
            set
            {
                inquiryButtonIsVisible = value;
                RaisePropertyChanged(() => InquiryButtonIsVisible);
            }
        }


        /// <summary>
        /// Getter\setter for actionsToDisplay
        /// </summary>
        public ObservableCollection<Decision> ActionsToDisplay
        {
            get
            {
                return actionsToDisplay;
            }
            set
            {
                // Only a different reference passes this test. Reassigning the same instance does
                // nothing at all, not even the visibility changes. Assigning null over an existing
                // collection does pass and switches the flags.
                if (actionsToDisplay != value)
                {
                    SelectNewDocumentVisibility = Visibility.Visible;
                    // Trace of the shared field: setting IsHelpTextSelectedOutputVisible to
                    // Visible stores Collapsed in isHelpTextSelectedDocumentVisible. The next line
                    // then stores Collapsed again, so the two writes agree and the output help
                    // text ends up shown.
                    IsSelectAction = Visibility.Visible;
                    IsHelpTextSelectedOutputVisible = Visibility.Visible;
                    IsHelpTextSelectedDocumentVisible = Visibility.Collapsed;

                    // The field is replaced only after the flag notifications above have fired.
                    // Any handler reacting to those flags still sees the previous collection.
                    actionsToDisplay = value;
                    RaisePropertyChanged(() => ActionsToDisplay);
                }
            }
        }

        /// <summary>
        /// Clone Actions collection
        /// </summary>
        public ObservableCollection<Decision> CloneActionsToDisplay
        {
            get
            {
                return cloneActionsToDisplay;
            }
            set
            {
                // The setter stores whatever reference it receives. Nothing in this class fills or
                // compares this collection.
                cloneActionsToDisplay = value;
                RaisePropertyChanged(() => CloneActionsToDisplay);
            }
        }

        /// <summary>
        /// Getter\setter for currenrAction (Decision)
        /// </summary>
        public Decision CurrentAction
        {
            get
            {
                return currentAction;
            }
            set
            {
                currentAction = value;
                RaisePropertyChanged(() => CurrentAction);
            }
        }

        /// <summary>
        /// Getter\setter for currentFieldsToDisplay
        /// </summary>
        public ObservableCollection<DecisionField> CurrentFieldsCollection
        {
            get
            {
                return currentFieldsCollection;
            }
            set
            {
                currentFieldsCollection = value;
                RaisePropertyChanged(() => CurrentFieldsCollection);
            }
        }

        /// <summary>
        /// Getter\setter for arrowSrcString
        /// </summary>
        public BitmapImage ArrowSrcString
        {
            get
            {
                return arrowSrcString;
            }
            set
            {
                arrowSrcString = value;
                RaisePropertyChanged(() => ArrowSrcString);
            }
        }

        /// <summary>
        /// Getter\setter for isButtonStartEnable
        /// </summary>
        public bool IsButtonStartEnable
        {
            get
            {
                return isButtonStartEnable;
            }
            set
            {
                isButtonStartEnable = value;
                RaisePropertyChanged(() => IsButtonStartEnable);
            }
        }

        /// <summary>
        /// Getter\setter for isButtonResetEnable
        /// </summary>
        public bool IsButtonResetEnable
        {
            get
            {
                return isButtonResetEnable;
            }
            set
            {
                isButtonResetEnable = value;
                RaisePropertyChanged(() => IsButtonResetEnable);
            }
        }


        /// <summary>
        /// Getter\setter for SelectAction Visiblity
        /// </summary>
        public Visibility IsSelectAction
        {
            get
            {
                return isSelectAction;
            }
            set
            {
                isSelectAction = value;
                RaisePropertyChanged(() => IsSelectAction);
            }
        }

        /// <summary>
        /// Getter\setter for HelpTextSelectedDocument (visibility)
        /// </summary>
        public Visibility IsHelpTextSelectedDocumentVisible
        {
            get
            {
                return isHelpTextSelectedDocumentVisible;
            }
            set
            {
                isHelpTextSelectedDocumentVisible = value;
                RaisePropertyChanged(() => IsHelpTextSelectedDocumentVisible);
                // Both names are raised because the output flag is derived from the same field.
                // Without the second notification, a control bound to the output flag would not
                // refresh.
                RaisePropertyChanged(() => IsHelpTextSelectedOutputVisible);
            }
        }

        public Visibility IsHelpTextSelectedOutputVisible
        {
            get
            {
                // Visible maps to Collapsed, while Collapsed or Hidden map to Visible. A stored
                // Hidden therefore makes the output help text show.
                return isHelpTextSelectedDocumentVisible != Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
            }
            set
            {
                // Setting Visible stores Collapsed, and setting Collapsed or Hidden stores
                // Visible. A round trip does not keep Hidden: setting Hidden stores Visible, and
                // the getter then returns Collapsed.
                isHelpTextSelectedDocumentVisible = value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                RaisePropertyChanged(() => IsHelpTextSelectedDocumentVisible);
                RaisePropertyChanged(() => IsHelpTextSelectedOutputVisible);
            }
        }

        /// <summary>
        /// Getter\setter for NewDocumentVisibility (visibility)
        /// </summary>
        public Visibility SelectNewDocumentVisibility
        {
            get
            {
                return selectNewDocumentVisibility;
            }
            set
            {
                selectNewDocumentVisibility = value;
                RaisePropertyChanged(() => SelectNewDocumentVisibility);
            }
        }

        /// <summary>
        /// Getter\setter for loader Visibllity(Visibility)
        /// </summary>
        public Visibility CircularLoaderVisibility
        {
            get
            {
                return circularLoaderVisibility;
            }
            set
            {
                circularLoaderVisibility = value;
                RaisePropertyChanged(() => CircularLoaderVisibility);
            }
        }

        /// <summary>
        /// Getter\setter for TaskGridVisibility(Visibility)
        /// </summary>
        public Visibility TaskGridVisibility
        {
            get
            {
                return taskGridVisibility;
            }
            set
            {
                taskGridVisibility = value;
                RaisePropertyChanged(() => TaskGridVisibility);
            }
        }

        /// <summary>
        /// Getter\setter for action ID
        /// </summary>
        public virtual Guid ActionID
        {
            // The property is declared virtual, so a derived class can replace these accessors,
            // including whether the notification is raised.
            get
            {
                return actionId;
            }
            set
            {
                actionId = value;
                RaisePropertyChanged(() => ActionID);
            }
        }

        /// <summary>
        /// Getter\setter for userName
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        /// <summary>
        /// Getter\setter for userId
        /// </summary>
        public Guid UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
                RaisePropertyChanged(() => UserId);
            }
        }

        /// <summary>
        /// Getter\setter for actionOwnerId
        /// </summary>
        public Guid ActionOwnerId
        {
            get
            {
                return actionOwnerId;
            }
            set
            {
                actionOwnerId = value;
                RaisePropertyChanged(() => ActionOwnerId);
            }
        }

        /// <summary>
        /// Getter\setter for IsCallLock (boolean)
        /// </summary>
        public bool IsCallLock
        {
            get
            {
                return isCallLock;
            }
            set
            {
                isCallLock = value;
                // This is a plain flag. Setting it only raises a notification, and nothing in this
                // class reads it to block any call.
                RaisePropertyChanged(() => IsCallLock);
            }
        }

        /// <summary>
        /// Getter\setter for HaveAnyInquiry (boolean)
        /// </summary>
        public bool HaveAnyInquiry
        {
            get
            {
                return haveAnyInquiry;
            }
            set
            {
                haveAnyInquiry = value;
                RaisePropertyChanged(() => HaveAnyInquiry);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// ConfirmDataEvent is raised by StartCircularLoaderCommand, and because this method is
        /// public it can also be raised directly. With no subscriber, nothing happens. This class
        /// does not change CircularLoaderVisibility or FlagWaitFinishConfirm here, so a handler has
        /// to set them.
        /// </summary>
        public void OnConfirmDataEvent()
        {
            if (ConfirmDataEvent != null)
                ConfirmDataEvent(this, new EventArgs());
        }

        /// <summary>
        /// This method is protected, so outside code reaches it only by executing
        /// ShowInquiryCommand. It sends a fresh EventArgs with this view model as the sender.
        /// </summary>
        protected void OnShowInquiryEvent()
        {
            if (ShowInquiryEvent != null)
                ShowInquiryEvent(this, new EventArgs());
        }

        /// <summary>
        /// RefreshEvent is raised by RefreshCommand or by a direct call. The subscriber must reload
        /// any data, because this method changes no state of its own.
        /// </summary>
        public void OnRefreshEvent()
        {
            if (RefreshEvent != null)
                RefreshEvent(this, new EventArgs());
        }

        #endregion
    }
}
