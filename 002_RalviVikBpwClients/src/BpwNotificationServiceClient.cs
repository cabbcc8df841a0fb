/*
 * Forwards new-document notifications to a remote WCF service, handing each argument unchanged to
 * the channel that ClientBase builds from the given binding and address.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using RalviVik.Bpw.DataContracts.Properties;
using RalviVik.Bpw.DataContracts.Services;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.Common;

using DesignDataEnums = RalviVik.WAFServices.DataContracts.BpwDesignService;


namespace RalviVik.Bpw.Clients
{
	public class BpwNotificationServiceClient : ClientBase<IBpwNotificationService>, IBpwNotificationService
	{
		public BpwNotificationServiceClient(Binding binding, EndpointAddress address)
			: base(binding, address)
		{
		}

		/// <summary>
		/// Returns the boolean the service replies with; the client adds no checks, retries or
		/// handling of its own.
		/// </summary>
		public bool OnNewDocument(Guid fileCabinetId, string metadata, Guid taskIdentifier)
		{
			return Channel.OnNewDocument(fileCabinetId, metadata, taskIdentifier);
		}
	}
}
