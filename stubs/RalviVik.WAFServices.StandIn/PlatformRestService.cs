// Stand-in for the maker's platform REST service (HTTP on 127.0.0.1): serves the workflow graph the designer
// walks (organizations, workflow service, workflows, tasks, document rights, web viewer URL) as XML with
// hypermedia links, takes only login tokens the stand-in settings service gave out, and checks the XML
// bodies of the POSTs it is sent (stop instances, resume credentials, document rights).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using RalviVik.Platform.Bpw.Schemas;
using RalviVik.Platform.ServerClient.Organization;
using RalviVik.Services.Http.Client;

namespace RalviVik.WAFServices.StandIn
{
	public class PlatformRestService : IDisposable
	{
		/// <summary>A workflow of the stand-in: who controls it, its open tasks and what was done to it.</summary>
		public class WorkflowEntry
		{
			public Guid Id = Guid.NewGuid();
			public string Name;
			public Guid FileCabinetId = Guid.NewGuid();
			public bool HasCredentialActivities;
			public List<string> Controllers = new List<string>();
			public List<TaskEntry> Tasks = new List<TaskEntry>();
			public List<string> ResumeCredentials = new List<string>();
			public List<string> StoppedInstances = new List<string>();
		}

		public class TaskEntry
		{
			public Guid Id = Guid.NewGuid();
			public Guid InstanceId = Guid.NewGuid();
			public int DocId;
			public string AssignedTo;
		}

		private const string Prefix = "/Platform/";
		private readonly HttpListener listener = new HttpListener();
		private readonly SettingsService settings;
		private readonly object sync = new object();
		private readonly List<WorkflowEntry> workflows = new List<WorkflowEntry>();
		private Thread thread;

		public PlatformRestService(int port, SettingsService settings)
		{
			this.settings = settings;
			BaseAddress = string.Format("http://127.0.0.1:{0}{1}", port, Prefix);
			listener.Prefixes.Add(BaseAddress);
		}

		public string BaseAddress { get; private set; }

		public WorkflowEntry AddWorkflow(string name)
		{
			var workflow = new WorkflowEntry { Name = name };
			lock (sync)
				workflows.Add(workflow);
			return workflow;
		}

		public void Start()
		{
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "Platform stand-in" };
			thread.Start();
		}

