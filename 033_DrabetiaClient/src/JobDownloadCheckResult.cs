namespace DrabeTia.Client
{
    /// <summary>
    /// Summary description for JobDownloadCheckResult.
    /// </summary>
    public enum JobDownloadCheckResult
    {
        /// <summary>
        /// Zero means success; every other value is a reason the downloaded job cannot be used.
        /// </summary>
        FileDownloadedOkay = 0, //Download finished
        TimedOut = 1, //Timed out waiting for the job to be downloaded
        JobDownloadError = 2, //Error downloading the job from the server
        UserCancelledCheck = 3 //User has cancelled the check
    }
}
