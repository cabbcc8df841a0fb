// Stand-in for RalviVik.Platform.ServerClient.ServiceConnection (maker's platform REST client): a connection to
// the platform's REST service under a login token, with the organizations it serves and their links.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;
using RalviVik.Platform.ServerClient.Organization;
using RalviVik.Services.Http.Client;
using RalviVik.Settings.Licenses;

namespace RalviVik.Platform.ServerClient
{
	public class ServiceConnection
	{
		private ServiceConnection(HttpClient client, List<Organization.Organization> organizations)
		{
			Client = client;
			Organizations = organizations;
		}

		public HttpClient Client { get; private set; }
		public List<Organization.Organization> Organizations { get; private set; }

		/// <summary>
		/// Connects to the platform at serviceUri with the login token (sent as a bearer token on every
		/// request) and reads its organizations.
		/// </summary>
		public static ServiceConnection Create(Uri serviceUri, string loginToken, DWProductTypes licenseType,
			HttpMessageHandler handler, ProductInfoHeaderValue userAgent)
		{
			var baseUri = serviceUri.AbsoluteUri.EndsWith("/") ? serviceUri : new Uri(serviceUri.AbsoluteUri + "/");
			var client = new HttpClient(handler) { BaseAddress = baseUri };
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", loginToken);
			client.DefaultRequestHeaders.UserAgent.Add(userAgent);
			client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("(" + licenseType + ")"));
			var organizations = MethodInvocation.GetFrom<Organizations>(client, "Organizations", "application/xml").Result.Content;
			return new ServiceConnection(client, organizations.Organization ?? new List<Organization.Organization>());
		}

		/// <summary>Reads the resource at href as XML; it and the resources in it follow their links with this connection.</summary>
		public T GetXml<T>(string href)
		{
			return MethodInvocation.GetFrom<T>(Client, href, "application/xml").Result.Content;
		}
	}
}

namespace RalviVik.Platform.ServerClient.Organization
{
	[XmlType(Namespace = PlatformNamespace.Value)]
	[XmlRoot(Namespace = PlatformNamespace.Value)]
	public class Organizations
	{
		[XmlElement("Organization")]
		public List<Organization> Organization { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	public class Organization : IRelations
	{
		[XmlArray(Namespace = Link.Namespace), XmlArrayItem(IsNullable = false)]
		public Link[] Links { get; set; }

		[XmlAttribute]
		public string Id { get; set; }

		[XmlAttribute]
		public string Name { get; set; }
	}
}
