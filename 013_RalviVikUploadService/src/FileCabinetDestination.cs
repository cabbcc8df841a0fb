/*
 * Destination that sends each added document to one file cabinet, chosen by GUID at construction,
 * through a server storage object, and logs out of that storage when the connection is closed. Any
 * failure while storing is logged and rethrown wrapped as an add exception, so Add raises only
 * that one exception type.
 */
using System;
using RalviVik.Common.Logging;
using RalviVik.Gapi.Document;

namespace RalviVik.UploadService
{
    public class FileCabinetDestination : IDocumentDestination
    {
        private static readonly InstanceLogger Log = new InstanceLogger(typeof(FileCabinetDestination).Name, true);

        private Guid FileCabinetGuid { get; set; }

        /// <summary>
        /// Public and settable, so the storage can be replaced after construction.
        /// </summary>
        public IServerStorage ServerStorage { get; set; }

        public FileCabinetDestination(IServerStorage serverStorage, Guid fileCabinetGuid)
        {
            ServerStorage = serverStorage;
            FileCabinetGuid = fileCabinetGuid;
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
                ServerStorage.StoreDocumentToFileCabinet(unfiledDocument, documentMetadata, FileCabinetGuid, storageFlags);
            }
            catch (Exception ex)
            {
                Log.Debug(ex);
                throw new DocumentDestination.AddException(ex);
            }
        }
    }
}
