/*
 * Declares Initialize and Run; Run receives an ISplitAudioSplitJobDetails describing the job to
 * split.
 */
using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Controllers
{
    public interface ISplitAudioController
    {
        void Initialize();

        void Run(ISplitAudioSplitJobDetails jobDetails);
    }
}
