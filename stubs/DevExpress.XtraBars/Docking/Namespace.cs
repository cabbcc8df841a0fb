// Stand-in for the DevExpress docking namespace (DevExpress.XtraBars.Docking), a third-party library no
// registry serves. 033 names this namespace in a using directive and uses nothing from it; this type only
// makes the namespace exist.
namespace DevExpress.XtraBars.Docking
{
	internal static class NamespaceMarker
	{
	}
}
