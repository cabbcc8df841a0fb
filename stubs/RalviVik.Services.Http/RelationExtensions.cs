// Stand-in for the extension methods of RalviVik.Services.Http (maker's REST client library) that the schema
// classes call on themselves: the address of a link, and following it.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using RalviVik.Services.Http.Client;

namespace RalviVik.Services.Http
{
	public static class RelationExtensions
	{
		/// <summary>The href of the resource's link of this rel, or null when it has none.</summary>
		public static string GetRelationUri(this IRelations resource, string rel)
		{
			if (resource.Links == null)
				return null;
			var link = resource.Links.FirstOrDefault(l => string.Equals(l.rel, rel, StringComparison.OrdinalIgnoreCase));
			return link == null ? null : link.href;
		}

		public static Task<DeserializedHttpResponse<T>> Get<T>(this IRelationsWithProxy resource, string rel, params string[] accept)
		{
			return MethodInvocation.Get<T>(resource, rel, accept);
		}

		public static Task<DeserializedHttpResponse<TResponse>> Send<TResponse, TRequest>(this IRelationsWithProxy resource, string rel,
			HttpMethod method, string contentType, TRequest data, params string[] accept)
		{
			return MethodInvocation.Send<TResponse, TRequest>(resource, rel, method, contentType, data, accept);
		}
	}
}
