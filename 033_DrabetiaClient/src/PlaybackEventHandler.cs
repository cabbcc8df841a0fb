/*
 * Declares the handler signature for playback events, carrying PlaybackEventArgs.
 */
namespace DrabeTia.Client
{
    public delegate void PlaybackEventHandler(object sender, PlaybackEventArgs e);
}
