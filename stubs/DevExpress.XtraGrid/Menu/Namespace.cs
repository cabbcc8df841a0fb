// Stand-in for the DevExpress grid menu namespace (DevExpress.XtraGrid.Menu), a third-party library no
// registry serves. 033 names this namespace in a using directive and uses nothing from it; this type only
// makes the namespace exist.
namespace DevExpress.XtraGrid.Menu
{
	internal static class NamespaceMarker
	{
	}
}
