/*
 * Playbar command that adds a bookmark to the current job; the inherited Execute runs it only
 * while the job is being typed.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.Shared;

namespace DrabeTia.Client.Commands.Playbar
{
    public class AddBookmarkPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.AddBookmark();
        }
    }
}
