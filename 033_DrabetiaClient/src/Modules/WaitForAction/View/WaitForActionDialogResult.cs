/*
 * Outcome of a wait dialog. None comes first, so it is the default value.
 */
namespace DrabeTia.Client.Modules.WaitForAction.View
{
    public enum WaitForActionDialogResult
    {
        None,
        Success,
        Cancelled,
        Failed,
        Error
    }

}
