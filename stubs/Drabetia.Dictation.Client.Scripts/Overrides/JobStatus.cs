// Stand-in for JobStatus of the dictation client scripts library (Drabetia.Dictation.Client.Scripts.Overrides),
// which is not in the repository: the speech-recognition / remote-typing states of a job (its J_SRSTATUS).
// The numbers are this stand-in's; the dictation server stand-in stores the same ones.
namespace Drabetia.Dictation.Client.Scripts.Overrides
{
    public enum JobStatus
    {
        WaitingForRemoteType = 1,
        RemoteTypeSystemFailed = 2,
        RemoteTypeSystemFatalFailure = 3,
        RemoteTypeNoConnection = 4
    }
}
