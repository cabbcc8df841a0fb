/*
 * Contract Core uses to start, stop and name each watcher.
 */
namespace RalviVik.UploadService
{
    public interface IWatcher
    {
        void Start();
        void Stop();
        string Name();
    }
}
