/*
 * Two modes; Guidance is 0, so an unset field reads as Guidance.
 */
namespace RalviVik.BPW.Infrastructure
{
    public enum CriteriaModes
    {
        Guidance = 0,

        Expert
    }
}
