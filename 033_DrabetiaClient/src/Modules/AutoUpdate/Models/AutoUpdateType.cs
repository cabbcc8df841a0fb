/*
 * The kinds of result a version comparison can give, each with a fixed integer value.
 */
namespace DrabeTia.Client.Modules.AutoUpdate.Models
{
    public enum AutoUpdateType
    {
        None = 0,
        MinorUpgrade = 1,
        Downgrade = 2,
        MajorUpgrade = 3
    }
}
