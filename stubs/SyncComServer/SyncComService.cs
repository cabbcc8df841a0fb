// Stand-in for the online SyncCom SOAP service (031_QualaTix's sync server): implements the
// service contract of QualaTix's service reference over the in-memory SyncComStore, and hosts
// it on 127.0.0.1 with basicHttpBinding. The service password sent with each call is not checked.
using System;
using System.ServiceModel;
using QualaTix.SyncComServices;

namespace SyncComServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SyncComService : SyncComServiceSoap
    {
        private readonly SyncComStore store;

        public SyncComService(SyncComStore store)
        {
            this.store = store;
        }

        public ValidateUserSyncGUIDResponse ValidateUserSyncGUID(ValidateUserSyncGUIDRequest request)
        {
            return new ValidateUserSyncGUIDResponse(new ValidateUserSyncGUIDResponseBody(store.Validate(request.Body.syncGUID, null)));
        }

        public ValidateVersionAndSyncGUIDResponse ValidateVersionAndSyncGUID(ValidateVersionAndSyncGUIDRequest request)
        {
            return new ValidateVersionAndSyncGUIDResponse(new ValidateVersionAndSyncGUIDResponseBody(store.Validate(request.Body.syncGUID, request.Body.version)));
        }

        public IsValidNoteBookResponse IsValidNoteBook(IsValidNoteBookRequest request)
        {
            IsValidNoteBookRequestBody body = request.Body;
            return new IsValidNoteBookResponse(new IsValidNoteBookResponseBody(store.IsLinked(body.userID, body.noteBookID, body.desktopNoteBookGUID)));
        }

        public GetUserNoteBooksResponse GetUserNoteBooks(GetUserNoteBooksRequest request)
        {
            return new GetUserNoteBooksResponse(new GetUserNoteBooksResponseBody(store.GetNoteBooks(request.Body.userID)));
        }

        public CreateNewNoteBookResponse CreateNewNoteBook(CreateNewNoteBookRequest request)
        {
            return new CreateNewNoteBookResponse(new CreateNewNoteBookResponseBody(store.CreateNoteBook(request.Body.userID, request.Body.name)));
        }

        public SetupLinkWithOnlineNoteBookResponse SetupLinkWithOnlineNoteBook(SetupLinkWithOnlineNoteBookRequest request)
        {
            return new SetupLinkWithOnlineNoteBookResponse(new SetupLinkWithOnlineNoteBookResponseBody(store.Link(request.Body.linkInfo)));
        }

        public GetNoteBookSourcesResponse GetNoteBookSources(GetNoteBookSourcesRequest request)
        {
            return new GetNoteBookSourcesResponse(new GetNoteBookSourcesResponseBody(store.GetSources(request.Body.noteBookID)));
        }

        public UploadSyncSourcesResponse UploadSyncSources(UploadSyncSourcesRequest request)
        {
            store.PutSources(request.Body.sourceInfos ?? new SyncComSourceInfo[0]);
            return new UploadSyncSourcesResponse(new UploadSyncSourcesResponseBody(true));
        }

        public GetNoteBookCustomSourceTypesResponse GetNoteBookCustomSourceTypes(GetNoteBookCustomSourceTypesRequest request)
        {
            return new GetNoteBookCustomSourceTypesResponse(new GetNoteBookCustomSourceTypesResponseBody(store.GetCustomSourceTypes(request.Body.noteBookID)));
        }

        public UploadSyncCustomSourceTypesResponse UploadSyncCustomSourceTypes(UploadSyncCustomSourceTypesRequest request)
        {
            store.PutCustomSourceTypes(request.Body.typeInfos ?? new SyncComCustomSourceTypeInfo[0]);
            return new UploadSyncCustomSourceTypesResponse(new UploadSyncCustomSourceTypesResponseBody(true));
        }

        public DownloadNoteBookSyncInfoResponse DownloadNoteBookSyncInfo(DownloadNoteBookSyncInfoRequest request)
        {
            return new DownloadNoteBookSyncInfoResponse(new DownloadNoteBookSyncInfoResponseBody(store.GetNoteSyncInfos(request.Body.noteBookID)));
        }

        public DownloadNoteResponse DownloadNote(DownloadNoteRequest request)
        {
            return new DownloadNoteResponse(new DownloadNoteResponseBody(store.GetNote(request.Body.noteID)));
        }

        public UploadAndUpdateNoteResponse UploadAndUpdateNote(UploadAndUpdateNoteRequest request)
        {
            return new UploadAndUpdateNoteResponse(new UploadAndUpdateNoteResponseBody(store.PutNote(request.Body.noteInfo)));
        }

        public UpdateDirtyStatusResponse UpdateDirtyStatus(UpdateDirtyStatusRequest request)
        {
            UpdateDirtyStatusRequestBody body = request.Body;
            return new UpdateDirtyStatusResponse(new UpdateDirtyStatusResponseBody(store.SetDirtyStatus(body.noteBookID, body.noteGUID, body.isSynced, body.isDirty)));
        }
    }

    /// <summary>The service on http://127.0.0.1:port/SyncCom.asmx, open until disposed.</summary>
    public class SyncComHost : IDisposable
    {
        private readonly ServiceHost host;

        public SyncComHost(SyncComStore store, int port)
        {
            Address = string.Format("http://127.0.0.1:{0}/SyncCom.asmx", port);
            host = new ServiceHost(new SyncComService(store), new Uri(Address));
            host.AddServiceEndpoint(typeof(SyncComServiceSoap), new BasicHttpBinding { MaxReceivedMessageSize = 4194304, HostNameComparisonMode = HostNameComparisonMode.Exact }, "");
            host.Open();
        }

        public string Address { get; private set; }

        public void Dispose()
        {
            host.Close();
        }
    }
}
