using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Events;
using RalviVik.Bpw.DataContracts.Exceptions;
using RalviVik.Bpw.DataContracts.Services;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.WorkflowServer;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using Xunit;

namespace RalviVik.Bpw.Clients.Tests
{
	/// <summary>
	/// Each test instance adds its own two users with Guid-suffixed ids and names, so tests sharing
	/// the one server through the class fixture never see each other's users.
	/// </summary>
	public class BpwClientsTests : IClassFixture<WorkflowServerFixture>
	{
		private readonly WorkflowServerFixture fixture;
		private readonly string anna = "anna-" + Guid.NewGuid();
		private readonly string ben = "ben-" + Guid.NewGuid();
		private readonly string annaName = "Anna " + Guid.NewGuid();
		private readonly string benName = "Ben " + Guid.NewGuid();

		public BpwClientsTests(WorkflowServerFixture fixture)
		{
			this.fixture = fixture;
			fixture.Server.Service.AddUser(anna, annaName);
			fixture.Server.Service.AddUser(ben, benName);
		}

		/// <summary>
		/// Approve must stay first: FaultsOfTheServerReachTheCaller picks it as Decisions[0]. Every
		/// task is assigned to annaName.
		/// </summary>
		private TaskListItem CreateTask(Guid workflowId, params Field[] approveFields)
		{
			var decisions = new List<Decision>
			{
				new Decision { DecisionId = Guid.NewGuid(), DecisionLabel = "Approve", Fields = approveFields.ToList() },
				new Decision { DecisionId = Guid.NewGuid(), DecisionLabel = "Reject", Fields = new List<Field>() }
			};
			return fixture.Server.Service.CreateTask(workflowId, "Invoices", "Check invoice", annaName, Guid.NewGuid(), 7, decisions);
		}

		[Fact]
		public void TaskIsListedLockedConfirmedAndItsHistoryRead()
		{
			// A fresh workflow id per test keeps the count at one task, although other tests
			// create tasks on the same server.
			var workflowId = Guid.NewGuid();
			var created = CreateTask(workflowId, new Field { Label = "Amount", IsMandatory = true, DataType = DataTypeEnum.Decimal });
			var client = fixture.TaskListClient();

			var workflow = client.GetActiveWorkflows(anna, RoleType.CommonUser).Single(w => w.WorkflowId == workflowId);
			Assert.Equal(1, workflow.TaskCount);
			var page = client.GetTasks(anna, workflowId, RoleType.CommonUser, new ListInfo { PageSize = 10 });
			var task = Assert.Single(page.Tasks);
			Assert.Equal(created.TaskId, task.TaskId);

			// LockTask answers with the display name of whoever holds the lock, here the caller's
			// own.
			Assert.Equal(annaName, client.LockTask(anna, task.TaskId, true));
			var approve = client.GetTaskData(anna, task.TaskId).TaskData.Decisions.Single(d => d.DecisionLabel == "Approve");
			client.Confirm(anna, new ConfirmDecision
			{
				TaskId = task.TaskId,
				DecisionId = approve.DecisionId,
				Fields = new List<Field> { new Field { Label = "Amount", Value = 12.5m, DataType = DataTypeEnum.Decimal } }
			}, ActivityType.General);

			Assert.Empty(client.GetTasks(anna, workflowId, RoleType.CommonUser, new ListInfo()).Tasks);
			var history = client.GetDocumentWorkflowHistory(anna, task.InstanceId);
			// The history starts with the start entry, then one entry per decision under its
			// label.
			Assert.Equal(new[] { "Started", "Approve" }, history.Select(h => h.OperationTitle).ToArray());
			Assert.Equal(12.5m, history[1].Fields.Single().Value);
			client.Close();
		}

		[Fact]
		public void ReassignedTaskMovesToTheOtherUser()
		{
			var workflowId = Guid.NewGuid();
			var task = CreateTask(workflowId);
			var client = fixture.TaskListClient();

			client.Reassign(anna, task.TaskId, RoleType.CommonUser,
				new ReassignData { NextAssigned = new List<string> { benName }, ReassignTo = DataTypeEnum.User, Subject = "", Body = "" });

			// Reassign goes by display name; GetSingleTask gives null to a user the task no longer
			// belongs to.
			Assert.Null(client.GetSingleTask(anna, workflowId, RoleType.CommonUser, task.TaskId));
			Assert.Equal(benName, client.GetSingleTask(ben, workflowId, RoleType.CommonUser, task.TaskId).AssignedTo);
			Assert.Equal("Reassigned", client.GetDocumentWorkflowHistory(ben, task.InstanceId).Last().OperationTitle);
			client.Close();
		}

