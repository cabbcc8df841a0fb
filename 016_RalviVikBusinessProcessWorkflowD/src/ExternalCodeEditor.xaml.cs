/*
 * Code-behind for a designer dialog that edits an external-code activity. When the dialog loads,
 * it takes the activity from its model item and wraps it in an ExternalCodeEditorVM, which becomes
 * RootGrid's data context. It also adds name validators to the name box. Saving goes through that
 * view model, then writes DisplayName and, when changed, WebServiceDetails back to the model item.
 * Validation errors are counted so the save button stays disabled while any remain.
 */
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;
using RalviVik.BusinessProcessWorkflow.Designer.Helpers;
using RalviVik.Help;
using RalviVik.WorkflowManager.Designer.ExternalCodeActivity;
using RalviVik.WorkflowManager.Help;
using RalviVik.WorkflowManager.Infrastructure.ViewModels;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	public partial class ExternalCodeEditor : DWDesignerDialog
	{
		/// <summary>
		/// Running count of validation errors reported by bound controls; save is enabled again
		/// only when it returns to zero.
		/// </summary>
		private int errorsCount;

		private string lastSelectedMethod = string.Empty;

		private WorkflowVM wfvm;

		public ExternalCodeEditor(WorkflowVM wfvm)
			: base(wfvm)
		{
			this.wfvm = wfvm;
			InitializeComponent();
			Title = Globals.ExternalCodeName;

			btnSave.IsEnabled = !wfvm.IsReadOnly;
		}

		private void DWDesignerDialog_Loaded(object sender, RoutedEventArgs e)
		{
			var modItem = DataContext as System.Activities.Presentation.Model.ModelItem;
			ExtCodeActivity activity = (ExtCodeActivity)modItem.GetCurrentValue();
			// The save handler and combo boxes use RootGrid's data context, not the dialog's, so
			// later code casts RootGrid.DataContext to this view model.
			RootGrid.DataContext = new ExternalCodeEditorVM(activity, ViewModel);


			var be = txtName.GetBindingExpression(TextBox.TextProperty);
			if (be != null)
			{
				Binding b = be.ParentBinding;
				// Rules go onto the existing binding's rule list, so the name is rechecked on each
				// edit; the uniqueness rule also receives the task names and the text shown at
				// load.
				b.ValidationRules.Add(new ValidNameValidator());
				b.ValidationRules.Add(new UniqueItemInCollectionValidator(ViewModel.ActivityTaskNames, txtName.Text));
			}
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			var vm = (ExternalCodeEditorVM)RootGrid.DataContext;
			// If the settings are not correct, nothing is saved and the dialog stays open.
			if (vm.SettingsAreCorrect)
			{
				vm.Save((ExtCodeActivity)(DataContext as System.Activities.Presentation.Model.ModelItem).GetCurrentValue());
				var modItem = DataContext as System.Activities.Presentation.Model.ModelItem;
				// DisplayName is always written back, while WebServiceDetails and the workflow's
				// changed flag are set only when the view model reports changes.
				modItem.Properties["DisplayName"].SetValue(vm.DisplayName);
				if (vm.IsChanged)
				{
					modItem.Properties["WebServiceDetails"].SetValue(vm.ExtActivity.WebServiceDetails);
					wfvm.IsChanged = true;
				}
				DialogResult = true;
				Close();
			}
		}

		/// <summary>
		/// Depth-first search of the visual tree for the first descendant of type T. With a
		/// non-empty childName, it also searches inside a T whose Name differs; an empty name
		/// returns the first T found. Returns null for a null parent or when nothing matches.
		/// </summary>
		public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
		{
			if (parent == null)
				return null;

			T foundChild = null;
			int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

			for (int i = 0; i < childrenCount; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(parent, i);
				T childType = child as T;
				if (childType == null)
				{
					foundChild = FindChild<T>(child, childName);
					if (foundChild != null)
						break;
				}
				else if (!string.IsNullOrEmpty(childName))
				{
					var frameworkElement = child as FrameworkElement;
					if (frameworkElement != null && frameworkElement.Name == childName)
					{
						foundChild = (T)child;
						break;
					}
					foundChild = FindChild<T>(child, childName);
					if (foundChild != null)
						break;
				}
				else
				{
					foundChild = (T)child;
					break;
				}
			}
			return foundChild;
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void OnValidationError(object sender, ValidationErrorEventArgs e)
		{
			// Each added error increments the count and disables save; any other action decrements
			// it.
			if (e.Action == ValidationErrorEventAction.Added)
			{
				btnSave.IsEnabled = false;
				errorsCount++;
			}
			else
			{
				errorsCount--;
				if (errorsCount == 0)
				{
					btnSave.IsEnabled = true;
				}
			}
		}


		private void btnHelp_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				DWHelp.Open(Topics.WFDesigner_CallWebService_activity);
			}
			catch (HelpNotFoundException)
			{
				// A missing help topic shows a message instead of letting the exception leave the
				// click handler.
				System.Windows.MessageBox.Show(RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.NoHelpText);
			}
		}

        /// <summary>
        /// Preselects the parameter's assigned variable by comparing Name with each item in the
        /// list, not by object reference; parameters with no variable keep no selection.
        /// </summary>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var comboBox = sender as ComboBox;

            var methodParameter = comboBox.DataContext as MethodParameter;

            var assignedVariable = methodParameter.Variable;

            if (assignedVariable == null)
                return;

            var indexOfName = comboBox.ItemsSource as List<DWVariable>;

            for (int i = 0; i < indexOfName.Count; i++)
            {
                var variableItem = indexOfName[i];

                if (variableItem.Name == methodParameter.Variable.Name) 
                {
                    comboBox.SelectedIndex = i;
                    break;
                }
            }
        }
	}
}
