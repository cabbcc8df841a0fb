/*
 * Supplies the BusinessProcessWorkflow details that GenericServerManager asks for: the product
 * type, handler class, central settings type, URI and application id. Each value comes from a
 * BusinessProcessWorkflowServerHandler constant or from typeof, so editing those constants changes
 * what this manager reports.
 */
using System;
using RalviVik.Communication.AuthenticationServer;
using RalviVik.BusinessProcessWorkflow.Server;
using RalviVik.Settings.Licenses;
using RalviVik.Communication.Server;

namespace RalviVik.Communication.AuthenticationServer.Management.Managers
{
	public class BusinessProcessWorkflowServerManager : GenericServerManager
	{
		public BusinessProcessWorkflowServerManager()
			: base()
		{ }

		public BusinessProcessWorkflowServerManager(AuthenticationServer aServer)
			: base(aServer)
		{ }

		public override DWProductTypes ServerTypeID
		{
			get
			{
				return BusinessProcessWorkflowServerHandler.TYPE;
			}
		}

		/// <summary>
		/// Names the handler class declared above, which derives from DataServer.
		/// </summary>
		public override Type ServerType
		{
			get
			{
				return typeof(BusinessProcessWorkflowServerHandler);
			}
		}

        /// <summary>
        /// The settings class sits in RalviVik.Settings.Servers.BusinessProcessWorkflow, apart from
        /// the handler's namespace.
        /// </summary>
        protected override Type GetCentralServerSettingsType
        {
            get 
            { 
                return typeof(RalviVik.Settings.Servers.BusinessProcessWorkflow.BusinessProcessWorkflowSettings); 
            }
        }

		protected override string ServerURI
		{
			get
			{
				return BusinessProcessWorkflowServerHandler.URI;
			}
		}

		protected override string ServerAPPID
		{
			get
			{
				return BusinessProcessWorkflowServerHandler.APPID;
			}
		}
	}
}
