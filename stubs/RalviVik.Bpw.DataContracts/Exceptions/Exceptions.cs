// Stand-in for RalviVik.Bpw.DataContracts.Exceptions (maker's workflow server contracts): the fault a workflow
// server operation sends back (FaultData), and the server-side exception it is made from.
using System;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Properties;

namespace RalviVik.Bpw.DataContracts.Exceptions
{
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public enum ExceptionTypeEnum
	{
		[EnumMember] DwWorkflowServer,
		[EnumMember] AssignmentValueToFieldFailed,
		[EnumMember] InvalidLoginToken,
		[EnumMember] TaskNotFound,
		[EnumMember] TaskLocked
	}

	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class FaultData
	{
		[DataMember] public ExceptionTypeEnum ExceptionType { get; set; }
		[DataMember] public string Message { get; set; }
	}

	[Serializable]
	public class BpWfServerException : Exception
	{
		public ExceptionTypeEnum ExceptionType { get; private set; }

		public BpWfServerException(ExceptionTypeEnum exceptionType, string message, Exception innerException)
			: base(message, innerException)
		{
			ExceptionType = exceptionType;
		}

		public BpWfServerException(ExceptionTypeEnum exceptionType, string message)
			: base(message)
		{
			ExceptionType = exceptionType;
		}

		/// <summary>The fault data sent to the client for this exception.</summary>
		public FaultData ToFaultData()
		{
			return new FaultData { ExceptionType = ExceptionType, Message = Message };
		}
	}
}
