/*
 * Split-audio dialog contract: a settable ISplitAudioModel, ShowDialog, and setup calls for
 * initialization and validators.
 */
using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    public interface ISplitAudioView
    {
        ISplitAudioModel Model { get; set; }

        void ShowDialog();

        void Initialize();

        void SetupValidators();
    }
}
