// Namespaces of the designer that its files import but that hold no type of their own (the
// names the files take from them are declared elsewhere).
namespace RalviVik.BusinessProcessWorkflow.Designer.Controls.OpenImportedWorkflow { }
namespace RalviVik.BusinessProcessWorkflow.Designer.ExportImport { }
namespace RalviVik.BusinessProcessWorkflow.Designer.Helpers { }
namespace RalviVik.BusinessProcessWorkflow.Designer.Model { }
namespace RalviVik.BusinessProcessWorkflow.Designer.Model.TaskList { }
namespace RalviVik.BusinessProcessWorkflow.Designer.Services { }
namespace RalviVik.BusinessProcessWorkflow.Designer.UI { }
namespace RalviVik.BusinessProcessWorkflow.Designer.Utilities { }
namespace RalviVik.BusinessProcessWorkflow.Designer.ViewModels.Email { }
