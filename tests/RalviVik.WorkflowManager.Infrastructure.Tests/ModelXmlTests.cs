using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RalviVik.BPW.Infrastructure;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.FileCabinet.Settings;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using Xunit;

namespace RalviVik.WorkflowManager.Infrastructure.Tests
{
	public class ModelXmlTests
	{
		private static T RoundTrip<T>(T value)
		{
			var serializer = new XmlSerializer(typeof(T));
			var text = new StringWriter();
			serializer.Serialize(text, value);
			return (T)serializer.Deserialize(new StringReader(text.ToString()));
		}

		[Fact]
		public void VariableKeepsItsTypesThroughItsOwnXml()
		{
			var variable = new DWVariable
			{
				Name = "DW_INVOICE_DATE",
				DisplayName = "Invoice date",
				ValueType = typeof(DateTime),
				RalviVikDBName = "INVOICE_DATE",
				RalviVikType = RalviVikType.Date,
				AdditionalParameter = 10,
				IsFCSystemField = true
			};

			var read = RoundTrip(variable);

			Assert.Equal("DW_INVOICE_DATE", read.Name);
			Assert.Equal(typeof(DateTime), read.ValueType);
			Assert.Equal(RalviVikType.Date, read.RalviVikType);
			Assert.Equal(10, read.AdditionalParameter);
			Assert.True(read.IsFCSystemField);

			var bare = RoundTrip(new DWVariable { Name = "GV_X" });
			Assert.Null(bare.RalviVikType);
			Assert.Null(bare.AdditionalParameter);
		}

		[Fact]
		public void TaskListRecordKeepsItsTaskDataInTheXmlColumn()
		{
			var decision = new Decision
			{
				DecisionId = Guid.NewGuid(),
				DecisionLabel = "Approve",
				Fields = new List<Field> { new Field { Label = "Amount", Value = 12.5m, DataType = DataTypeEnum.Decimal, IsMandatory = true } }
			};
			var record = new TaskListXmlData
			{
				CompositeTaskData = new CompositeTaskData
				{
					TaskData = new TaskData { Decisions = new List<Decision> { decision }, StampSettings = new StampSettings { Mode = StampMode.Sidecar } }
				}
			};

			var read = new TaskListXmlData(record.Serialize());

			var readDecision = read.CompositeTaskData.TaskData.Decisions.Single();
			Assert.Equal(decision.DecisionId, readDecision.DecisionId);
			Assert.Equal(12.5m, readDecision.Fields.Single().Value);
			Assert.Equal(StampMode.Sidecar, read.CompositeTaskData.TaskData.StampSettings.Mode);
		}

		[Fact]
		public void RecordsFillTheirPeopleFromTheLookup()
		{
			var anna = new ExternalEntity { Guid = Guid.NewGuid(), Name = "Anna", EntityType = ExternalEntityType.User };
			ExternalEntity.RefreshDelegate lookup = e => e.Name == "Anna" || e.Guid == anna.Guid ? anna : null;

			var locked = new LockedTaskXmlData(new LockedTaskXmlData { LockedByUser = new ExternalEntity { Name = "Anna" } }.Serialize());
			locked.RefreshExternalEntities(lookup);
			Assert.Equal(anna.Guid, locked.LockedByUser.Guid);

			var task = new UserTaskXmlData(new UserTaskXmlData
			{
				User = new ExternalEntity { Guid = anna.Guid },
				Controller = new ExternalEntity { Name = "Nobody" },
				DecisionId = Guid.NewGuid(),
				FieldValues = new List<FieldValue> { new FieldValue { Name = "Amount", Value = 3 } }
			}.Serialize());
			task.RefreshExternalEntities(lookup);
			Assert.Equal("Anna", task.User.Name);
			Assert.Equal(Guid.Empty, task.Controller.Guid);
			Assert.Equal(3, task.FieldValues.Single().Value);
		}

		[Fact]
		public void InstanceRecordReadsBackItsViewAndStop()
		{
			var record = new InstanceXmlData
			{
				TaskView = new DWTaskView { Values = new List<object> { "Invoice 7", 12 } },
				StopWorkflowInfo = new StopWorkflowInfo { User = new ExternalEntity { Name = "Anna" } }
			};
			record.ContextProperties.Add(new FieldValue { Name = "GV_AMOUNT", Value = 3 });

			var read = new InstanceXmlData(record.Serialize());

			Assert.Equal(new object[] { "Invoice 7", 12 }, read.TaskView.Values.ToArray());
			Assert.Equal("Anna", read.StopWorkflowInfo.User.Name);
		}

		[Fact]
		public void InstanceRecordKeepsItsContextProperties()
		{
			var record = new InstanceXmlData();
			record.ContextProperties.Add(new FieldValue { Name = "GV_AMOUNT", Value = 3 });

			var read = new InstanceXmlData(record.Serialize());

			Assert.Equal("GV_AMOUNT", read.ContextProperties.Single().Name);
			Assert.Equal(3, read.ContextProperties.Single().Value);
		}

		[Fact]
		public void FormFieldCopyKeepsItsValue()
		{
			// Built without its default constructor, whose NoneDataHandler needs WF4 (not in Mono).
			var field = (DWFormField)FormatterServices.GetUninitializedObject(typeof(DWFormField));
			field.ValueType = typeof(int);
			field.Value = 7;

			var copy = new DWFormField(field);

			Assert.Equal(7, copy.Value);
		}

		[Fact]
		public void ActivityRecordKeepsItsOverdueAndTimeout()
		{
			var record = new WorkflowActivityXmlData();
			record.Overdue.Time = 2;
			record.TimeOut.Time = 5;

			var read = new WorkflowActivityXmlData(record.Serialize());

			Assert.Equal(2, read.Overdue.Time);
			Assert.Equal(5, read.TimeOut.Time);
		}
	}
}
