// Stand-in for the recognition server (PDF text and zone recognition), which can't be had: the
// start of a small WCF web host on 127.0.0.1 serving RalviVik.Recognition.IRecognitionService.
// The address comes from the first argument, else from the appSettings key RecognitionServiceUrl.
using System;
using System.Configuration;

namespace RalviVik.RecognitionServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string url = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["RecognitionServiceUrl"];
			using (RecognitionHost host = RecognitionHost.Start(url))
			{
				Console.WriteLine("Recognition stand-in listening on " + url + ". Press Enter to stop.");
				Console.ReadLine();
			}
			return 0;
		}
	}
}
