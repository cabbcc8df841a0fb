/*
 * A data-contract enum of three integration types, serialized by member name.
 * IWorkflowServer.CreateTaskUrl takes it as a parameter.
 */
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure.DW_entities.Enums
{
    [DataContract]
    public enum IntegrationTypeEnum
    {
        [EnumMember]
        Viewer,
        [EnumMember]
        SingleTask,
        [EnumMember]
        TaskList
    }
}
