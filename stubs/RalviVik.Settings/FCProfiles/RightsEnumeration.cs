// Stand-in for RalviVik.Settings.FCProfiles.RightsEnumeration of the maker's settings library: a right on a
// file cabinet field.
namespace RalviVik.Settings.FCProfiles
{
	public enum RightsEnumeration
	{
		Read,
		Write,
		Modify
	}
}
