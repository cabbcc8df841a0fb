// Stand-in for namespaces of the maker's WAF services data contracts that the designer (016) imports and
// takes nothing from (ParallelGeneralTaskWizzard: BpwCommonService; BpWfServer: Security). A namespace is
// only seen in another assembly through a type it holds, so each holds this marker.
namespace RalviVik.WAFServices.DataContracts.BpwCommonService
{
	internal static class NamespaceMarker { }
}

namespace RalviVik.WAFServices.DataContracts.Security
{
	internal static class NamespaceMarker { }
}
