using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.ControllerIndependent
{
    /// <summary>
    /// Published by the current job when the audio starts playing.
    /// </summary>
    public class PlayVoxStartEvent : CompositePresentationEvent<PlayVoxStartEventArgs>
    {
    }

    public class PlayVoxStartEventArgs
    {
    }

    /// <summary>
    /// Published by the current job when the audio stops playing.
    /// </summary>
    public class PlayVoxStopEvent : CompositePresentationEvent<PlayVoxStopEventArgs>
    {
    }

    public class PlayVoxStopEventArgs
    {
    }

    /// <summary>
    /// Published by the current job when the position it keeps of the audio changes.
    /// </summary>
    public class CachedVoxPositionChangedEvent : CompositePresentationEvent<CachedVoxPositionChangedEventArgs>
    {
    }

    public class CachedVoxPositionChangedEventArgs
    {
        public CachedVoxPositionChangedEventArgs(int currentVoxPosition)
        {
            CurrentVoxPosition = currentVoxPosition;
        }

        public int CurrentVoxPosition { get; private set; }
    }
}
