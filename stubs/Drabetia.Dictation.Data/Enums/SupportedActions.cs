// Stand-in for SupportedActions of the dictation data library (Drabetia.Dictation.Data.Enums), which is not in
// the repository: the playback actions a device button can be given in the typist's configuration
// (DISABLED: the button does nothing and is not saved).
namespace Drabetia.Dictation.Data.Enums
{
    public enum SupportedActions
    {
        DISABLED,
        NONE,
        STOP,
        PLAY,
        PAUSE,
        RESUME,
        FASTREWIND,
        FASTFORWARD,
        STEPFORWARD,
        STEPREWIND,
        RECORD
    }
}
