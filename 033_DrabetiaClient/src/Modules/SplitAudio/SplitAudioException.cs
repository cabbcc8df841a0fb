using System;

namespace DrabeTia.Client.Modules.SplitAudio
{
    /// <summary>
    /// The split-audio module could not be set up (its view, model or events missing).
    /// </summary>
    public class SplitAudioException : Exception
    {
        public SplitAudioException(string message) : base(message)
        {
        }
    }
}
