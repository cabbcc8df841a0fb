/*
 * Playbar command that moves to the previous bookmark of the current job through
 * PlaybarJob.PreviousBookmark.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    public class PreviousBookmarkPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.PreviousBookmark();
        }
    }
}
