/*
 * Playbar command that toggles playback of the current job each time it runs.
 */
using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    public class PlayPlaybarCommand : PlaybarCommandBase
    {
        protected override void InnerExecute()
        {
            PlaybarJob.PlayToggle();
        }
    }
}
