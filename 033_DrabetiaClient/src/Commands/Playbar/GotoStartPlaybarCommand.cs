/*
 * Playbar command that moves the current job back to its start through PlaybarJob.GotoStart.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public class GotoStartPlaybarCommand : PlaybarCommandBase
	{
        protected override void InnerExecute()
        {
            PlaybarJob.GotoStart();
        }
    }
}
