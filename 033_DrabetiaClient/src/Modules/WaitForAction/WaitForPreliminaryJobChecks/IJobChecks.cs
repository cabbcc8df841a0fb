/*
 * Two enums for preliminary job checks: JobCheckResult codes and JobCheckState stages of the check
 * request.
 */
namespace DrabeTia.Client.Modules.WaitForAction.WaitForPreliminaryJobChecks
{
    public enum JobCheckResult
    {
        /// <summary>
        /// Values are explicit and not in declaration order. LocalJobDataStale is 0, so an unset
        /// result reads as stale data rather than CheckPassed (212).
        /// </summary>
        CheckPassed = 212,

        LocalJobDataStale = 0,
        JobNotInYourPersonalQueue = 6,
        JobNotWaitingForTypingOrInPersonalQueue = 5,
        JobsVoiceNotFound = 21,
        JobInWrongStatus = 216,
        NotInTypistGroupForJob = 7,
        NoAccessRightsToJob = 8,

        RequestFailed = 299,

        UserCancelledCheck = -1
    }

    public enum JobCheckState
    {
        NoRequestSent, 
        RequestPending, 
        RequestRecived,
        RequestFailed
    }
}
