/*
 * Playbar command that removes a bookmark from the current job through PlaybarJob.RemoveBookmark.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    public class RemoveBookmarkPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.RemoveBookmark();
        }
    }
}
