using System.Collections.Generic;
using System.Linq;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;
using GalaSoft.MvvmLight;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Edit state of the web-service (external code) step: its name and the service, method and
    /// parameter variables, on a copy of the step until Save.
    /// </summary>
    public class ExternalCodeEditorVM : ViewModelBase
    {
        private string displayName;

        public ExternalCodeEditorVM(ExtCodeActivity activity, WorkflowVM workflowVM)
        {
            this.ExtActivity = Global.DeepClone(activity);
            this.displayName = activity.DisplayName;
            this.Variables = workflowVM.DynamicVariableCollection != null ? workflowVM.DynamicVariableCollection.ToList() : new List<DWVariable>();
        }

        public ExtCodeActivity ExtActivity { get; private set; }

        /// <summary>The workflow's variables a parameter or the result can be bound to.</summary>
        public List<DWVariable> Variables { get; private set; }

        public bool IsChanged { get; set; }

        public string DisplayName
        {
            get { return this.displayName; }
            set
            {
                if (this.displayName != value)
                {
                    this.displayName = value;
                    this.IsChanged = true;
                    this.RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// A name, a service address and a method are given, and every parameter has a variable.
        /// </summary>
        public bool SettingsAreCorrect
        {
            get
            {
                var service = this.ExtActivity.WebServiceDetails;
                return !string.IsNullOrEmpty(this.DisplayName)
                    && service != null && !string.IsNullOrEmpty(service.ServiceAddress)
                    && service.Method != null && !string.IsNullOrEmpty(service.Method.Name)
                    && service.Method.Parameters.All(p => !string.IsNullOrEmpty(p.Variable.Name));
            }
        }

        public void Save(ExtCodeActivity activity)
        {
            activity.DisplayName = this.DisplayName;
            if (this.IsChanged)
            {
                activity.WebServiceDetails = this.ExtActivity.WebServiceDetails;
            }
        }
    }
}
