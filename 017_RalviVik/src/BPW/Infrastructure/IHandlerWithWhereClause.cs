/*
 * Marks a handler that holds a settable WhereClause string.
 */
namespace RalviVik.BPW.Infrastructure
{
    public interface IHandlerWithWhereClause
    {
        string WhereClause { get; set; }
    }
}
