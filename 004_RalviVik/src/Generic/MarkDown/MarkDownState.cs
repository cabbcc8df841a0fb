/*
 * Internal enum naming strong, emphasized and combined strong-emphasized text states.
 */
namespace RalviVik.Generic.MarkDown
{
    internal enum MarkDownState
    {
        Strong,
        Emphasiszed,
        StrongEmphasized
    }
}
