/*
 * SplitJobs takes no arguments and returns a string, so its inputs must come from the
 * implementation's own state.
 */
namespace DrabeTia.Client.Modules.SplitAudio.Services
{
    public interface IJobSplitter
    {
        string SplitJobs();
    }
}
