/*
 * Hosts the WcfContracts service over basic HTTP at the address that Configuration builds, with
 * metadata published by HTTP GET and at a MEX endpoint. createHost builds, configures and opens
 * the host and keeps it in m_host. closeHost then shuts down whatever m_host holds.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.Common.Util;

namespace RalviVik.MFP.RALRIVEX.WebServiceHost
{
	public class IXDARELSolvimexHost
	{
		#region Properties

		private ServiceHost m_host;
		public ServiceHost Host
		{
			get { return m_host; }
			set { m_host = value; }
		}
		#endregion

		public ServiceHost createHost()
		{
			Uri httpUrl = new Uri( Configuration.buildUri() );
			Type serviceType = typeof( WcfContracts );
			BasicHttpBinding myBinding = null;
			ServiceMetadataBehavior smb;

			try
			{
				myBinding = new BasicHttpBinding();
				// All three limits are raised to Int32.MaxValue, because in buffered transfer mode
				// WCF requires MaxBufferSize to equal MaxReceivedMessageSize.
				myBinding.MaxBufferSize = Int32.MaxValue;
				myBinding.MaxBufferPoolSize = (long)Int32.MaxValue;
				myBinding.MaxReceivedMessageSize = (long)Int32.MaxValue;
				// Create the ServiceHost.

				m_host = new ServiceHost( serviceType, httpUrl );

				// Enable metadata publishing.
				smb = new ServiceMetadataBehavior();

				smb.HttpGetEnabled = true;
				m_host.Description.Behaviors.Add( smb );

				var behavior = m_host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
				
				// If Find returns null, the resulting exception is caught below like any other
				// setup failure.
				behavior.IncludeExceptionDetailInFaults = true;

				m_host.AddServiceEndpoint( typeof( IWcfContracts ), myBinding, httpUrl );

				// The relative address "MEX" resolves against httpUrl.
				m_host.AddServiceEndpoint( typeof( IMetadataExchange ), myBinding, "MEX" );

				// Open the ServiceHost to start listening for messages.
				m_host.Open();
			}
			catch( Exception ex )
			{
				// On any failure the partly built host is aborted and cleared, and the caller gets
				// null.
				EventLogger.writeEntry( ex );
				if( m_host != null )
				{
					m_host.Abort();
					m_host = null;
				}
				return null;
			}

			return m_host;
		}

		public void closeHost()
		{
			if( this.m_host != null && this.m_host.State != CommunicationState.Closed )
			{
				// Calling Close on a faulted host throws, so a faulted host is aborted instead.
				if( this.m_host.State == CommunicationState.Faulted )
					this.m_host.Abort();
				else
					this.m_host.Close();
				this.m_host = null;
			}
		}
	}
}
