/*
 * Playbar command that removes every bookmark from the current job in one call.
 */
using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public class RemoveAllBookmarksPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.RemoveAllBookmarks();
        }
    }
}
