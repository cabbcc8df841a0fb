/*
 * Playbar command that closes the current job with the prNEXTJOB reason, going through CloseJob
 * like the other close commands.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    public class NextJobCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.CloseJob(Constants.playbarEventReason.prNEXTJOB);
        }
    }
}
