// Stand-in for the DevExpress ribbon gallery namespace (DevExpress.XtraBars.Ribbon.Gallery), a third-party
// library no registry serves. 033 names this namespace in a using directive and uses nothing from it;
// this type only makes the namespace exist.
namespace DevExpress.XtraBars.Ribbon.Gallery
{
	internal static class NamespaceMarker
	{
	}
}
