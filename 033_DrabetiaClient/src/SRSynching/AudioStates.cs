/*
 * Audio player states. Uninitialised comes first, so it is the enum's default value.
 */
namespace DrabeTia.Client.SRSynching
{
    public enum AudioStates
    {
        Uninitialised,
        stopped,
        playing,
        winding,
        recording,
        paused,
    }
}
