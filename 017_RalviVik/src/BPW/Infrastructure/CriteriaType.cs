/*
 * AND is 0 and OR is 1, so an unset field means AND.
 */
namespace RalviVik.BPW.Infrastructure
{
    public enum CriteriaType
    {
        AND = 0,

        OR
    }
}
