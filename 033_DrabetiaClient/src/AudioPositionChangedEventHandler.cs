/*
 * Declares the delegate signatures for audio events: position changes, winding start and stop,
 * play start and stop, and a file-size check whose handler gets
 * AudioFileSizeCheckCompletedEventArgs instead of plain EventArgs.
 */
namespace DrabeTia.Client
{
    public delegate void AudioPositionChangedEventHandler(object sender, System.EventArgs e);
    public delegate void AudioWindStartedEventHandler(object sender, System.EventArgs e);
    public delegate void AudioWindStoppedEventHandler(object sender, System.EventArgs e);
    public delegate void AudioFileSizeCheckCompletedEventHandler(object sender, AudioFileSizeCheckCompletedEventArgs e);
    public delegate void AudioPlayStartedEventHandler(object sender, System.EventArgs e);
    public delegate void AudioPlayStoppedEventHandler(object sender, System.EventArgs e);
}
