// Stand-in for RalviVik.Bpw.DataContracts.TaskList (maker's workflow server contracts): the task list, task,
// decision, field, stamp and history data that the task-list service passes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Properties;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Bpw.DataContracts.TaskList
{
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class UserSessionInfo
	{
		[DataMember] public Guid UserId { get; set; }
		[DataMember] public string UserName { get; set; }
		[DataMember] public RoleType RoleType { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class WorkflowInformation
	{
		[DataMember] public Guid WorkflowId { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public int TaskCount { get; set; }
	}

	/// <summary>Which page of a task list to read.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class ListInfo
	{
		[DataMember] public int PageIndex { get; set; }
		[DataMember] public int PageSize { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class TaskListPage
	{
		[DataMember] public List<TaskListItem> Tasks { get; set; }
		[DataMember] public int TotalCount { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class TaskListItem
	{
		[DataMember] public Guid TaskId { get; set; }
		[DataMember] public Guid InstanceId { get; set; }
		[DataMember] public Guid WorkflowId { get; set; }
		[DataMember] public string ActivityName { get; set; }
		[DataMember] public Guid FileCabinetId { get; set; }
		[DataMember] public int DocId { get; set; }
		[DataMember] public string AssignedTo { get; set; }
		[DataMember] public bool IsRead { get; set; }
		[DataMember] public string LockedBy { get; set; }
		[DataMember] public DateTime ReceivedOn { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class FieldEntryMask
	{
		[DataMember] public Guid FieldMaskGuid { get; set; }
		[DataMember] public int ID { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string ErrorText { get; set; }
		[DataMember] public string RegularExpression { get; set; }
		/// <summary>An example of a text the mask accepts.</summary>
		[DataMember] public string SampleEditText { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	[KnownType(typeof(Field))]
	[KnownType(typeof(List<ExternalEntity>))]
	[KnownType(typeof(Common.SelectListItem))]
	public class BaseField
	{
		[DataMember] public string Label { get; set; }
		[DataMember] public object Value { get; set; }
		[DataMember] public DataTypeEnum DataType { get; set; }
		[DataMember] public int AdditionalParameter { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class Field : BaseField, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>The kind of entity the field's values name, after its data type.</summary>
		public ExternalEntityType ValueExternalEntityType
		{
			get
			{
				switch (DataType)
				{
					case DataTypeEnum.User:
					case DataTypeEnum.SingleUser:
					case DataTypeEnum.UserOfGroup:
					case DataTypeEnum.UsersFromGroup:
						return ExternalEntityType.RalviVikUser;
					case DataTypeEnum.Role:
					case DataTypeEnum.Roles:
					case DataTypeEnum.SingleRole:
						return ExternalEntityType.Role;
					case DataTypeEnum.Rule:
					case DataTypeEnum.SubstitutionRule:
					case DataTypeEnum.SubstitutionRules:
						return ExternalEntityType.SubstitutionRule;
					default:
						return ExternalEntityType.ExternalList;
				}
			}
		}

		[DataMember] public int FieldId { get; set; }
		[DataMember] public string Description { get; set; }
		[DataMember] public FieldEntryMask FieldMask { get; set; }
		[DataMember] public bool IsMandatory { get; set; }
		[DataMember] public bool IsMultiselect { get; set; }
		[DataMember] public bool IsSelectListOnly { get; set; }
		[DataMember] public Guid SelectListGuid { get; set; }
		[DataMember] public Guid FilterGuid { get; set; }
		[DataMember] public string VariableName { get; set; }
		[DataMember] public List<ExternalEntity> MultiValue { get; set; }
	}

	/// <summary>A named value of a workflow instance's context.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class FieldValue
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public object Value { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class Decision
	{
		[DataMember] public Guid DecisionId { get; set; }
		[DataMember] public string DecisionLabel { get; set; }
		[DataMember] public string Description { get; set; }
		[DataMember] public string DecisionColor { get; set; }
		[DataMember] public List<Field> Fields { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class StampSettings
	{
		[DataMember] public StampMode Mode { get; set; }
		[DataMember] public bool SetStampAuto { get; set; }
		[DataMember] public string WfStepName { get; set; }

		public StampSettings Copy()
		{
			return (StampSettings)MemberwiseClone();
		}
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class TaskData
	{
		[DataMember] public StampSettings StampSettings { get; set; }
		[DataMember] public List<Decision> Decisions { get; set; }
		[DataMember] public string ActivityDescription { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class CompositeTaskData
	{
		[DataMember] public TaskData TaskData { get; set; }
	}

	/// <summary>The decision a user takes on a task, with the values of its fields.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class ConfirmDecision
	{
		[DataMember] public Guid TaskId { get; set; }
		[DataMember] public Guid DecisionId { get; set; }
		[DataMember] public List<Field> Fields { get; set; }
		[DataMember] public bool IsStamp { get; set; }
		[DataMember] public Guid TransactionId { get; set; }
	}

	/// <summary>A stamp prepared for a decision, held until it is committed or rolled back.</summary>
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class ProtoStamp
	{
		[DataMember] public Guid TransactionId { get; set; }
		[DataMember] public string DecisionLabel { get; set; }
		[DataMember] public List<Field> Fields { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class ReassignData
	{
		[DataMember] public List<string> NextAssigned { get; set; }
		[DataMember] public DataTypeEnum ReassignTo { get; set; }
		[DataMember] public string Subject { get; set; }
		[DataMember] public string Body { get; set; }
		[DataMember] public bool SendEmail { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class DocumentWorkflowMetadata
	{
		[DataMember] public Guid InstanceId { get; set; }
		[DataMember] public string WorkflowName { get; set; }
		[DataMember] public string WorkflowVersion { get; set; }
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class DocumentWorkflowHistoryStep
	{
		[DataMember] public int StepNumber { get; set; }
		[DataMember] public string ActivityName { get; set; }
		[DataMember] public string UserName { get; set; }
		[DataMember] public Guid TaskId { get; set; }
		[DataMember] public string OperationTitle { get; set; }
		[DataMember] public DateTime StepDate { get; set; }
		[DataMember] public List<BaseField> Fields { get; set; }
	}
}
