/*
 * Lets callers read or set the where clause on any prefill source that offers one.
 */
namespace RalviVik.BPW.Infrastructure
{
    public interface IPrefillWithWhereClause
    {
        string WhereClause { get; set; }
    }
}
