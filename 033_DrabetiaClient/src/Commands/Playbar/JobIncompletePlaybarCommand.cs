/*
 * Playbar command that closes the current job with the prJOBINCOMPLETE reason, unlike
 * JobComplete's prJOBDONE.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public class JobIncompletePlaybarCommand : PlaybarCommandBase
	{
        protected override void InnerExecute()
        {
            PlaybarJob.CloseJob(Constants.playbarEventReason.prJOBINCOMPLETE);
        }
    }
}