		public void Dispose()
		{
			try { listener.Close(); } catch (Exception) { }
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				try { Answer(context); }
				catch (Exception ex) { Reply(context, 500, "text/plain", ex.Message); }
			}
		}

		private class HttpError : Exception
		{
			public readonly int Status;
			public HttpError(int status, string message) : base(message) { Status = status; }
		}

		private static Link Link(string rel, string href)
		{
			return new Link { rel = rel, href = href };
		}

		private static void Reply(HttpListenerContext context, int status, string contentType, string body)
		{
			try
			{
				var bytes = Encoding.UTF8.GetBytes(body);
				context.Response.StatusCode = status;
				context.Response.ContentType = contentType + "; charset=utf-8";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
			catch (Exception) { }
		}

		private static string Xml<T>(T value)
		{
			var bytes = new MemoryStream();
			using (var writer = new StreamWriter(bytes, new UTF8Encoding(false)))
				new XmlSerializer(typeof(T)).Serialize(writer, value);
			return Encoding.UTF8.GetString(bytes.ToArray());
		}

		/// <summary>The POSTed body as T; a body that isn't XML of that kind is a bad request.</summary>
		private static T Body<T>(HttpListenerRequest request) where T : class
		{
			if (request.ContentType == null || !request.ContentType.StartsWith("application/xml"))
				throw new HttpError(415, "The body must be application/xml.");
			try
			{
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
					return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
			}
			catch (InvalidOperationException)
			{
				throw new HttpError(400, "The body is not a " + typeof(T).Name + ".");
			}
		}

		private void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			var authorization = request.Headers["Authorization"] ?? string.Empty;
			var token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : null;
			var session = settings.SessionOfToken(token);
			if (session == null)
			{
				Reply(context, 401, "text/plain", "No valid login token.");
				return;
			}
			var path = request.Url.AbsolutePath.Substring(Prefix.Length).Trim('/').Split('/');
			try
			{
				lock (sync)
				{
					string xml = Route(request, path, session, token);
					if (xml.StartsWith("<?xml"))
						Reply(context, 200, "application/xml", xml);
					else
						Reply(context, 200, "text/plain", xml);
				}
			}
			catch (HttpError error)
			{
				Reply(context, error.Status, "text/plain", error.Message);
			}
		}

		private WorkflowEntry WorkflowOf(string id)
		{
			var workflow = workflows.FirstOrDefault(w => w.Id.ToString() == id);
			if (workflow == null)
				throw new HttpError(404, "No workflow " + id + ".");
			return workflow;
		}

		private Workflow Resource(WorkflowEntry w, string user)
		{
			string self = Prefix + "Bpw/Workflows/" + w.Id;
			return new Workflow
			{
				Id = w.Id.ToString(),
				Name = w.Name,
				FileCabinetId = w.FileCabinetId.ToString(),
				TasksCount = w.Tasks.Count(t => t.AssignedTo == user),
				Links = new[] { Link("tasks", self + "/Tasks"), Link("resumeCredentials", self + "/ResumeCredentials"), Link("stopInstances", self + "/StopInstances") }
			};
		}

		private string Route(HttpListenerRequest request, string[] path, RalviVik.WAFServices.ClientServiceSession session, string token)
		{
			string user = session.UserName;
			bool get = request.HttpMethod == "GET", post = request.HttpMethod == "POST";
			if (get && path.Length == 1 && path[0] == "Organizations")
			{
				return Xml(new Organizations
				{
					Organization = new List<Organization>
					{
						new Organization
						{
							Id = session.OrganizationGuid.ToString(),
							Name = session.Organization,
							Links = new[] { Link("bpwService", Prefix + "Organizations/" + session.OrganizationGuid + "/Bpw") }
						}
					}
				});
			}
			if (get && path.Length == 3 && path[0] == "Organizations" && path[2] == "Bpw")
			{
				return Xml(new BpwService
				{
					IsController = workflows.Any(w => w.Controllers.Contains(user)),
					TasksCount = workflows.Sum(w => w.Tasks.Count(t => t.AssignedTo == user)),
					Links = new[]
					{
						Link("designerWorkflows", Prefix + "Bpw/Workflows?role=designer"),
						Link("controllerWorkflows", Prefix + "Bpw/Workflows?role=controller"),
						Link("commonUserWorkflows", Prefix + "Bpw/Workflows?role=user")
					}
				});
			}
			if (get && path.Length == 2 && path[0] == "Bpw" && path[1] == "Workflows")
			{
				var role = request.QueryString["role"];
				IEnumerable<WorkflowEntry> listed =
					role == "designer" ? workflows.Where(w => w.HasCredentialActivities)
					: role == "controller" ? workflows.Where(w => w.Controllers.Contains(user))
					: workflows.Where(w => w.Tasks.Any(t => t.AssignedTo == user));
				return Xml(new Workflows { Workflow = listed.Select(w => Resource(w, user)).ToList() });
			}
			if (path.Length == 4 && path[0] == "Bpw" && path[1] == "Workflows")
			{
				var workflow = WorkflowOf(path[2]);
				if (get && path[3] == "Tasks")
				{
					var visible = workflow.Controllers.Contains(user) ? workflow.Tasks : workflow.Tasks.Where(t => t.AssignedTo == user).ToList();
					return Xml(new Tasks
					{
						TotalCount = visible.Count,
						Task = visible.Select(t => new Task
						{
							Id = t.Id.ToString(),
							InstanceId = t.InstanceId.ToString(),
							DwVerId = t.DocId,
							Links = new[] { Link("documentRights", Prefix + "Bpw/Tasks/" + t.Id + "/DocumentRights") }
						}).ToList()
					});
				}
				if (post && path[3] == "ResumeCredentials")
				{
					var credentials = Body<StringParameter>(request);
					if (settings.SessionOfToken(credentials.Parameter) == null)
						throw new HttpError(400, "The credentials are not a valid login token.");
					workflow.ResumeCredentials.Add(credentials.Parameter);
					return "Resumed";
				}
				if (post && path[3] == "StopInstances")
				{
					if (!workflow.Controllers.Contains(user))
						throw new HttpError(403, "Only a controller of the workflow stops its instances.");
					var instances = Body<StringList>(request).Strings ?? new List<string>();
					var unknown = instances.Where(i => !workflow.Tasks.Any(t => t.InstanceId.ToString() == i)).ToList();
					if (unknown.Count > 0)
						throw new HttpError(400, "Not instances of the workflow: " + string.Join(", ", unknown));
					workflow.Tasks.RemoveAll(t => instances.Contains(t.InstanceId.ToString()));
					workflow.StoppedInstances.AddRange(instances);
					return instances.Count.ToString();
				}
			}
			if (path.Length == 4 && path[0] == "Bpw" && path[1] == "Tasks")
			{
				var workflow = workflows.FirstOrDefault(w => w.Tasks.Any(t => t.Id.ToString() == path[2]));
				if (workflow == null)
					throw new HttpError(404, "No task " + path[2] + ".");
				var task = workflow.Tasks.First(t => t.Id.ToString() == path[2]);
				string self = Prefix + "Bpw/Tasks/" + task.Id;
				if (post && path[3] == "DocumentRights")
				{
					var fileCabinet = Body<StringParameter>(request);
					if (fileCabinet.Parameter != workflow.FileCabinetId.ToString())
						throw new HttpError(403, "The document is not in file cabinet " + fileCabinet.Parameter + ".");
					return Xml(new BpwDocument
					{
						DocId = task.DocId,
						FileCabinetId = workflow.FileCabinetId.ToString(),
						Links = new[] { Link("urlIntegration", self + "/UrlIntegration") }
					});
				}
				if (get && path[3] == "UrlIntegration")
				{
					var viewer = string.Format("{0}://{1}/WebClient/Integration?fc={2}&did={3}&lt={4}", request.Url.Scheme, request.Url.Authority,
						workflow.FileCabinetId, task.DocId, Uri.EscapeDataString(token));
					return Xml(new StringParameter { Parameter = viewer });
				}
			}
			throw new HttpError(404, "Nothing at " + request.HttpMethod + " " + request.Url.AbsolutePath + ".");
		}
	}
}
