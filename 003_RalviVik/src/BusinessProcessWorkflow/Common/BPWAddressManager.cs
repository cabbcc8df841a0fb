/*
 * Ties the address handling inherited from WebAddressManager to the BusinessProcessWorkflow
 * product type and the caller's list of server Guids.
 */
using System;
using System.Collections.Generic;
using RalviVik.Communication.Client;
using RalviVik.Settings.Licenses;

namespace RalviVik.BusinessProcessWorkflow.Common
{
	public class BPWAddressManager : WebAddressManager
	{
		public BPWAddressManager(Client client, List<Guid> bpwServers)
			: base(client, DWProductTypes.BusinessProcessWorkflow, bpwServers)
		{ }
	}
}
