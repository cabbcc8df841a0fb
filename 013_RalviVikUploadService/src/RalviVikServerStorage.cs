/*
 * Stores documents on the server, into either a web basket or a file cabinet, over the connection
 * inherited from the base class. Each public store method runs a private worker that logs in if
 * needed, finds the target by GUID among the current user's baskets or cabinets, assigns the
 * metadata and executes a storage command. Every failure in a worker surfaces as a server storage
 * exception, and the public method then logs out and runs the worker exactly once more, letting a
 * second failure propagate.
 */
using System;
using System.IO;
using System.Linq;
using RalviVik.Common.Logging;
using RalviVik.Gapi.Common.Exceptions;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.User;
using RalviVik.Gapi.WebBasket;
using RalviVik.UploadService.Resources;
using RalviVik.Gapi.Command.FileCabinet;
using RalviVik.Gapi.Command.WebBasket;

namespace RalviVik.UploadService
{
    public class RalviVikServerStorage : DWServerConnection, IServerStorage
    {
        private static readonly InstanceLogger Log = new InstanceLogger(typeof(RalviVikServerStorage).Name, true);

        public RalviVikServerStorage(string host, int port, string organization)
            : base(host, port, organization)
        {
        }

        private void _StoreDocumentToWebBasket(IUnfiledDocument unfiledDocument, DocumentMetadata documentMetadata, Guid webBasketGuid, IStorageFlags storageFlags)
        {
            try
            {
                // Because the login check sits inside the worker, the retry after Logout passes
                // through this step again.
                if (!IsLoggedIn())
                    Login();

                Log.Debug("  Retrieving target basket ...");

                // Checking Contains first keeps Single from throwing for an unknown GUID, so an
                // unknown basket gets the not-found exception; Single still throws if two baskets
                // share one GUID.
                IWebBasket targetBasket = Client.User.WebBaskets.Select(wb => wb.Guid).Contains(webBasketGuid) ? Client.User.WebBaskets.Single(wb => wb.Guid == webBasketGuid) : null;
                // The not-found exception is caught by the general catch below and wrapped, so
                // callers see it as the inner exception of a plain server storage exception, and
                // the public method retries it as well.
                if (targetBasket == null)
                    throw new ServerStorage.ServerStorageNotFoundException(string.Format(RalviVik.UploadService.Resources.Strings.RalviVikServerStorage_WebBasketNotFound, webBasketGuid));

                Log.Debug("  Assigning metadata ...");
                DocumentMetadataAssigner.Assign(documentMetadata, unfiledDocument);

                // Needs at least one section; First throws otherwise, and that also ends as a
                // server storage exception.
                Log.Debug("  Storing document '{0}' into web basket ...", Path.GetFileName(unfiledDocument.Sections.First().Filename));
                using (var storage = targetBasket.Commands.newStorage())
                {
                    storage.UnfiledDocument = unfiledDocument;
                    storage.ImageProcessing = storageFlags.ImageProcessing;
                    storage.Execute();
                }

                Log.Debug(" `-> Done.");
            }
            catch (GapiException ex)
            {
                throw new ServerStorage.ServerStorageException(ex);
            }
            catch (Exception ex)
            {
                throw new ServerStorage.ServerStorageException(ex);
            }
        }
        private void _StoreDocumentToFileCabinet(IUnfiledDocument unfiledDocument, DocumentMetadata documentMetadata, Guid fileCabinetGuid, IStorageFlags storageFlags)
        {
            try
            {
                if (!IsLoggedIn())
                    Login();

            Log.Debug("Storing document to file cabinet ...");

            // Same guard as for web baskets: an unknown GUID leads to the not-found exception,
            // which is then wrapped by the catch below.
            if (Client.User.FileCabinets.Select(fc => fc.Guid).Contains(fileCabinetGuid))
            {
                IFileCabinet fileCabinet = Client.User.FileCabinets.Single(fc => (fc.Guid == fileCabinetGuid));

                // Unlike the web basket path, metadata assignment here also receives the target
                // file cabinet.
                DocumentMetadataAssigner.Assign(documentMetadata, unfiledDocument, fileCabinet);

                IFileCabinetStorageCommand storage = fileCabinet.Commands.newStorage();
                storage.ImageProcessing = storageFlags.ImageProcessing;
                storage.UnfiledDocument = unfiledDocument;
                storage.Execute();
            }
            else
            {
                throw new ServerStorage.ServerStorageNotFoundException(string.Format(RalviVik.UploadService.Resources.Strings.RalviVikServerStorage_FileCabinetNotFound, fileCabinetGuid));
            }

            Log.Debug(" `-> Done.");
        }
            catch (GapiException ex)
            {
                Log.Debug(ex);
                throw new ServerStorage.ServerStorageException(ex);
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
                throw new ServerStorage.ServerStorageException(ex);
            }
        }

        public void StoreDocumentToWebBasket(IUnfiledDocument unfiledDocument, DocumentMetadata documentMetadata, Guid webBasketGuid, IStorageFlags storageFlags)
        {
            try
            {
                _StoreDocumentToWebBasket(unfiledDocument, documentMetadata, webBasketGuid, storageFlags);
            }
            catch (ServerStorage.ServerStorageException ex)
            {
                // The first failure is only logged; the retry runs outside any catch, so a second
                // failure propagates to the caller.
                Log.Debug(ex.Message);
                Logout();
                Log.Debug("Retrying ...");
                _StoreDocumentToWebBasket(unfiledDocument, documentMetadata, webBasketGuid, storageFlags);
            }
        }

        public void StoreDocumentToFileCabinet(IUnfiledDocument unfiledDocument, DocumentMetadata documentMetadata, Guid fileCabinetGuid, IStorageFlags storageFlags)
        {
            try
            {
                _StoreDocumentToFileCabinet(unfiledDocument, documentMetadata, fileCabinetGuid, storageFlags);
            }
            catch (ServerStorage.ServerStorageException)
            {
                // Same single retry as for web baskets, but the first failure is not logged.
                Logout();
                Log.Debug("Retrying ...");
                _StoreDocumentToFileCabinet(unfiledDocument, documentMetadata, fileCabinetGuid, storageFlags);
            }
        }
    }
}
