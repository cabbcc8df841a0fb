// Stand-in for the step activities of the maker's activity library (RalviVik.Activities), which can't be
// had: the toolbox's task, parallel task, assign-to, if/else, e-mail, external code, export to XML and
// assign data steps and the workflow's flowchart, with the properties the designer edits.
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.Activities
{
	/// <summary>A user task: the general task with its form, decisions and times.</summary>
	public class GeneralTaskActivity : BaseFlowNode, ICreateVariableActivity
	{
		public GeneralTaskActivity()
		{
			DWGeneralTask = new DWGeneralTask();
		}

		public DWGeneralTask DWGeneralTask { get; set; }

		/// <summary>The variables the form fields of the task's decisions write to.</summary>
		public DWVariable[] GlobalVariables
		{
			get
			{
				return (DWGeneralTask.TaskOutput ?? new List<DWTaskOutput>())
					.SelectMany(o => o.OutputFields ?? new List<DWFormField>())
					.Where(f => !string.IsNullOrEmpty(f.VariableName))
					.Select(Globals.FormFieldToDWVariable)
					.ToArray();
			}
		}
	}

	/// <summary>A task given to several users at once: the users it goes to, as in the assign-to step.</summary>
	public class ParallelTaskActivity : GeneralTaskActivity
	{
		public ArrayList AssignToEntries { get; set; }
		public Type AssignToEntriesType { get; set; }
		public string SelectionTypeID { get; set; }
	}

	/// <summary>The assign-to step: who the next tasks go to.</summary>
	public class UsersActivity : BaseFlowNode
	{
		/// <summary>The users, roles or rules chosen.</summary>
		public ArrayList AssignToEntries { get; set; }

		/// <summary>The type of the entries chosen (user, role, substitution rule).</summary>
		public Type AssignToEntriesType { get; set; }

		/// <summary>The id of the list the entries were chosen from, as text.</summary>
		public string SelectionTypeID { get; set; }
	}

	/// <summary>The if/else step: a condition and its two exits.</summary>
	public class ConditionTaskActivity : BaseFlowNode
	{
		public ConditionTaskActivity()
		{
			ThenExit = new OutputPath { OutputId = Guid.NewGuid(), OutputName = "Then" };
			ElseExit = new OutputPath { OutputId = Guid.NewGuid(), OutputName = "Else" };
		}

		public string Condition { get; set; }
		public OutputPath ThenExit { get; set; }
		public OutputPath ElseExit { get; set; }

		public override List<OutputPath> GetPaths()
		{
			return new List<OutputPath> { ThenExit, ElseExit };
		}
	}

	/// <summary>The e-mail step: the mail it sends.</summary>
	public class EmailActivity : BaseFlowNode
	{
		public EmailActivity()
		{
			EmailSettings = new SendEmailSettings();
		}

		public SendEmailSettings EmailSettings { get; set; }
	}

	/// <summary>The external code step: the web service method it calls.</summary>
	public class ExtCodeActivity : BaseFlowNode
	{
		public ExtCodeActivity()
		{
			WebServiceDetails = new DWExtWebService();
		}

		public DWExtWebService WebServiceDetails { get; set; }
	}

	/// <summary>The step that exports the workflow's data to an XML file: the entries exported and the file.</summary>
	public class ExportToXmlActivity : BaseFlowNode
	{
		public ArrayList AssignToEntries { get; set; }
		public string XmlFilePath { get; set; }
	}

	/// <summary>The step that assigns values to variables and fields.</summary>
	public class AssignDataActivity : BaseFlowNode
	{
		public AssignDataActivity()
		{
			AssignData = new List<Assignment>();
		}

		public List<Assignment> AssignData { get; set; }
	}

	/// <summary>The workflow's flowchart: its steps, run one after another.</summary>
	public class DWFlowchart : BaseFlowNode
	{
		readonly Collection<Activity> children = new Collection<Activity>();
		readonly Variable<int> next = new Variable<int>();

		public Collection<Activity> Children
		{
			get { return children; }
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			metadata.SetChildrenCollection(children);
			metadata.AddImplementationVariable(next);
		}

		protected override void Execute(NativeActivityContext context)
		{
			ScheduleNext(context);
		}

		void ScheduleNext(NativeActivityContext context)
		{
			int index = next.Get(context);
			if (index < children.Count)
			{
				next.Set(context, index + 1);
				context.ScheduleActivity(children[index], OnStepCompleted);
			}
		}

		void OnStepCompleted(NativeActivityContext context, ActivityInstance completed)
		{
			ScheduleNext(context);
		}
	}
}
