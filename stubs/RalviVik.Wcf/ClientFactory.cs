// Stand-in for RalviVik.Wcf.ClientFactory, outside code that is not in the repository. It creates
// a plain-old-XML (POX) WCF client over HTTP (WebHttpBinding) for a service contract, as the
// recognition client factory (023) asks for, and hands back the calling user's info.
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using RalviVik.Security;

namespace RalviVik.Wcf
{
	public static class ClientFactory
	{
		public static T CreatePoxClient<T>(string url, out UserInfo userInfo) where T : class
		{
			userInfo = new UserInfo();
			WebChannelFactory<T> factory = new WebChannelFactory<T>(CreatePoxBinding(), new Uri(url));
			factory.Endpoint.Behaviors.Add(new PoxBehavior());
			return factory.CreateChannel();
		}

		public static WebHttpBinding CreatePoxBinding()
		{
			WebHttpBinding binding = new WebHttpBinding();
			binding.MaxReceivedMessageSize = int.MaxValue;
			binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
			binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			return binding;
		}
	}

	/// <summary>
	/// WebHttpBehavior whose URI parameters may be of any data contract type. On .NET an operation
	/// without UriTemplate sends its parameters in the body and this changes nothing; Mono puts them
	/// in the query string, where byte[] and data contracts need it. The service side uses the same
	/// behavior.
	/// </summary>
	public class PoxBehavior : WebHttpBehavior
	{
		protected override QueryStringConverter GetQueryStringConverter(OperationDescription operationDescription)
		{
			return new PoxQueryStringConverter();
		}

		protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
			base.AddServerErrorHandlers(endpoint, endpointDispatcher);
			endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new PoxErrorHandler());
		}
	}

	/// <summary>
	/// Answers a failed call with HTTP 400 (a FaultException) or 500 and the error text in a plain
	/// XML body: under Mono a SOAP fault can't be written without an envelope and stops the host.
	/// </summary>
	public class PoxErrorHandler : IErrorHandler
	{
		public bool HandleError(Exception error)
		{
			return true;
		}

		public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
		{
			if (error is EndpointNotFoundException)
				return;
			fault = Message.CreateMessage(version, (string)null, (object)error.Message);
			HttpResponseMessageProperty response = new HttpResponseMessageProperty();
			response.StatusCode = error is FaultException ? HttpStatusCode.BadRequest : HttpStatusCode.InternalServerError;
			fault.Properties.Add(HttpResponseMessageProperty.Name, response);
		}
	}

	/// <summary>
	/// Writes the values QueryStringConverter can't convert in URL-safe base64 (Mono neither escapes
	/// nor unescapes the query values it binds): a byte[] as it is, any other type as the XML of the
	/// DataContractSerializer. Mono limits a URI to about 64 KB, so a PDF sent this way stays under
	/// about 48 KB.
	/// </summary>
	public class PoxQueryStringConverter : QueryStringConverter
	{
		public override bool CanConvert(Type type)
		{
			return true;
		}

		public override string ConvertValueToString(object parameter, Type parameterType)
		{
			if (base.CanConvert(parameterType))
				return base.ConvertValueToString(parameter, parameterType);
			if (parameter == null)
				return null;
			byte[] bytes = parameter as byte[];
			if (bytes == null)
			{
				StringBuilder xml = new StringBuilder();
				using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
					new DataContractSerializer(parameterType).WriteObject(writer, parameter);
				bytes = Encoding.UTF8.GetBytes(xml.ToString());
			}
			return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}

		public override object ConvertStringToValue(string parameter, Type parameterType)
		{
			if (base.CanConvert(parameterType))
				return base.ConvertStringToValue(parameter, parameterType);
			if (string.IsNullOrEmpty(parameter))
				return null;
			string base64 = parameter.Replace('-', '+').Replace('_', '/');
			byte[] bytes = Convert.FromBase64String(base64.PadRight((base64.Length + 3) / 4 * 4, '='));
			if (parameterType == typeof(byte[]))
				return bytes;
			using (XmlReader reader = XmlReader.Create(new MemoryStream(bytes)))
				return new DataContractSerializer(parameterType).ReadObject(reader);
		}
	}
}
