// Stand-in for the workflow activities of the maker's activity library (RalviVik.Activities), which can't be
// had: the WF4 activity classes the designer (016) places in its toolbox and edits. They carry the
// properties the designer reads and writes; what a step does when it runs is the workflow server's work,
// not the designer's, so each step completes when it runs and the flowchart runs its steps in order.
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.Activities
{
	/// <summary>A step of the workflow flowchart: an activity with its own id and exits.</summary>
	public abstract class BaseFlowNode : NativeActivity, IFlowNode
	{
		protected BaseFlowNode()
		{
			UniqueID = Guid.NewGuid();
		}

		public Guid UniqueID { get; set; }

		List<OutputPath> _exits;

		/// <summary>The exits of the step; a step without own exits has one default exit with its id.</summary>
		public List<OutputPath> Exits
		{
			get
			{
				if (_exits == null)
					_exits = GetPaths();
				return _exits;
			}
			set { _exits = value; }
		}

		public virtual List<OutputPath> GetPaths()
		{
			return new List<OutputPath> { new OutputPath { OutputId = UniqueID, OutputName = FlowchartStep.ExitName } };
		}

		Guid IFlowNode.UId
		{
			get { return UniqueID; }
			set { UniqueID = value; }
		}

		Activity IFlowNode.ActionNode
		{
			get { return this; }
		}

		protected override void Execute(NativeActivityContext context)
		{
		}
	}

	/// <summary>A step that declares workflow variables of its own.</summary>
	public interface ICreateVariableActivity
	{
		DWVariable[] GlobalVariables { get; }
	}
}
