// Stand-in for the maker's designer-side workflow libraries: the namespaces that the designer (016)
// imports and takes nothing from. An internal type makes each namespace known to the importer.
namespace RalviVik.WorkflowManager.Infrastructure { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.UI { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.UI.Dialogs { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.UI.Windows { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.ViewModels { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.ViewModel.ExpertSearchOrdering { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.Models { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Infrastructure.Designer { internal static class NamespaceMarker { } }
namespace RalviVik.WorkflowManager.Designer.ExternalCodeActivity { internal static class NamespaceMarker { } }
namespace RalviVik.Bpw.Designer.VM { internal static class NamespaceMarker { } }
namespace RalviVik.Bpw.Designer.VM.Utility { internal static class NamespaceMarker { } }
namespace RalviVik.BPW.Designer.Dialogs { internal static class NamespaceMarker { } }
namespace RalviVik.BPW.Designer.DesignPresentation { internal static class NamespaceMarker { } }
namespace RalviVik.BpwSection.Designer.Infrastructure { internal static class NamespaceMarker { } }
namespace RalviVik.BusinessProcessWorkflow.Infrastructure { internal static class NamespaceMarker { } }
namespace RalviVik.BusinessProcessWorkflow.Infrastructure.Messages { internal static class NamespaceMarker { } }
namespace RalviVik.BusinessProcessWorkflow.Infrastructure.Util { internal static class NamespaceMarker { } }
namespace RalviVik.BPW.Infrastructure.Platform { internal static class NamespaceMarker { } }
namespace RalviVik.BPW.DataContracts { internal static class NamespaceMarker { } }
namespace RalviVik.Platform.Server.Client { internal static class NamespaceMarker { } }
namespace RalviVikBusinessProcessServer { internal static class NamespaceMarker { } }
