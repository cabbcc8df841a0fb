/*
 * Names six activity content kinds, General through ExitConditions, numbered zero to five.
 */
namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Enums
{
    public enum ActivityContentType
    {
        General,

        Notification,

        Decisions,

        Escalations,

        AssingTo,

        ExitConditions
    }
}
