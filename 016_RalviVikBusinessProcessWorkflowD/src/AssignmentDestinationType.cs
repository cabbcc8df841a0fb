using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The destinations of an assignment row (AssignmentData.Destination) by their meaning: a
    /// document field, a global or a system variable.
    /// </summary>
    public static class AssignmentDestinationType
    {
        public const DataHandlerType Field = DataHandlerType.FileCabinetMetadata;
        public const DataHandlerType GlobalVariable = DataHandlerType.GlobalVariable;
        public const DataHandlerType SystemVariable = DataHandlerType.SystemVariable;
    }
}
