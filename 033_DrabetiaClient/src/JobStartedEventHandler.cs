/*
 * Declares the handler signature for job-started events, carrying JobStartedEventArgs.
 */
namespace DrabeTia.Client
{
    public delegate void JobStartedEventHandler(object sender, JobStartedEventArgs e);
}
