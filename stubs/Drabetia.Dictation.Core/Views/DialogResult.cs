// Stand-in for DialogResult of the dictation core library (Drabetia.Dictation.Core.Views), which is not in the
// repository: the toolkit-neutral result of a dialog view, with the same members as the Windows Forms one.
namespace Drabetia.Dictation.Core.Views
{
    public enum DialogResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }
}
