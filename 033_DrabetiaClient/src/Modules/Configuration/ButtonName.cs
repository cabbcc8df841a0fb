/*
 * String constants that name the playback buttons; FastRewind holds "Rewind", not "FastRewind".
 */
namespace DrabeTia.Client.Modules.Configuration
{
    public static class ButtonName
    {
        public const string Play         = "Play";
        public const string Stop         = "Stop";
        public const string FastForward  = "FastForward";
        public const string FastRewind   = "Rewind";
        public const string Record       = "Record";
    }
}
