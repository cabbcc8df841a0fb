// Stand-in for the debug action data of the maker's activity library (RalviVik.Activities), which can't be
// had: what a workflow step reports to the designer's debugger when it waits for a decision, receives
// one, reassigns or times out.
using System;
using System.Collections.Generic;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.Activities
{
	[Serializable]
	public abstract class WorkflowStepActionDataBase
	{
		/// <summary>The id of the step's action.</summary>
		public Guid ActionId { get; set; }
	}

	/// <summary>A task waits for its users to choose a decision.</summary>
	[Serializable]
	public class WaitForChooseDecisionActionData : WorkflowStepActionDataBase
	{
		public WaitForChooseDecisionActionData()
		{
			AssignedUsers = new List<DWUser>();
		}

		public List<DWUser> AssignedUsers { get; set; }

		/// <summary>The task whose decisions are offered.</summary>
		public DWGeneralTask GeneralTaskData { get; set; }
	}

	[Serializable]
	public class ReceivedChooseDecisionActionData : WorkflowStepActionDataBase
	{
	}

	[Serializable]
	public class ReAssignActionData : WorkflowStepActionDataBase
	{
	}

	[Serializable]
	public class TimeoutActionData : WorkflowStepActionDataBase
	{
	}
}
