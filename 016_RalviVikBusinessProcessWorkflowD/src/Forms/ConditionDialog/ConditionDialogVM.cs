/*
 * Holds the editable fields of a condition (if/else) activity for its dialog and raises
 * PropertyChanged on every set so bindings refresh. The constructor copies the activity's display
 * name, condition expression, and the names and colors of its then and else exits. If the activity
 * still has the default if/else name, it asks Hellper.GetNextActivityName for a name based on the
 * workflow's existing task names instead.
 */
using System.ComponentModel;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure.Common;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BusinessProcessWorkflow.Designer.Forms.ConditionDialog
{
    public class ConditionDialogVM : INotifyPropertyChanged
    {
        private string displayName;
        private string expression;
        private string thenName;
        private string thenColor;
        private string elseName;
        private string elseColor;

        public ConditionDialogVM(ConditionTaskActivity ca, WorkflowVM workflowVM)
        {
            DisplayName = ca.DisplayName;

            // Only an activity that still has the default name is renamed; a name the user has
            // already changed is kept.
            if (DisplayName == WfDesignerLanguages.DWBPW_ActivityName_IfElse)
            {
                // The prefix is the default name followed by Globals.Underscore, and a copy of
                // workflowVM.ActivityTaskNames is passed as the list of names already in use.
                DisplayName = Hellper.GetNextActivityName(new System.Collections.Generic.List<string>(workflowVM.ActivityTaskNames), WfDesignerLanguages.DWBPW_ActivityName_IfElse + Globals.Underscore); 
            }
            
            // Values are assigned through the properties, so each assignment also raises
            // PropertyChanged, which has no listeners this early.
            Expression = ca.Condition;
            ThenColor = ca.ThenExit.Color;
            ElseColor = ca.ElseExit.Color;
            ThenName = ca.ThenExit.OutputName;
            ElseName = ca.ElseExit.OutputName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter stores the value and raises PropertyChanged even when the value is
        /// unchanged.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        public string Expression
        {
            get
            {
                return expression;
            }
            set
            {
                expression = value;
                OnPropertyChanged("Expression");
            }
        }

        public string ThenName
        {
            get
            {
                return thenName;
            }
            set
            {
                thenName = value;
                OnPropertyChanged("ThenName");
            }
        }

        public string ThenColor
        {
            get
            {
                return thenColor;
            }
            set
            {
                thenColor = value;
                OnPropertyChanged("ThenColor");
            }
        }

        public string ElseName
        {
            get
            {
                return elseName;
            }
            set
            {
                elseName = value;
                OnPropertyChanged("ElseName");
            }
        }

        public string ElseColor
        {
            get
            {
                return elseColor;
            }
            set
            {
                elseColor = value;
                OnPropertyChanged("ElseColor");
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied into a local first, so an unsubscribe on another thread
            // between the null check and the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
