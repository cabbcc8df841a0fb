/*
 * Backs a dialog for editing a workflow's name and description. The constructor copies the name
 * from the definition and the description from the version into two bindable properties. The
 * dialog edits those copies, so the passed-in objects stay unchanged. The help, OK and cancel
 * commands start out null and must be assigned through their setters.
 */
using RalviVik.BusinessProcessWorkflow.Designer.Utilities;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class WorkflowDialogViewModel : ViewModelBase
    {
        WorkflowDefinition workflowDefinition;
        WorkflowVersion workflowVersion;
        string workflowName;
        string workflowDescription;
        private RelayCommand helpCommand;
        private RelayCommand okCommand;
        private RelayCommand cancelCommand;

        /// <summary>
        /// Both arguments are dereferenced immediately, so passing null for either throws
        /// `NullReferenceException`. Both references are kept in private fields.
        /// </summary>
        public WorkflowDialogViewModel(WorkflowDefinition workflow, WorkflowVersion version)
        {
            this.workflowDefinition = workflow;
            this.workflowVersion = version;
            this.WorkflowName = workflowDefinition.Name;
            this.WorkflowDescription = workflowVersion.Description;
        }

        /// <summary>
        /// The command setters raise change notifications so that buttons bound before a command is
        /// assigned pick it up once it is set.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand HelpCommand
        {
            get { return helpCommand; }
            set
            {
                helpCommand = value;
                base.RaisePropertyChanged(() => this.HelpCommand);
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand OkCommand
        {
            get { return okCommand; }
            set
            {
                okCommand = value;
                base.RaisePropertyChanged(() => this.OkCommand);
            }
        }

        public GalaSoft.MvvmLight.Command.RelayCommand CancelCommand
        {
            get { return cancelCommand; }
            set
            {
                cancelCommand = value;
                base.RaisePropertyChanged(() => this.CancelCommand);
            }
        }

        /// <summary>
        /// Edits made through this property stay in the view model and are not written back to the
        /// workflow definition here.
        /// </summary>
        public string WorkflowName
        {
            get { return workflowName; }
            set
            {
                this.workflowName = value;
                base.RaisePropertyChanged(() => this.WorkflowName);
            }
        }

        public string WorkflowDescription
        {
            get { return workflowDescription; }
            set
            {
                this.workflowDescription = value;
                base.RaisePropertyChanged(() => this.WorkflowDescription);
            }
        }
    }
}
