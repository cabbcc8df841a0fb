/*
 * Destination that forwards each added document to one web basket, identified by the GUID given at
 * construction, through a server storage object. Closing the connection logs out of that storage,
 * and any exception from storing is rethrown wrapped as an add exception without being logged
 * here.
 */
using System;
using RalviVik.Common.Logging;
using RalviVik.Gapi.Document;

namespace RalviVik.UploadService
{
    public class WebBasketDestination : IDocumentDestination
    {
        private static readonly InstanceLogger Log = new InstanceLogger(typeof(WebBasketDestination).Name, true);

        public IServerStorage ServerStorage { get; set; }

        public Guid WebBasketGuid { get; set; }

        public WebBasketDestination(IServerStorage serverStorage, Guid webBasketGuid)
        {
            WebBasketGuid = webBasketGuid;
            ServerStorage = serverStorage;
        }

        public void CloseConnection()
        {
            Log.Debug("Logging out from server ...");
            ServerStorage.Logout();
        }

        public void Add(IUnfiledDocument unfiledDocument, DocumentMetadata documentMetadata, IStorageFlags storageFlags)
        {
            try
            {
                // With the server storage implementation above, its single logout and retry runs
                // inside this call, so an exception here means the retry failed too.
                ServerStorage.StoreDocumentToWebBasket(unfiledDocument, documentMetadata, WebBasketGuid, storageFlags);
            }
            catch (Exception ex)
            {
                throw new DocumentDestination.AddException(ex);
            }
        }
    }
}
