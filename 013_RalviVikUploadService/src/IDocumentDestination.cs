/*
 * Declares the contracts on the server side of an upload. IServerConnection sets up a login and
 * connection parameters and logs in or out. IServerStorage stores an unfiled document with its
 * metadata into a web basket or file cabinet chosen by Guid. IStorageFlags carries one flag.
 * IDocumentDestination is what StaticWatcher uses: one Add per document and CloseConnection on
 * Stop. IDocumentDestinationNameProvider adds Guid-to-name lookups and Guid/name listings on top
 * of the connection methods.
 */
using RalviVik.UploadService;

namespace RalviVik.UploadService
{
    using Basket;
    using Gapi.Document;

    public interface IServerConnection
    {
        void SetupRalviVikLogin(string username, string password);
        void SetupWindowsLogin();
        void SetConnectionParameters(string host, int port, string organization);
        void Login();
        void Logout();
    }

    public interface IServerStorage
    {
        void StoreDocumentToWebBasket(
            IUnfiledDocument    unfiledDocument,
            DocumentMetadata    documentMetadata,
            System.Guid         webBasketGuid,
            IStorageFlags storageFlags
            );

        void StoreDocumentToFileCabinet(
            IUnfiledDocument    unfiledDocument,
            DocumentMetadata    documentMetadata,
            System.Guid         fileCabinetGuid,
            IStorageFlags storageFlags
            );

        void Logout();
    }

    public interface IStorageFlags
    {
        bool ImageProcessing { get; set; }
    }

    public interface IDocumentDestination
    {
        /// <summary>
        /// StaticWatcher catches only DocumentDestination.DocumentDestinationException from this
        /// call, wraps it, and dequeues the document afterwards.
        /// </summary>
        void Add(
            IUnfiledDocument    unfiledDocument,
            DocumentMetadata    documentMetadata,
            IStorageFlags       storageFlags
        );

        void CloseConnection();
    }

    public interface IDocumentDestinationNameProvider
        : IServerConnection
    {
        string GetFileCabinetName( System.Guid aFileCabinetGuid );
        string GetWebBasketName ( System.Guid aWebBasketGuid );

        System.Collections.Generic.IEnumerable<System.Tuple< System.Guid, string >> GetFileCabinetNames( );
        System.Collections.Generic.IEnumerable<System.Tuple< System.Guid, string >> GetWebBasketNames( );
    }
}
