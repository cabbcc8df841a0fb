/*
 * Builds IRecognitionService proxies through a shared POX client factory. The public static
 * default URL is used unless a URL is supplied, and the returned user info is ignored.
 */
using System.ServiceModel;

namespace RalviVik.Recognition
{
	public class RecognitionClientFactory
	{
		public static IRecognitionService CreateRecognitionClient()
		{
			return CreateRecognitionClient(RecognitionServiceDefaultUrl);
		}

		public static string RecognitionServiceDefaultUrl = @"http://127.0.0.1:8090/RecognitionService";
		public static IRecognitionService CreateRecognitionClient(string serviceUrl)
		{
			RalviVik.Security.UserInfo userInfo;
			return RalviVik.Wcf.ClientFactory.CreatePoxClient<IRecognitionService>(serviceUrl, out userInfo);
		}
	}
}
