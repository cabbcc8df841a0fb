/*
 * Supplies clients by calling the library's newClient each time one is requested.
 */
using RalviVik.Gapi.Client;

namespace RalviVik.UploadService
{
    public class GapiClientFactory : IGapiClientFactory
    {
        public IGapiClient CreateGapiClient()
        {
            return RalviVik.Gapi.Client.Gapi.newClient();
        }
    }
}
