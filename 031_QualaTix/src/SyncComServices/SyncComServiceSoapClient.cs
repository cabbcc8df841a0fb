namespace QualaTix.SyncComServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://www.sync-service.example/", ConfigurationName="SyncComServices.SyncComServiceSoap")]
    public interface SyncComServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/ValidateUserSyncGUID", ReplyAction="*")]
        QualaTix.SyncComServices.ValidateUserSyncGUIDResponse ValidateUserSyncGUID(QualaTix.SyncComServices.ValidateUserSyncGUIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/ValidateVersionAndSyncGUID", ReplyAction="*")]
        QualaTix.SyncComServices.ValidateVersionAndSyncGUIDResponse ValidateVersionAndSyncGUID(QualaTix.SyncComServices.ValidateVersionAndSyncGUIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/IsValidNoteBook", ReplyAction="*")]
        QualaTix.SyncComServices.IsValidNoteBookResponse IsValidNoteBook(QualaTix.SyncComServices.IsValidNoteBookRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/GetUserNoteBooks", ReplyAction="*")]
        QualaTix.SyncComServices.GetUserNoteBooksResponse GetUserNoteBooks(QualaTix.SyncComServices.GetUserNoteBooksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/CreateNewNoteBook", ReplyAction="*")]
        QualaTix.SyncComServices.CreateNewNoteBookResponse CreateNewNoteBook(QualaTix.SyncComServices.CreateNewNoteBookRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/SetupLinkWithOnlineNoteBook", ReplyAction="*")]
        QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookResponse SetupLinkWithOnlineNoteBook(QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/GetNoteBookSources", ReplyAction="*")]
        QualaTix.SyncComServices.GetNoteBookSourcesResponse GetNoteBookSources(QualaTix.SyncComServices.GetNoteBookSourcesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/UploadSyncSources", ReplyAction="*")]
        QualaTix.SyncComServices.UploadSyncSourcesResponse UploadSyncSources(QualaTix.SyncComServices.UploadSyncSourcesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/GetNoteBookCustomSourceTypes", ReplyAction="*")]
        QualaTix.SyncComServices.GetNoteBookCustomSourceTypesResponse GetNoteBookCustomSourceTypes(QualaTix.SyncComServices.GetNoteBookCustomSourceTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/UploadSyncCustomSourceTypes", ReplyAction="*")]
        QualaTix.SyncComServices.UploadSyncCustomSourceTypesResponse UploadSyncCustomSourceTypes(QualaTix.SyncComServices.UploadSyncCustomSourceTypesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/DownloadNoteBookSyncInfo", ReplyAction="*")]
        QualaTix.SyncComServices.DownloadNoteBookSyncInfoResponse DownloadNoteBookSyncInfo(QualaTix.SyncComServices.DownloadNoteBookSyncInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/DownloadNote", ReplyAction="*")]
        QualaTix.SyncComServices.DownloadNoteResponse DownloadNote(QualaTix.SyncComServices.DownloadNoteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.sync-service.example/UploadAndUpdateNote", ReplyAction="*")]
        QualaTix.SyncComServices.UploadAndUpdateNoteResponse UploadAndUpdateNote(QualaTix.SyncComServices.UploadAndUpdateNoteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://www.notes.example/UpdateDirtyStatus", ReplyAction="*")]
        QualaTix.SyncComServices.UpdateDirtyStatusResponse UpdateDirtyStatus(QualaTix.SyncComServices.UpdateDirtyStatusRequest request);
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface SyncComServiceSoapChannel : QualaTix.SyncComServices.SyncComServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SyncComServiceSoapClient : System.ServiceModel.ClientBase<QualaTix.SyncComServices.SyncComServiceSoap>, QualaTix.SyncComServices.SyncComServiceSoap {
        
        public SyncComServiceSoapClient() {
        }
        
        public SyncComServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SyncComServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncComServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncComServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.ValidateUserSyncGUIDResponse QualaTix.SyncComServices.SyncComServiceSoap.ValidateUserSyncGUID(QualaTix.SyncComServices.ValidateUserSyncGUIDRequest request) {
            return base.Channel.ValidateUserSyncGUID(request);
        }
        
        public SyncComValidationInfo ValidateUserSyncGUID(string syncGUID, string data) {
            QualaTix.SyncComServices.ValidateUserSyncGUIDRequest inValue = new QualaTix.SyncComServices.ValidateUserSyncGUIDRequest();
            inValue.Body = new QualaTix.SyncComServices.ValidateUserSyncGUIDRequestBody();
            inValue.Body.syncGUID = syncGUID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.ValidateUserSyncGUIDResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).ValidateUserSyncGUID(inValue);
            return retVal.Body.ValidateUserSyncGUIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.ValidateVersionAndSyncGUIDResponse QualaTix.SyncComServices.SyncComServiceSoap.ValidateVersionAndSyncGUID(QualaTix.SyncComServices.ValidateVersionAndSyncGUIDRequest request) {
            return base.Channel.ValidateVersionAndSyncGUID(request);
        }
        
        public SyncComValidationInfo ValidateVersionAndSyncGUID(string syncGUID, double version, string data) {
            QualaTix.SyncComServices.ValidateVersionAndSyncGUIDRequest inValue = new QualaTix.SyncComServices.ValidateVersionAndSyncGUIDRequest();
            inValue.Body = new QualaTix.SyncComServices.ValidateVersionAndSyncGUIDRequestBody();
            inValue.Body.syncGUID = syncGUID;
            inValue.Body.version = version;
            inValue.Body.data = data;
            QualaTix.SyncComServices.ValidateVersionAndSyncGUIDResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).ValidateVersionAndSyncGUID(inValue);
            return retVal.Body.ValidateVersionAndSyncGUIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.IsValidNoteBookResponse QualaTix.SyncComServices.SyncComServiceSoap.IsValidNoteBook(QualaTix.SyncComServices.IsValidNoteBookRequest request) {
            return base.Channel.IsValidNoteBook(request);
        }
        
        public bool IsValidNoteBook(int userID, int noteBookID, string desktopNoteBookGUID, string data) {
            QualaTix.SyncComServices.IsValidNoteBookRequest inValue = new QualaTix.SyncComServices.IsValidNoteBookRequest();
            inValue.Body = new QualaTix.SyncComServices.IsValidNoteBookRequestBody();
            inValue.Body.userID = userID;
            inValue.Body.noteBookID = noteBookID;
            inValue.Body.desktopNoteBookGUID = desktopNoteBookGUID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.IsValidNoteBookResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).IsValidNoteBook(inValue);
            return retVal.Body.IsValidNoteBookResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.GetUserNoteBooksResponse QualaTix.SyncComServices.SyncComServiceSoap.GetUserNoteBooks(QualaTix.SyncComServices.GetUserNoteBooksRequest request) {
            return base.Channel.GetUserNoteBooks(request);
        }
        
        public SyncComNoteBookInfo[] GetUserNoteBooks(int userID, string data) {
            QualaTix.SyncComServices.GetUserNoteBooksRequest inValue = new QualaTix.SyncComServices.GetUserNoteBooksRequest();
            inValue.Body = new QualaTix.SyncComServices.GetUserNoteBooksRequestBody();
            inValue.Body.userID = userID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.GetUserNoteBooksResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).GetUserNoteBooks(inValue);
            return retVal.Body.GetUserNoteBooksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.CreateNewNoteBookResponse QualaTix.SyncComServices.SyncComServiceSoap.CreateNewNoteBook(QualaTix.SyncComServices.CreateNewNoteBookRequest request) {
            return base.Channel.CreateNewNoteBook(request);
        }
        
        public SyncComNoteBookInfo CreateNewNoteBook(int userID, string name, string data) {
            QualaTix.SyncComServices.CreateNewNoteBookRequest inValue = new QualaTix.SyncComServices.CreateNewNoteBookRequest();
            inValue.Body = new QualaTix.SyncComServices.CreateNewNoteBookRequestBody();
            inValue.Body.userID = userID;
            inValue.Body.name = name;
            inValue.Body.data = data;
            QualaTix.SyncComServices.CreateNewNoteBookResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).CreateNewNoteBook(inValue);
            return retVal.Body.CreateNewNoteBookResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookResponse QualaTix.SyncComServices.SyncComServiceSoap.SetupLinkWithOnlineNoteBook(QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookRequest request) {
            return base.Channel.SetupLinkWithOnlineNoteBook(request);
        }
        
        public bool SetupLinkWithOnlineNoteBook(SyncComNoteBookLinkInfo linkInfo) {
            QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookRequest inValue = new QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookRequest();
            inValue.Body = new QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookRequestBody();
            inValue.Body.linkInfo = linkInfo;
            QualaTix.SyncComServices.SetupLinkWithOnlineNoteBookResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).SetupLinkWithOnlineNoteBook(inValue);
            return retVal.Body.SetupLinkWithOnlineNoteBookResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.GetNoteBookSourcesResponse QualaTix.SyncComServices.SyncComServiceSoap.GetNoteBookSources(QualaTix.SyncComServices.GetNoteBookSourcesRequest request) {
            return base.Channel.GetNoteBookSources(request);
        }
        
        public SyncComSourceInfo[] GetNoteBookSources(int noteBookID, string data) {
            QualaTix.SyncComServices.GetNoteBookSourcesRequest inValue = new QualaTix.SyncComServices.GetNoteBookSourcesRequest();
            inValue.Body = new QualaTix.SyncComServices.GetNoteBookSourcesRequestBody();
            inValue.Body.noteBookID = noteBookID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.GetNoteBookSourcesResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).GetNoteBookSources(inValue);
            return retVal.Body.GetNoteBookSourcesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.UploadSyncSourcesResponse QualaTix.SyncComServices.SyncComServiceSoap.UploadSyncSources(QualaTix.SyncComServices.UploadSyncSourcesRequest request) {
            return base.Channel.UploadSyncSources(request);
        }
        
        public bool UploadSyncSources(SyncComSourceInfo[] sourceInfos, string data) {
            QualaTix.SyncComServices.UploadSyncSourcesRequest inValue = new QualaTix.SyncComServices.UploadSyncSourcesRequest();
            inValue.Body = new QualaTix.SyncComServices.UploadSyncSourcesRequestBody();
            inValue.Body.sourceInfos = sourceInfos;
            inValue.Body.data = data;
            QualaTix.SyncComServices.UploadSyncSourcesResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).UploadSyncSources(inValue);
            return retVal.Body.UploadSyncSourcesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.GetNoteBookCustomSourceTypesResponse QualaTix.SyncComServices.SyncComServiceSoap.GetNoteBookCustomSourceTypes(QualaTix.SyncComServices.GetNoteBookCustomSourceTypesRequest request) {
            return base.Channel.GetNoteBookCustomSourceTypes(request);
        }
        
        public SyncComCustomSourceTypeInfo[] GetNoteBookCustomSourceTypes(int noteBookID, string data) {
            QualaTix.SyncComServices.GetNoteBookCustomSourceTypesRequest inValue = new QualaTix.SyncComServices.GetNoteBookCustomSourceTypesRequest();
            inValue.Body = new QualaTix.SyncComServices.GetNoteBookCustomSourceTypesRequestBody();
            inValue.Body.noteBookID = noteBookID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.GetNoteBookCustomSourceTypesResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).GetNoteBookCustomSourceTypes(inValue);
            return retVal.Body.GetNoteBookCustomSourceTypesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.UploadSyncCustomSourceTypesResponse QualaTix.SyncComServices.SyncComServiceSoap.UploadSyncCustomSourceTypes(QualaTix.SyncComServices.UploadSyncCustomSourceTypesRequest request) {
            return base.Channel.UploadSyncCustomSourceTypes(request);
        }
        
        public bool UploadSyncCustomSourceTypes(SyncComCustomSourceTypeInfo[] typeInfos, string data) {
            QualaTix.SyncComServices.UploadSyncCustomSourceTypesRequest inValue = new QualaTix.SyncComServices.UploadSyncCustomSourceTypesRequest();
            inValue.Body = new QualaTix.SyncComServices.UploadSyncCustomSourceTypesRequestBody();
            inValue.Body.typeInfos = typeInfos;
            inValue.Body.data = data;
            QualaTix.SyncComServices.UploadSyncCustomSourceTypesResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).UploadSyncCustomSourceTypes(inValue);
            return retVal.Body.UploadSyncCustomSourceTypesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.DownloadNoteBookSyncInfoResponse QualaTix.SyncComServices.SyncComServiceSoap.DownloadNoteBookSyncInfo(QualaTix.SyncComServices.DownloadNoteBookSyncInfoRequest request) {
            return base.Channel.DownloadNoteBookSyncInfo(request);
        }
        
        public SyncComNoteSyncInfo[] DownloadNoteBookSyncInfo(int noteBookID, string data) {
            QualaTix.SyncComServices.DownloadNoteBookSyncInfoRequest inValue = new QualaTix.SyncComServices.DownloadNoteBookSyncInfoRequest();
            inValue.Body = new QualaTix.SyncComServices.DownloadNoteBookSyncInfoRequestBody();
            inValue.Body.noteBookID = noteBookID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.DownloadNoteBookSyncInfoResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).DownloadNoteBookSyncInfo(inValue);
            return retVal.Body.DownloadNoteBookSyncInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.DownloadNoteResponse QualaTix.SyncComServices.SyncComServiceSoap.DownloadNote(QualaTix.SyncComServices.DownloadNoteRequest request) {
            return base.Channel.DownloadNote(request);
        }
        
        public SyncComNoteInfo DownloadNote(int noteID, string data) {
            QualaTix.SyncComServices.DownloadNoteRequest inValue = new QualaTix.SyncComServices.DownloadNoteRequest();
            inValue.Body = new QualaTix.SyncComServices.DownloadNoteRequestBody();
            inValue.Body.noteID = noteID;
            inValue.Body.data = data;
            QualaTix.SyncComServices.DownloadNoteResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).DownloadNote(inValue);
            return retVal.Body.DownloadNoteResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.UploadAndUpdateNoteResponse QualaTix.SyncComServices.SyncComServiceSoap.UploadAndUpdateNote(QualaTix.SyncComServices.UploadAndUpdateNoteRequest request) {
            return base.Channel.UploadAndUpdateNote(request);
        }
        
        public int UploadAndUpdateNote(SyncComNoteInfo noteInfo, string data) {
            QualaTix.SyncComServices.UploadAndUpdateNoteRequest inValue = new QualaTix.SyncComServices.UploadAndUpdateNoteRequest();
            inValue.Body = new QualaTix.SyncComServices.UploadAndUpdateNoteRequestBody();
            inValue.Body.noteInfo = noteInfo;
            inValue.Body.data = data;
            QualaTix.SyncComServices.UploadAndUpdateNoteResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).UploadAndUpdateNote(inValue);
            return retVal.Body.UploadAndUpdateNoteResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QualaTix.SyncComServices.UpdateDirtyStatusResponse QualaTix.SyncComServices.SyncComServiceSoap.UpdateDirtyStatus(QualaTix.SyncComServices.UpdateDirtyStatusRequest request) {
            return base.Channel.UpdateDirtyStatus(request);
        }
        
        public int UpdateDirtyStatus(int noteBookID, string noteGUID, bool isSynced, bool isDirty, string data) {
            QualaTix.SyncComServices.UpdateDirtyStatusRequest inValue = new QualaTix.SyncComServices.UpdateDirtyStatusRequest();
            inValue.Body = new QualaTix.SyncComServices.UpdateDirtyStatusRequestBody();
            inValue.Body.noteBookID = noteBookID;
            inValue.Body.noteGUID = noteGUID;
            inValue.Body.isSynced = isSynced;
            inValue.Body.isDirty = isDirty;
            inValue.Body.data = data;
            QualaTix.SyncComServices.UpdateDirtyStatusResponse retVal = ((QualaTix.SyncComServices.SyncComServiceSoap)(this)).UpdateDirtyStatus(inValue);
            return retVal.Body.UpdateDirtyStatusResult;
        }
        
    }
}
