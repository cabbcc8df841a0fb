// Stand-in for RalviVik.Services.Http.Client of the maker's REST client library: hypermedia links of a
// resource (IRelations, Link) and the HttpClient a received resource keeps to follow them (IRelationsWithProxy).
using System.Net.Http;
using System.Xml.Serialization;

namespace RalviVik.Services.Http.Client
{
	public interface IRelations
	{
		Link[] Links { get; set; }
	}

	/// <summary>A resource with links that keeps the HttpClient to follow them.</summary>
	public interface IRelationsWithProxy : IRelations
	{
		HttpClient Proxy { get; set; }
	}

	[XmlType(Namespace = Link.Namespace)]
	public class Link
	{
		public const string Namespace = "http://dev.ralvivik.com/schema/public/services";

		[XmlAttribute]
		public string rel { get; set; }

		[XmlAttribute]
		public string href { get; set; }
	}
}
