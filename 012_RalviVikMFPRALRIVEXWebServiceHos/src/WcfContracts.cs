/*
 * Exposes four WCF operations, each passing its arguments and result unchanged to
 * DataAccess.DataAccess.Instance. The class has no fields, so the service itself keeps no state
 * between calls.
 */
using System;
using System.ServiceModel;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.DataAccess;

namespace RalviVik.MFP.RALRIVEX.WebServiceHost
{
	[ServiceContract]
	public interface IWcfContracts
	{
		/// <summary>
		/// Declaring ApplicationException as a fault contract lets a
		/// FaultException&lt;ApplicationException&gt; reach clients as a typed fault.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(ApplicationException))]
		IXDARELDataSet readDataSet();

		[OperationContract]
		[FaultContract(typeof(ApplicationException))]
		bool writeDataSet( IXDARELDataSet dataSet );

		[OperationContract]
		[FaultContract(typeof(ApplicationException))]
		bool checkFolderAccess( IXDARELDataSet dataSet );

		[OperationContract]
		[FaultContract(typeof(ApplicationException))]
		void resetService();
	}

	public class WcfContracts : IWcfContracts
	{
		#region IWcfContracts Members

		public IXDARELDataSet readDataSet()
		{
			return DataAccess.DataAccess.Instance.readDataSet();
		}

		public bool writeDataSet( IXDARELDataSet dataSet )
		{
			return DataAccess.DataAccess.Instance.writeDataSet( dataSet );
		}

		public bool checkFolderAccess( IXDARELDataSet dataSet )
		{
			return DataAccess.DataAccess.Instance.checkFolderAccess( dataSet );
		}

		/// <summary>
		/// The reset is handed on whole, because this class holds nothing of its own to reset.
		/// </summary>
		public void resetService()
		{
			DataAccess.DataAccess.Instance.resetService();
		}

		#endregion
	}
}