		[Fact]
		public void FaultsOfTheServerReachTheCaller()
		{
			var task = CreateTask(Guid.NewGuid(), new Field { Label = "Amount", IsMandatory = true });
			var client = fixture.TaskListClient();

			// The first argument of each call is the login token; the user ids added in the
			// constructor serve as tokens, and an unknown one faults.
			var badToken = Assert.Throws<FaultException<FaultData>>(() => client.GetTaskData("no such token", task.TaskId));
			Assert.Equal(ExceptionTypeEnum.InvalidLoginToken, badToken.Detail.ExceptionType);

			// A lock held by another user stays, and that user can't be overruled by a confirm.
			Assert.Equal(benName, client.LockTask(ben, task.TaskId, true));
			// The holder's name comes back, not the caller's, so the second LockTask doesn't take
			// the lock over.
			Assert.Equal(benName, client.LockTask(anna, task.TaskId, true));
			var approve = client.GetTaskData(anna, task.TaskId).TaskData.Decisions[0];
			var locked = Assert.Throws<FaultException<FaultData>>(() =>
				client.Confirm(anna, new ConfirmDecision { TaskId = task.TaskId, DecisionId = approve.DecisionId }, ActivityType.General));
			Assert.Equal(ExceptionTypeEnum.TaskLocked, locked.Detail.ExceptionType);

			// Ben holds the lock, so his confirm passes the lock check and fails instead on the
			// mandatory Amount left out.
			var missing = Assert.Throws<FaultException<FaultData>>(() =>
				client.Confirm(ben, new ConfirmDecision { TaskId = task.TaskId, DecisionId = approve.DecisionId }, ActivityType.General));
			Assert.Equal(ExceptionTypeEnum.AssignmentValueToFieldFailed, missing.Detail.ExceptionType);

			// A fault is an answer: the same client instance goes on working.
			Assert.Equal(CommunicationState.Opened, client.State);
			Assert.NotNull(client.GetSingleTask(anna, task.WorkflowId, RoleType.CommonUser, task.TaskId));
			client.Close();
		}

		[Fact]
		public void OnNewDocumentReachesTheServer()
		{
			var task = CreateTask(Guid.NewGuid());
			var fileCabinet = Guid.NewGuid();
			var client = fixture.NotificationClient();

			Assert.True(client.OnNewDocument(fileCabinet, "<Doc Id=\"7\"/>", task.TaskId));
			// An unknown task id gives false and leaves nothing in ReceivedDocuments, so Single
			// below holds.
			Assert.False(client.OnNewDocument(fileCabinet, "<Doc Id=\"8\"/>", Guid.NewGuid()));

			var received = fixture.Server.Service.ReceivedDocuments.Where(d => d.FileCabinetId == fileCabinet).ToList();
			Assert.Equal(task.TaskId, Assert.Single(received).TaskIdentifier);
			client.Close();
		}

		/// <summary>
		/// OnEvent runs on a channel thread: the lock guards the list and the AutoResetEvent wakes
		/// the waiting test.
		/// </summary>
		private class Callback : IEventBrokerCallback
		{
			public readonly List<EventData> Events = new List<EventData>();
			public readonly AutoResetEvent Received = new AutoResetEvent(false);

			public void OnEvent(EventData eventData)
			{
				lock (Events) Events.Add(eventData);
				Received.Set();
			}
		}

		[Fact]
		public void EventBrokerSubscriberReceivesTheServersEvents()
		{
			// A host of its own, so the subscriber sees only this test's events and the Abort
			// below touches no other test's server.
			using (var server = new WorkflowServerHost(WorkflowServerFixture.FreePort(), WorkflowServerFixture.FreePort()))
			{
				server.Open();
				var callback = new Callback();
				var proxy = new EventBrokerProxy(new InstanceContext(callback), WorkflowServerHost.CreateEventBrokerBinding(),
					new EndpointAddress(server.EventBrokerAddress));

				proxy.Subscribe();
				// Subscribe is one-way: wait until the server holds the subscription.
				for (int i = 0; i < 100 && server.Service.SubscriberCount == 0; i++)
					Thread.Sleep(50);
				// The wait above gives up after 100 × 50 ms = 5 s; an event raised before the
				// subscription is held can be missed, and WaitOne then fails.
				var task = server.Service.CreateTask(Guid.NewGuid(), "Invoices", "Check", "Anna", Guid.NewGuid(), 1, new List<Decision>());

				Assert.True(callback.Received.WaitOne(TimeSpan.FromSeconds(10)));
				// Single: the task creation must raise exactly one event.
				var created = callback.Events.Single();
				Assert.Equal(EventTypes.TaskCreated, created.EventType);
				Assert.Equal(task.InstanceId, created.InstanceId);
				// Under Mono a duplex channel's graceful Close hangs; the test leaves by Abort.
				proxy.Abort();
			}
		}
	}
}
