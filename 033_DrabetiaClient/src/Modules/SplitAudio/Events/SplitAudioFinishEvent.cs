/*
 * Declares a Prism composite event whose payload wraps a single ISplitAudioModel, so a publisher
 * can hand that model to subscribers through the event aggregator.
 */
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Events
{
    public class SplitAudioFinishEvent:CompositePresentationEvent<SplitAudioFinishEventArgs>
    {
        
    }

    public class SplitAudioFinishEventArgs
    {
        public SplitAudioFinishEventArgs(ISplitAudioModel model)
        {
            Model = model;
        }
        public ISplitAudioModel Model { get; set; }
    }
}
