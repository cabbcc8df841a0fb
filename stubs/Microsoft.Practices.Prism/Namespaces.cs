// Stand-in for Prism (Microsoft.Practices.Prism): the namespaces that the designer (016) and the dictation
// client (033) import and take nothing from. A namespace is only seen from another assembly when it holds a type.
namespace Microsoft.Practices.Prism.Regions { internal static class NamespaceMarker { } }
namespace Microsoft.Practices.Prism.ViewModel { internal static class NamespaceMarker { } }
namespace Microsoft.Practices.Prism.Modularity { internal static class NamespaceMarker { } }
