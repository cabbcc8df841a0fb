namespace DrabeTia.Client
{
    /// <summary>
    /// Summary description for GetJobPasswordReturnCode.
    /// </summary>
    public enum GetJobPasswordReturnCode
    {
        /// <summary>
        /// Outcome of a job password lookup; noPassword differs from failed.
        /// </summary>
        passwordFound = 0,
        noPassword = 1,
        failed = 2
    }
}
