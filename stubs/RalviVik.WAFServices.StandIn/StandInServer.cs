// Stand-in for the maker's settings, design and platform servers: opens the stand-in settings and design
// services (WCF BasicHttp) and the platform REST service on 127.0.0.1.
using System;
using System.ServiceModel;
using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.Interfaces.BpwDesignService;

namespace RalviVik.WAFServices.StandIn
{
	public class StandInServer : IDisposable
	{
		private readonly ServiceHost host;

		/// <param name="platformHost">Host name the web connection reports for the platform (the designer moves it onto the settings service's host).</param>
		public StandInServer(int settingsPort, int platformPort, string serverVersion, string platformHost = "127.0.0.1")
		{
			SettingsServiceUrl = string.Format("http://127.0.0.1:{0}/Services/SettingsService.svc", settingsPort);
			Settings = new SettingsService(serverVersion, string.Format("http://{0}:{1}/Platform", platformHost, platformPort));
			Platform = new PlatformRestService(platformPort, Settings);
			host = new ServiceHost(Settings);
			host.AddServiceEndpoint(typeof(ISettingsService), new BasicHttpBinding(), SettingsServiceUrl);
			host.AddServiceEndpoint(typeof(IBpwDesignService), new BasicHttpBinding(),
				string.Format("http://127.0.0.1:{0}/Services/BpwDesignService.svc", settingsPort));
		}

		public SettingsService Settings { get; private set; }
		public PlatformRestService Platform { get; private set; }
		public string SettingsServiceUrl { get; private set; }

		public void Open()
		{
			host.Open();
			Platform.Start();
		}

		public void Dispose()
		{
			Platform.Dispose();
			try { host.Close(TimeSpan.FromSeconds(2)); }
			catch (Exception) { host.Abort(); }
		}
	}
}
