/*
 * Tab kinds for administration, with Undefined as the zero default.
 */
namespace RalviVik.MFP.RALRIVEX.Administration
{
    internal enum TabType
    {
        Undefined = 0,
        Folders,
        Settings,
        Templates
    }
}
