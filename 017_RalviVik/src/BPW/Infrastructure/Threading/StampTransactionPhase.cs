
/*
 * Names three stamp transaction phases: Process, Commit and Rollback.
 */
namespace RalviVik.BPW.Infrastructure.Threading
{
    public enum StampTransactionPhase
    {
        Process,
        Commit,
        Rollback
    }
}
