/*
 * Playbar command that moves the current job to its end, run only while the job is being typed.
 */
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    public class GotoEndPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.GotoEnd();
        }
    }
}
