// Stand-in for namespaces of the maker's WAF services client library that the designer (016) imports and
// takes nothing from (Decision: Common; WorkflowVM: Clients.BpwDesignService). A namespace is only seen in
// another assembly through a type it holds, so each holds this marker.
namespace RalviVik.WAFServices.Common
{
	internal static class NamespaceMarker { }
}

namespace RalviVik.WAFServices.Clients.BpwDesignService
{
	internal static class NamespaceMarker { }
}
