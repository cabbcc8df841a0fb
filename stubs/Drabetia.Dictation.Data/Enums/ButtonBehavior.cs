// Stand-in for ButtonBehavior of the dictation data library (Drabetia.Dictation.Data.Enums), which is not in
// the repository: how a foot-pedal or device button acts in the typist's configuration.
namespace Drabetia.Dictation.Data.Enums
{
    public enum ButtonBehavior
    {
        None,
        Press,
        PressHold,
        ShiftWheel
    }
}
