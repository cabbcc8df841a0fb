/*
 * Factory contract whose single method returns an IGapiClient instance.
 */
namespace RalviVik.UploadService
{
    using RalviVik.Gapi.Client;
    using RalviVik.Common;

    public interface IGapiClientFactory
    {
        IGapiClient CreateGapiClient();
    }
}
