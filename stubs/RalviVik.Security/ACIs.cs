// Stand-in for the maker's security library (RalviVik.Security): the access-control namespace
// RalviVik.Security.ACIs, which the designer's server wrapper (016's BpWfServer) imports and takes nothing from.
namespace RalviVik.Security.ACIs
{
	internal static class NamespaceMarker { }
}
