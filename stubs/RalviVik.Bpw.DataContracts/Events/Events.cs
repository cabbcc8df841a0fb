// Stand-in for RalviVik.Bpw.DataContracts.Events (maker's workflow server contracts): the workflow events the
// server queues and the event broker hands to its subscribers.
using System;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Properties;

namespace RalviVik.Bpw.DataContracts.Events
{
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum EventTypes
	{
		[EnumMember] TaskCreated,
		[EnumMember] TaskConfirmed,
		[EnumMember] TaskReassigned,
		[EnumMember] TaskLocked,
		[EnumMember] WorkflowStopped,
		[EnumMember] Error
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class EventData
	{
		[DataMember] public EventTypes EventType { get; set; }
		[DataMember] public Guid InstanceId { get; set; }
		[DataMember] public Guid ActionId { get; set; }
		[DataMember] public Guid UserId { get; set; }
	}
}
