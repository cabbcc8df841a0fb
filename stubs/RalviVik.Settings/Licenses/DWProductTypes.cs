// Stand-in for RalviVik.Settings.Licenses.DWProductTypes of the maker's settings library: the product a
// server registers as with the authentication server.
namespace RalviVik.Settings.Licenses
{
	public enum DWProductTypes
	{
		Platform,
		BusinessProcessWorkflow
	}
}
