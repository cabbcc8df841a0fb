// Stand-in for the workflow records of RalviVik.WAFServices.DataContracts.BpwDesignService (maker's WAF services
// data contracts): a workflow definition with its versions, the version's XML column (task view, publisher),
// its running instances and the users allowed to design and control it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public class WorkflowDefinition
	{
		public WorkflowDefinition()
		{
			XmlData = new WorkflowDefinitionXmlData();
		}

		[DataMember] public Guid Id { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string Description { get; set; }
		[DataMember] public RalviVikFileCabinet FileCabinet { get; set; }
		[DataMember] public string FileCabinetName { get; set; }
		[DataMember] public DateTime CreateDate { get; set; }
		[DataMember] public Guid CreateUserId { get; set; }
		[DataMember] public DateTime ModifyDate { get; set; }
		[DataMember] public Guid ModifyUserId { get; set; }
		[DataMember] public DateTime? DeleteDate { get; set; }
		/// <summary>The number of the workflow's newest version.</summary>
		[DataMember] public int CurrentWorkflowVersion { get; set; }
		[DataMember] public Guid PublishedVersionId { get; set; }
		/// <summary>The number of the published version as text; empty when none is published.</summary>
		[DataMember] public string PublishedVersion { get; set; }
		[DataMember] public int ActiveInstances { get; set; }
		[DataMember] public List<WorkflowVersion> WorkflowVersions { get; set; }
		[DataMember] public WorkflowDefinitionXmlData XmlData { get; set; }
	}

	/// <summary>The part of a workflow definition the server keeps as XML: the file cabinet it works on.</summary>
	[DataContract]
	public class WorkflowDefinitionXmlData : BaseXmlDataColumn
	{
		public WorkflowDefinitionXmlData()
		{
			FileCabinet = new ExternalEntity();
		}

		public WorkflowDefinitionXmlData(string xml)
			: this()
		{
			if (xml != null)
				FileCabinet = ((WorkflowDefinitionXmlData)Deserialize(xml)).FileCabinet;
		}

		[DataMember] public ExternalEntity FileCabinet { get; set; }

		public override string Serialize()
		{
			return Serialize(this);
		}

		public override object Deserialize(string xmlData)
		{
			return DeserializeGeneric<WorkflowDefinitionXmlData>(xmlData);
		}
	}

	[DataContract]
	public class WorkflowVersion
	{
		public WorkflowVersion()
		{
			XmlData = new WorkflowVersionXmlData();
			PublishSettings = new PublishSettings();
		}

		[DataMember] public Guid Id { get; set; }
		[DataMember] public Guid WorkflowId { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string Description { get; set; }
		[DataMember] public int Version { get; set; }
		[DataMember] public string Definition { get; set; }
		[DataMember] public bool Published { get; set; }
		/// <summary>The number of the version this one was published as; 0 when it is not published.</summary>
		[DataMember] public int PublishedVersion { get; set; }
		[DataMember] public DateTime PublishDate { get; set; }
		[DataMember] public Guid PublishUserId { get; set; }
		[DataMember] public DateTime CreateDate { get; set; }
		[DataMember] public Guid CreateUserId { get; set; }
		[DataMember] public DateTime ModifyDate { get; set; }
		[DataMember] public Guid ModifyUserId { get; set; }
		[DataMember] public DateTime AccessDate { get; set; }
		[DataMember] public Guid AccessUserId { get; set; }
		[DataMember] public string SystemActivityToken { get; set; }
		/// <summary>A PNG picture of the workflow.</summary>
		[DataMember] public MemoryStream ThumbnailStream { get; set; }
		[DataMember] public bool ReadOnly { get; set; }
		/// <summary>The role the reading user has on the workflow.</summary>
		[DataMember] public string UserRole { get; set; }
		[DataMember] public string[] ErrorsList { get; set; }
		[DataMember] public PublishSettings PublishSettings { get; set; }
		[DataMember] public WorkflowVersionXmlData XmlData { get; set; }

		/// <summary>Set by the designer when only the workflow's name was changed since the version was read.</summary>
		public bool IsOnlyWfNameChanged { get; set; }

		/// <summary>The running instances of this version, as the designer last counted them.</summary>
		public int WFInstancesCount { get; set; }
	}

	/// <summary>The part of a version the server keeps as XML: its task list view, who published and who last changed it.</summary>
	[DataContract]
	public class WorkflowVersionXmlData : BaseXmlDataColumn
	{
		public WorkflowVersionXmlData()
		{
			PublishUser = new ExternalEntity();
			ModifyUser = new ExternalEntity();
		}

		/// <summary>A null xml leaves every member at its default; otherwise the values are read from it.</summary>
		public WorkflowVersionXmlData(string xml)
			: this()
		{
			if (xml != null)
			{
				var data = (WorkflowVersionXmlData)Deserialize(xml);
				TaskViewDefinition = data.TaskViewDefinition;
				PublishUser = data.PublishUser;
				ModifyUser = data.ModifyUser;
			}
		}

		[DataMember] public DWTaskViewDefinition TaskViewDefinition { get; set; }
		[DataMember] public ExternalEntity PublishUser { get; set; }
		[DataMember] public ExternalEntity ModifyUser { get; set; }

		public override string Serialize()
		{
			return Serialize(this);
		}

		public override object Deserialize(string xmlData)
		{
			return DeserializeGeneric<WorkflowVersionXmlData>(xmlData);
		}
	}

	/// <summary>A running instance of a workflow version.</summary>
	[DataContract]
	public class Instance
	{
		[DataMember] public Guid InstanceId { get; set; }
		[DataMember] public int Version { get; set; }
		[DataMember] public int DocId { get; set; }
		[DataMember] public DateTime StartDate { get; set; }
	}

	[DataContract]
	public class WfVersionActiveInstances
	{
		[DataMember] public Guid WfVersionId { get; set; }
		[DataMember] public int ActiveInstancesCount { get; set; }
	}

	/// <summary>A user or role named in a workflow's permissions.</summary>
	[DataContract]
	public class RalviVikPrincipal
	{
		[DataMember] public Guid ID { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public ExternalEntityType PrincipalType { get; set; }
	}

	/// <summary>Who may design a workflow and who controls its instances.</summary>
	[DataContract]
	public class WorkflowPermissions
	{
		[DataMember] public Guid WorkflowId { get; set; }
		[DataMember] public List<RalviVikPrincipal> WFDesigners { get; set; }
		[DataMember] public List<RalviVikPrincipal> WFControllers { get; set; }
	}

	/// <summary>Order of a task list column.</summary>
	[DataContract]
	public enum SortOrder
	{
		[EnumMember] Ascending,
		[EnumMember] Descending
	}

	/// <summary>A column of the task list that a workflow shows its users.</summary>
	[DataContract]
	public class TaskViewColumn
	{
		[DataMember] public string Name { get; set; }
		[DataMember] public string PropertyName { get; set; }
		[DataMember] public DataTypeEnum PropertyType { get; set; }
		[DataMember] public int DecimalPlaces { get; set; }
		[DataMember] public bool IsForControllerOnly { get; set; }
	}

	/// <summary>The columns of a workflow's task list and the column it is sorted by.</summary>
	[DataContract]
	public class DWTaskViewDefinition
	{
		public DWTaskViewDefinition()
		{
			Columns = new List<TaskViewColumn>();
		}

		[DataMember] public List<TaskViewColumn> Columns { get; set; }
		/// <summary>The property name of the column the list is sorted by.</summary>
		[DataMember] public string SortByColumn { get; set; }
		[DataMember] public SortOrder Order { get; set; }

		public bool ContainsColumnProperty(string propertyName)
		{
			return Columns.Any(c => c.PropertyName == propertyName);
		}
	}
}
