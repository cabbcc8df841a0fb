// Stand-in for the maker's activity library (RalviVik.Activities): the namespaces of it that the designer
// (016) imports and takes nothing from (with RalviVik.Bpw.Activities). An internal type makes each namespace known to the importer.
namespace RalviVik.Activities.Designers { internal static class NamespaceMarker { } }
namespace RalviVik.Activities.Designers.Common.Common { internal static class NamespaceMarker { } }
namespace RalviVik.Activities.Common { internal static class NamespaceMarker { } }
namespace RalviVik.Activities.Tasks { internal static class NamespaceMarker { } }
namespace RalviVik.Activities.Editor { internal static class NamespaceMarker { } }
namespace RalviVik.Bpw.Activities { internal static class NamespaceMarker { } }
