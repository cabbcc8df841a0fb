/*
 * Playbar command that asks the current job to edit a bookmark; the base Execute shows and logs
 * any error it raises.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.Shared;

namespace DrabeTia.Client.Commands.Playbar
{
    public class EditBookmarkPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.EditBookmark();
        }
    }
}
