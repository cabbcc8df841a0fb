// Stand-in for the recognition server's host, which can't be had: a WebServiceHost on 127.0.0.1
// with the plain-old-XML binding that RalviVik.Wcf.ClientFactory gives the client.
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using RalviVik.Recognition;
using RalviVik.Wcf;

namespace RalviVik.RecognitionServer
{
	public sealed class RecognitionHost : IDisposable
	{
		private readonly WebServiceHost host;

		private RecognitionHost(string url)
		{
			Uri uri = new Uri(url);
			if (!uri.IsLoopback)
				throw new ArgumentException("The stand-in listens on this machine only: " + url);
			host = new WebServiceHost(new RecognitionService(), uri);
			ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IRecognitionService), ClientFactory.CreatePoxBinding(), "");
			endpoint.Behaviors.Add(new PoxBehavior());
			host.Open();
		}

		public static RecognitionHost Start(string url)
		{
			return new RecognitionHost(url);
		}

		public void Dispose()
		{
			try { host.Close(); }
			catch (CommunicationException) { host.Abort(); }
			catch (TimeoutException) { host.Abort(); }
		}
	}
}
