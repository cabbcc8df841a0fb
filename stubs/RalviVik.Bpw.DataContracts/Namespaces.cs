// Stand-in for namespaces of the maker's workflow server contracts that the designer (016) imports and takes
// nothing from (ParallelGeneralTaskWizzard: Extensions, Utilities; SelectListField: TaskList.Errors). A
// namespace is only seen in another assembly through a type it holds, so each holds this marker.
namespace RalviVik.Bpw.DataContracts.Extensions
{
	internal static class NamespaceMarker { }
}

namespace RalviVik.Bpw.DataContracts.Utilities
{
	internal static class NamespaceMarker { }
}

namespace RalviVik.Bpw.DataContracts.TaskList.Errors
{
	internal static class NamespaceMarker { }
}
