/*
 * Three usages; PefillSource is 0, so an unset field reads as it.
 */
namespace RalviVik.BPW.Infrastructure
{
    public enum DataHandlerUsageType
    {
        PefillSource,
        AssignmentSource,
        AssignmentDestination
    }
}
