/*
 * Names six placeholder kinds: workflow system and global variables, a document property, and
 * document, task and task-list links.
 */
using RalviVik.BPW.Infrastructure.DW_entities.Enums;

namespace RalviVik.BPW.Infrastructure
{
    public enum PlaceHolderTypeEnum
    {
        WorkflowSystemVariable,
        DocumentLink,
        WorkflowGlobalVariable,
        DocumentProperty,
        TaskLink,
        TaskListLink
    }
}
