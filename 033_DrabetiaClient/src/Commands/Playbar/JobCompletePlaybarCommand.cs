/*
 * Playbar command that closes the current job, passing the prJOBDONE reason to
 * PlaybarJob.CloseJob.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public class JobCompletePlaybarCommand : PlaybarCommandBase
	{
        protected override void InnerExecute()
        {
            PlaybarJob.CloseJob(Constants.playbarEventReason.prJOBDONE);
        }
    }
}
