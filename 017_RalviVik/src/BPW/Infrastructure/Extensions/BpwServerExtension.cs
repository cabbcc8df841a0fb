/*
 * Wraps the IWorkflowServer given at construction; VbaExpressionHelper fetches it with
 * GetExtension and calls ListDocumentProperties on ServerInstance.
 */
namespace RalviVik.BPW.Infrastructure.Extensions
{
    public class BpwServerExtension
    {
        private IWorkflowServer _serverInstance;
        public IWorkflowServer ServerInstance
        {
            get
            {
                return _serverInstance;
            }
        }

        public BpwServerExtension(IWorkflowServer serverinstance)
        {
            this._serverInstance = serverinstance;
        }
    }
}
