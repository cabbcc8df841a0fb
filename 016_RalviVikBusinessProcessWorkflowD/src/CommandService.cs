/*
 * Lets the workflow designer open an editing dialog for the single selected activity and write the
 * dialog's results back into the designer model. ExecuteCommand reads the current Selection and
 * the ContextWorkflowVM from the designer's context items. It picks a dialog by the selected
 * item's type and binds that dialog to a model item built over a deep copy of the activity. The
 * copy's property values are pushed into the selected item, inside one editing scope, only when
 * the dialog returns true and the shared view model reports a change. ExecuteNewImplementation
 * repeats that flow, but edits a UsersActivity through a factory-built wizard whose view model
 * GetViewModel supplies.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Factories;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class CommandService : System.Activities.Presentation.Hosting.ICommandService
    {
        /// <summary>
        /// Set as Owner of each dialog opened here; it stays null when the constructor gets no
        /// window.
        /// </summary>
        private readonly Window owner;
        private readonly WorkflowDesigner designer;

        public CommandService(WorkflowDesigner designer, Window owner = null)
        {
            this.owner = owner;
            this.designer = designer;
        }

        public bool CanExecuteCommand(int commandId)
        {
            // Only command id 5 is reported executable; any other id is refused, the same answer
            // IsCommandSupported gives.
            return commandId == 5;
        }

        /// <summary>
        /// Starts at the child's parent, so the child itself is never returned even if it is a T.
        /// Returns the first ancestor assignable to T, or null when child is null or no such
        /// ancestor exists.
        /// </summary>
        private T GetVisualAncestor<T>(DependencyObject child) where T : DependencyObject
        {
            if (child != null)
            {
                do
                {
                    child = VisualTreeHelper.GetParent(child);
                } while (child != null && !typeof(T).IsAssignableFrom(child.GetType()));
                return child as T;
            }
            return null;
        }

        public bool IsCommandSupported(int commandId)
        {
            return commandId == 5;
        }

        public void ExecuteCommand(int commandId, Dictionary<string, object> parameters)
        {
            // The selection is the target of the later write-back, and the shared view model is
            // handed to every dialog and consulted for IsChanged.
            Selection selection = designer.Context.Items.GetValue<Selection>();
            ContextWorkflowVM cvm = designer.Context.Items.GetValue<ContextWorkflowVM>();
            object actv = selection.PrimarySelection.GetCurrentValue();
            DWDesignerDialog wzd = null;

            // Each branch needs exactly one selected item and compares the exact ItemType, so a
            // subclass of a listed activity matches no branch. The dialog is bound to a clone, and
            // its edits reach the selection only through the property copy below.
            if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(GeneralTaskActivity))
            {
                actv = Global.DeepClone(actv as GeneralTaskActivity);
                wzd = new GeneralTaskWizzard(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(ParallelTaskActivity))
            {
                actv = Global.DeepClone(actv as ParallelTaskActivity);
                wzd = new ParallelGeneralTaskWizzard(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(ConditionTaskActivity))
            {
                actv = Global.DeepClone(actv as ConditionTaskActivity);
                wzd = new ConditionDialog(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(EmailActivity))
            {
                actv = Global.DeepClone(actv as EmailActivity);
                wzd = new EmailActivityDialog(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(ExtCodeActivity))
            {
                actv = Global.DeepClone(actv as ExtCodeActivity);
                wzd = new ExternalCodeEditor(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(ExportToXmlActivity))
            {
                actv = Global.DeepClone(actv as ExportToXmlActivity);
                wzd = new ExportToXmlWizard(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(UsersActivity))
            {
                actv = Global.DeepClone(actv as UsersActivity);
                wzd = new UsersAssigmentWizzard(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(AssignDataActivity))
            {
                actv = Global.DeepClone(actv as AssignDataActivity);
                wzd = new AssignDataActivityDialog(cvm.ViewModel);
            }
            else if (selection.SelectionCount == 1 && selection.PrimarySelection.ItemType == typeof(DWFlowchart))
            {
                // The flowchart has no dialog here; its properties are edited through the
                // WorkflowVM that is the DataContext of the enclosing WorkflowView, and the
                // selection is left untouched.
                var parentView = GetVisualAncestor<WorkflowView>(designer.View);
                if (parentView.DataContext is WorkflowVM vm)
                {
                    vm.EditProperties();
                }
                return;
            }

            // If the selected type matched no branch above, wzd is still null and there is no
            // dialog to show.
            if (wzd == null)
                return;
            ModelItem mi = null;

            wzd.Owner = this.owner;
            mi = ModelFactory.CreateItem(designer.Context, actv);
            wzd.DataContext = mi;
            wzd.ShowInTaskbar = false;
            if (wzd.ShowDialog() == true)
            {
                // When IsChanged is false no editing scope is opened, so a confirmed dialog with
                // no changes leaves the model as it was.
                if (cvm.ViewModel.IsChanged)
                {
                    // The scope groups all property assignments into one edit named "Edit
                    // activity"; disposing it without reaching Complete reverts them.
                    using (ModelEditingScope scope = selection.PrimarySelection.BeginEdit("Edit activity"))
                    {
                        // Copies each property of the edited copy onto the selected item by
                        // matching name, writing the current underlying value.
                        foreach (ModelProperty prop in mi.Properties)
                            selection.PrimarySelection.Properties[prop.Name].SetValue(prop.ComputedValue);
                        scope.Complete();
                    }
                }
            }
            else
            {
                // On cancel, activities that create variables have their local variables rebuilt.
                // The view model drops those registered under the activity's UniqueID, then adds
                // the copy's GlobalVariables back as Local against its root Properties collection.
                // IsChanged is cleared on both paths so the next edit starts with a clean flag.
                if (actv is ICreateVariableActivity)
                {
                    cvm.ViewModel.RemoveVariables((actv as BaseFlowNode).UniqueID, mi.Root.Properties["Properties"].Collection);
                    cvm.ViewModel.AddVariables((actv as BaseFlowNode).UniqueID, (actv as ICreateVariableActivity).GlobalVariables, VariableKind.Local, mi.Root.Properties["Properties"].Collection);
                    cvm.ViewModel.IsChanged = false;
                }
                else
                    cvm.ViewModel.IsChanged = false;
            }
        }

        /// <summary>
        /// Same flow as ExecuteCommand's tail, except that a UsersActivity is edited through an
        /// ActivityWizzardFactory wizard bound to parameters["ModelItem"], which replaces the mi
        /// argument. A missing "ModelItem" key throws KeyNotFoundException.
        /// </summary>
        private void ExecuteNewImplementation(ModelItem mi, object actv, IReadOnlyDictionary<string, object> parameters,
            ContextWorkflowVM cvm, Selection selection, Window wzd)
        {
            if (actv is UsersActivity)
            {
                var actvType = typeof(UsersActivity);
                var viewModel = cvm.ViewModel;
                mi = parameters["ModelItem"] as ModelItem;

                var wizzard = ActivityWizzardFactory.CreateActivityWizzard(actv.GetType(), mi, viewModel);

                wizzard.ShowInTaskbar = false;
                wizzard.Owner = owner;

                if (wizzard.ShowDialog() == true)
                {
                    // HasChanges decides whether a scope is opened, and SaveChangesToModelItem
                    // writes straight into the passed model item instead of copying properties one
                    // by one.
                    var wizzardViewModel = GetViewModel(actvType, wizzard);
                    if (wizzardViewModel.HasChanges())
                        using (ModelEditingScope scope = selection.PrimarySelection.BeginEdit("Edit activity"))
                        {
                            wizzardViewModel.SaveChangesToModelItem(mi);
                            scope.Complete();
                        }
                }
            }
            else
            {
                wzd.Owner = owner;
                mi = ModelFactory.CreateItem(designer.Context, actv);
                wzd.DataContext = mi;
                wzd.ShowInTaskbar = false;
                if (wzd.ShowDialog() == true)
                {
                    if (cvm.ViewModel.IsChanged)
                    {
                        using (ModelEditingScope scope = selection.PrimarySelection.BeginEdit("Edit activity"))
                        {
                            foreach (ModelProperty prop in mi.Properties)
                                selection.PrimarySelection.Properties[prop.Name].SetValue(prop.ComputedValue);
                            scope.Complete();
                        }
                    }
                }
                else
                {
                    if (actv is ICreateVariableActivity)
                    {
                        cvm.ViewModel.RemoveVariables((actv as BaseFlowNode).UniqueID, mi.Root.Properties["Properties"].Collection);
                        cvm.ViewModel.AddVariables((actv as BaseFlowNode).UniqueID, (actv as ICreateVariableActivity).GlobalVariables, VariableKind.Local, mi.Root.Properties["Properties"].Collection);
                        cvm.ViewModel.IsChanged = false;
                    }
                    else
                        cvm.ViewModel.IsChanged = false;
                }
            }
        }

        /// <summary>
        /// Only UsersActivity yields a view model: the wizard's DataContext cast to
        /// AssignToWizzardViewModel, or null if the DataContext has another type. Every other
        /// activity type gets null.
        /// </summary>
        private BusinessProcessWorkflow.Designer.Common.ViewModels.WizzardViewModelBase GetViewModel(Type activityType, DWDesignerDialog wizzard)
        {
            if (activityType == typeof(ParallelTaskActivity))
            {
                return null;
            }
            else if (activityType == typeof(GeneralTaskActivity))
            {
                return null;
            }
            else if (activityType == typeof(ConditionTaskActivity))
            {
                return null;
            }
            else if (activityType == typeof(UsersActivity))
            {
                return (wizzard.DataContext as Forms.AssignToActivity.AssignToWizzardViewModel);
            }
            else if (activityType == typeof(EmailActivity))
            {
                return null;
            }
            else if (activityType == typeof(AssignDataActivity))
            {
                return null;
            }
            return null;
        }
    }
}
