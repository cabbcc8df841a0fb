/*
 * Playbar command that closes the current job, passing the prSAVEREJECTJOB reason to CloseJob.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public class SaveRejectPlaybarCommand : PlaybarCommandBase
	{
        protected override void InnerExecute()
        {
            (PlaybarJob).CloseJob(Constants.playbarEventReason.prSAVEREJECTJOB);
        }
    }
}
