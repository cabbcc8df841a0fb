/*
 * Declares the handler signature for job-completed events, carrying JobCompletedEventArgs.
 */
namespace DrabeTia.Client
{
    public delegate void JobCompletedEventHandler(object sender, JobCompletedEventArgs e);
}
