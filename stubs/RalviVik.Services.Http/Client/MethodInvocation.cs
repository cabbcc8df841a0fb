// Stand-in for RalviVik.Services.Http.Client.MethodInvocation/DeserializedHttpResponse of the maker's REST
// client library: follows a resource's link with its HttpClient, and reads the answer as text, as a stream
// or with XmlSerializer; every resource in the answer gets the HttpClient to follow its own links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace RalviVik.Services.Http.Client
{
	public class DeserializedHttpResponse<T>
	{
		public DeserializedHttpResponse(T content, HttpResponseMessage response)
		{
			Content = content;
			Response = response;
		}

		public T Content { get; private set; }
		public HttpResponseMessage Response { get; private set; }

		public static implicit operator T(DeserializedHttpResponse<T> response)
		{
			return response.Content;
		}
	}

	public static class MethodInvocation
	{
		public static Task<DeserializedHttpResponse<T>> Get<T>(IRelationsWithProxy source, string rel, params string[] accept)
		{
			return SendRequest<T>(source.Proxy, new HttpRequestMessage(HttpMethod.Get, RelationUri(source, rel)), accept);
		}

		public static Task<DeserializedHttpResponse<TResponse>> Send<TResponse, TRequest>(IRelationsWithProxy source, string rel,
			HttpMethod method, string contentType, TRequest data, params string[] accept)
		{
			var request = new HttpRequestMessage(method, RelationUri(source, rel));
			var body = new MemoryStream();
			new XmlSerializer(typeof(TRequest)).Serialize(body, data);
			request.Content = new ByteArrayContent(body.ToArray());
			request.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType) { CharSet = "utf-8" };
			return SendRequest<TResponse>(source.Proxy, request, accept);
		}

		/// <summary>GETs an address with the client and reads the answer as T.</summary>
		public static Task<DeserializedHttpResponse<T>> GetFrom<T>(HttpClient proxy, string uri, params string[] accept)
		{
			return SendRequest<T>(proxy, new HttpRequestMessage(HttpMethod.Get, uri), accept);
		}

		private static string RelationUri(IRelationsWithProxy source, string rel)
		{
			var uri = source.GetRelationUri(rel);
			if (uri == null)
				throw new ArgumentException("The resource has no link '" + rel + "'.", "rel");
			return uri;
		}

		private static async Task<DeserializedHttpResponse<T>> SendRequest<T>(HttpClient proxy, HttpRequestMessage request, string[] accept)
		{
			if (proxy == null)
				throw new InvalidOperationException("The resource has no HttpClient to follow its links.");
			foreach (var type in accept)
				request.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse(type));
			var response = await proxy.SendAsync(request).ConfigureAwait(false);
			response.EnsureSuccessStatusCode();
			object content;
			if (typeof(T) == typeof(string))
				content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			else if (typeof(T) == typeof(Stream))
				content = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
			else
			{
				using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					content = new XmlSerializer(typeof(T)).Deserialize(stream);
				SetProxy(content, proxy, new HashSet<object>());
			}
			return new DeserializedHttpResponse<T>((T)content, response);
		}

		/// <summary>Hands the client to the resource and to every resource it holds.</summary>
		public static void SetProxy(object resource, HttpClient proxy, HashSet<object> visited)
		{
			if (resource == null || resource is string || resource.GetType().IsValueType || !visited.Add(resource))
				return;
			var withProxy = resource as IRelationsWithProxy;
			if (withProxy != null)
				withProxy.Proxy = proxy;
			var list = resource as IEnumerable;
			if (list != null)
			{
				foreach (var item in list)
					SetProxy(item, proxy, visited);
				return;
			}
			foreach (var property in resource.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0 || !property.CanRead || property.PropertyType.IsValueType
					|| property.PropertyType == typeof(string) || property.GetCustomAttribute<XmlIgnoreAttribute>() != null)
					continue;
				SetProxy(property.GetValue(resource), proxy, visited);
			}
		}
	}
}
