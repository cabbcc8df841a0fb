// Stand-in for WorkflowEditViewModel of the maker's workflow infrastructure, which can't be had: the view
// model of a workflow open for editing, as the designer's dialogs (DWDesignerDialog, TaskListDialog), the
// cue banner and the shell's tab template selector read it: the workflow's variables and document fields,
// its task list view, whether it is read-only and whether the empty-workflow banner shows. The designer
// itself only reads it (its own tabs use WorkflowVM).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	public class WorkflowEditViewModel : INotifyPropertyChanged
	{
		Visibility isBannerVisible = Visibility.Visible;
		bool isReadOnly;
		DWTaskViewDefinition taskViewDefinition;

		public WorkflowEditViewModel()
		{
			DynamicVariableCollection = new List<DWVariable>();
			DocumentFields = new List<DWVariable>();
			DocumentUserFields = new List<DWVariable>();
			UserVariables = new List<DWVariable>();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The workflow's own (global) variables.</summary>
		public IList<DWVariable> DynamicVariableCollection { get; set; }

		/// <summary>The fields of the workflow's file cabinet.</summary>
		public IList<DWVariable> DocumentFields { get; set; }

		/// <summary>The file-cabinet fields a user may fill.</summary>
		public IList<DWVariable> DocumentUserFields { get; set; }

		public IList<DWVariable> UserVariables { get; set; }

		public DWTaskViewDefinition TaskViewDefinition
		{
			get { return taskViewDefinition; }
			set { taskViewDefinition = value; OnPropertyChanged("TaskViewDefinition"); }
		}

		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set { isReadOnly = value; OnPropertyChanged("IsReadOnly"); }
		}

		/// <summary>Whether the banner of an empty workflow shows.</summary>
		public Visibility IsBannerVisible
		{
			get { return isBannerVisible; }
			set { isBannerVisible = value; OnPropertyChanged("IsBannerVisible"); }
		}

		void OnPropertyChanged(string name)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}
	}
}
