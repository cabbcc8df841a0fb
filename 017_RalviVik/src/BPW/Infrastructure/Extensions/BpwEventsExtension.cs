/*
 * Wraps the IWorkflowServerEvents instance given at construction and exposes it through a
 * read-only property; the reference is not checked for null.
 */
namespace RalviVik.BPW.Infrastructure.Extensions
{
    public class BpwEventsExtension
    {
        private IWorkflowServerEvents _eventsInstance;
        public IWorkflowServerEvents EventsInstance
        {
            get
            {
                return _eventsInstance;
            }
        }

        public BpwEventsExtension(IWorkflowServerEvents eventsInstance)
        {
            this._eventsInstance = eventsInstance;
        }
    }
}
