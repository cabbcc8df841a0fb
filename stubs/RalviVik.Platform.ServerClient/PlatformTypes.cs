// Stand-in for the platform types of RalviVik.Platform.ServerClient (maker's platform REST client) that the
// workflow schemas of 017 carry: documents, their index fields and flags, file cabinets, select lists.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Serialization;
using RalviVik.Services.Http.Client;

namespace RalviVik.Platform.ServerClient
{
	public static class PlatformNamespace
	{
		public const string Value = "http://dev.ralvivik.com/schema/public/services/platform";
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	public enum SortDirection
	{
		Default,
		Asc,
		Desc
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	public enum VersionManagementStatus
	{
		Undefined,
		None,
		CheckedOut,
		CheckedIn
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	public class DocumentIndexFieldValue
	{
		[XmlText]
		public string Value { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	public class DocumentIndexField
	{
		[XmlAttribute]
		public string FieldName { get; set; }

		[XmlAttribute]
		public string FieldLabel { get; set; }

		public string Item { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	public class DocumentFlags
	{
		[XmlAttribute]
		public bool IsCold { get; set; }

		[XmlAttribute]
		public bool HasTextAnnotation { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	[XmlRoot(Namespace = PlatformNamespace.Value)]
	public class Document : IRelations, IRelationsWithProxy
	{
		[XmlArray(Namespace = Link.Namespace), XmlArrayItem(IsNullable = false)]
		public Link[] Links { get; set; }

		[XmlAttribute]
		public int Id { get; set; }

		[XmlAttribute]
		public string Title { get; set; }

		[XmlElement("Field")]
		public List<DocumentIndexField> Fields { get; set; }

		HttpClient IRelationsWithProxy.Proxy { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	[XmlRoot(Namespace = PlatformNamespace.Value)]
	public class DocumentsQueryResult : IRelations, IRelationsWithProxy
	{
		[XmlArray(Namespace = Link.Namespace), XmlArrayItem(IsNullable = false)]
		public Link[] Links { get; set; }

		[XmlElement("Item")]
		public List<Document> Items { get; set; }

		[XmlAttribute]
		public int Count { get; set; }

		HttpClient IRelationsWithProxy.Proxy { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	[XmlRoot(Namespace = PlatformNamespace.Value)]
	public class FileCabinet : IRelations, IRelationsWithProxy
	{
		[XmlArray(Namespace = Link.Namespace), XmlArrayItem(IsNullable = false)]
		public Link[] Links { get; set; }

		[XmlAttribute]
		public string Id { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		HttpClient IRelationsWithProxy.Proxy { get; set; }
	}

	[XmlType(Namespace = PlatformNamespace.Value)]
	[XmlRoot(Namespace = PlatformNamespace.Value)]
	public class SelectListResult
	{
		[XmlElement("Value")]
		public List<string> Value { get; set; }
	}
}
