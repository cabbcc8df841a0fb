/*
 * Declares the BusinessProcessWorkflow server as a DataServer that also implements
 * IBusinessProcessWorkflowServerHandler. Its public constants give the application id, URI and
 * product type, and both constructors only forward to DataServer.
 */
using RalviVik.Communication.Server;
using RalviVik.Settings.Licenses;
using RalviVik.XChange;

namespace RalviVik.BusinessProcessWorkflow.Server
{
    public class BusinessProcessWorkflowServerHandler : DataServer, IBusinessProcessWorkflowServerHandler
    {
        public const string APPID = "BusinessProcessWorkflowServer";
        public const string URI = "RalviVik.Communication.Server";

        /// <summary>
        /// BusinessProcessWorkflowServerManager.ServerTypeID returns this constant, so the handler
        /// and its manager report the same product type.
        /// </summary>
        public const DWProductTypes TYPE = DWProductTypes.BusinessProcessWorkflow;

        public BusinessProcessWorkflowServerHandler()
            : base()
        { }

        public BusinessProcessWorkflowServerHandler(ClientSession session)
            : base(session)
        { }
    }
}
