/*
 * Playbar command that moves to the next bookmark of the current job through
 * PlaybarJob.NextBookmark.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    public class NextBookmarkPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.NextBookmark();
        }
    }
}
