// Stand-in for RalviVik.WAFServices.Behaviours (maker's WAF services client library): keeps the cookies a
// service sets and sends them back on the client's later calls, so its session follows the client.
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace RalviVik.WAFServices.Behaviours
{
	public static class CookieBehaviourExtensions
	{
		public static void ApplyCokieBehaviour<T>(this ClientBase<T> client) where T : class
		{
			if (!client.Endpoint.EndpointBehaviors.Contains(typeof(CookieBehaviour)))
				client.Endpoint.EndpointBehaviors.Add(new CookieBehaviour());
		}
	}

	public class CookieBehaviour : IEndpointBehavior, IClientMessageInspector
	{
		private readonly object sync = new object();
		private string cookie;

		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
		public void Validate(ServiceEndpoint endpoint) { }

		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			clientRuntime.MessageInspectors.Add(this);
		}

		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
			string current;
			lock (sync)
				current = cookie;
			if (current == null)
				return null;
			object value;
			HttpRequestMessageProperty http;
			if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out value))
				http = (HttpRequestMessageProperty)value;
			else
			{
				http = new HttpRequestMessageProperty();
				request.Properties.Add(HttpRequestMessageProperty.Name, http);
			}
			http.Headers[HttpRequestHeader.Cookie] = current;
			return null;
		}

		public void AfterReceiveReply(ref Message reply, object correlationState)
		{
			object value;
			if (!reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out value))
				return;
			var setCookie = ((HttpResponseMessageProperty)value).Headers[HttpResponseHeader.SetCookie];
			if (!string.IsNullOrEmpty(setCookie))
				lock (sync)
					cookie = setCookie.Split(';')[0];
		}
	}
}
