/*
 * Debug versions of workflow step actions, selected by the type of their step data.
 * CreateStepAction tests the runtime type of the data, creates the matching subclass and attaches
 * the data. The caller then calls Execute with the UI collection of per-user task forms and the
 * dispatcher that owns it. Only DebugWaitForInputAction does real work: it replaces the
 * collection's contents with one task form per assigned user. The received-input and timeout
 * actions return null, and the reassign action throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;
using RalviVik.Activities;

namespace RalviVik.BusinessProcessWorkflow.Designer.Debuging
{
    using System.Collections.ObjectModel;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using BPW.DesignerResources.Resources;

    [Serializable]
    public abstract class DebugWorkflowStepAction
    {
        WorkflowStepActionDataBase _data;
        public WorkflowStepActionDataBase Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// The type checks run in the order written and the first match decides the subclass.
        /// </summary>
        public static DebugWorkflowStepAction CreateStepAction(WorkflowStepActionDataBase data)
        {
            DebugWorkflowStepAction action = null;

            if(data is WaitForChooseDecisionActionData)
            {
                action = new DebugWaitForInputAction();
            }
            else if(data is ReceivedChooseDecisionActionData)
            {
                action = new DebugReceivedInputAction();
            }
            else if (data is ReAssignActionData)
            {
                action = new DebugReAssignUser();
            }
            else if (data is TimeoutActionData)
            {
                action = new DebugTimeoutAction();
            }

            action.Data = data;
            
            return action;
        }

        public abstract object Execute(ObservableCollection<KeyValuePair<DWUser, TaskFormViewModel>> userInputs, Dispatcher dispatcher);
    }

    [Serializable]
    public sealed class DebugWaitForInputAction : DebugWorkflowStepAction
    {
        /// <summary>
        /// userInputs is changed only inside dispatcher.Invoke, so every clear and add runs on the
        /// dispatcher's thread, as WPF requires for a collection it displays.
        /// </summary>
        public override object Execute(ObservableCollection<KeyValuePair<DWUser, TaskFormViewModel>> userInputs, Dispatcher dispatcher)
        {
            dispatcher.Invoke(new Action(() => userInputs.Clear()));
            
            var displayInputs = new ObservableCollection<KeyValuePair<DWUser, TaskFormViewModel>>();
            // The as cast relies on CreateStepAction having paired this class with
            // WaitForChooseDecisionActionData.
            var data = Data as WaitForChooseDecisionActionData;
            foreach (DWUser user in data.AssignedUsers)
            {
                var item = new KeyValuePair<DWUser, TaskFormViewModel>(user, new TaskFormViewModel
                {                    
                    ActionID = data.ActionId,
                    ActionsToDisplay = DebugHelpers.MapDWGeneralTaskToActionDecisions(data.GeneralTaskData)
                });
                // The BitmapImage is created inside the Invoke, so it belongs to the UI thread
                // that will display it. HelpText falls back to the resource text when
                // TaskDescription is null or empty.
                dispatcher.Invoke(new Action(() =>
                    {
                        item.Value.HelpText = string.IsNullOrEmpty(data.GeneralTaskData.TaskDescription) ? 
                            WfDesignerLanguages.DWBPW_TaskList_HelpText : data.GeneralTaskData.TaskDescription;
                        item.Value.ArrowSrcString = new BitmapImage(new Uri(@"Icons/left_inactive.png", UriKind.RelativeOrAbsolute));
                        userInputs.Add(item);
                    }
                ));
                displayInputs.Add(item);
            }
            // Returns the task data of the step, not the created form entries.
            return data.GeneralTaskData;
        }
    }

    [Serializable]
    public sealed class DebugReceivedInputAction : DebugWorkflowStepAction
    {
        /// <summary>
        /// Returns null without touching userInputs; DebugTimeoutAction does the same.
        /// </summary>
        public override object Execute(ObservableCollection<KeyValuePair<DWUser, TaskFormViewModel>> userInputs, Dispatcher dispatcher)
        {
            return null;
        }
    }

    [Serializable]
    public sealed class DebugReAssignUser : DebugWorkflowStepAction
    {
        /// <summary>
        /// Reassignment cannot be replayed in debug mode; every call throws NotSupportedException.
        /// </summary>
        public override object Execute(ObservableCollection<KeyValuePair<DWUser, TaskFormViewModel>> userInputs, Dispatcher dispatcher)
        {
            throw new NotSupportedException();
        }
    }

    [Serializable]
    public sealed class DebugTimeoutAction : DebugWorkflowStepAction
    {
        public override object Execute(ObservableCollection<KeyValuePair<DWUser, TaskFormViewModel>> userInputs, Dispatcher dispatcher)
        {
            return null;
        }
    }
}
