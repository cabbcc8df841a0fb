namespace QualaTix.SyncComServices {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class GetUserNoteBooksRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int userID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public GetUserNoteBooksRequestBody() {
        }
        
        public GetUserNoteBooksRequestBody(int userID, string data) {
            this.userID = userID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserNoteBooksResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserNoteBooksResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.GetUserNoteBooksResponseBody Body;
        
        public GetUserNoteBooksResponse() {
        }
        
        public GetUserNoteBooksResponse(SyncComServices.GetUserNoteBooksResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class GetUserNoteBooksResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComNoteBookInfo[] GetUserNoteBooksResult;
        
        public GetUserNoteBooksResponseBody() {
        }
        
        public GetUserNoteBooksResponseBody(SyncComNoteBookInfo[] GetUserNoteBooksResult) {
            this.GetUserNoteBooksResult = GetUserNoteBooksResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateNewNoteBookRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateNewNoteBook", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.CreateNewNoteBookRequestBody Body;
        
        public CreateNewNoteBookRequest() {
        }
        
        public CreateNewNoteBookRequest(SyncComServices.CreateNewNoteBookRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class CreateNewNoteBookRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int userID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string data;
        
        public CreateNewNoteBookRequestBody() {
        }
        
        public CreateNewNoteBookRequestBody(int userID, string name, string data) {
            this.userID = userID;
            this.name = name;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreateNewNoteBookResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreateNewNoteBookResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.CreateNewNoteBookResponseBody Body;
        
        public CreateNewNoteBookResponse() {
        }
        
        public CreateNewNoteBookResponse(SyncComServices.CreateNewNoteBookResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class CreateNewNoteBookResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComNoteBookInfo CreateNewNoteBookResult;
        
        public CreateNewNoteBookResponseBody() {
        }
        
        public CreateNewNoteBookResponseBody(SyncComNoteBookInfo CreateNewNoteBookResult) {
            this.CreateNewNoteBookResult = CreateNewNoteBookResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetupLinkWithOnlineNoteBookRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetupLinkWithOnlineNoteBook", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.SetupLinkWithOnlineNoteBookRequestBody Body;
        
        public SetupLinkWithOnlineNoteBookRequest() {
        }
        
        public SetupLinkWithOnlineNoteBookRequest(SyncComServices.SetupLinkWithOnlineNoteBookRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class SetupLinkWithOnlineNoteBookRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComNoteBookLinkInfo linkInfo;
        
        public SetupLinkWithOnlineNoteBookRequestBody() {
        }
        
        public SetupLinkWithOnlineNoteBookRequestBody(SyncComNoteBookLinkInfo linkInfo) {
            this.linkInfo = linkInfo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SetupLinkWithOnlineNoteBookResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetupLinkWithOnlineNoteBookResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.SetupLinkWithOnlineNoteBookResponseBody Body;
        
        public SetupLinkWithOnlineNoteBookResponse() {
        }
        
        public SetupLinkWithOnlineNoteBookResponse(SyncComServices.SetupLinkWithOnlineNoteBookResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class SetupLinkWithOnlineNoteBookResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SetupLinkWithOnlineNoteBookResult;
        
        public SetupLinkWithOnlineNoteBookResponseBody() {
        }
        
        public SetupLinkWithOnlineNoteBookResponseBody(bool SetupLinkWithOnlineNoteBookResult) {
            this.SetupLinkWithOnlineNoteBookResult = SetupLinkWithOnlineNoteBookResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNoteBookSourcesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNoteBookSources", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.GetNoteBookSourcesRequestBody Body;
        
        public GetNoteBookSourcesRequest() {
        }
        
        public GetNoteBookSourcesRequest(SyncComServices.GetNoteBookSourcesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class GetNoteBookSourcesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int noteBookID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public GetNoteBookSourcesRequestBody() {
        }
        
        public GetNoteBookSourcesRequestBody(int noteBookID, string data) {
            this.noteBookID = noteBookID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNoteBookSourcesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNoteBookSourcesResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.GetNoteBookSourcesResponseBody Body;
        
        public GetNoteBookSourcesResponse() {
        }
        
        public GetNoteBookSourcesResponse(SyncComServices.GetNoteBookSourcesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class GetNoteBookSourcesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComSourceInfo[] GetNoteBookSourcesResult;
        
        public GetNoteBookSourcesResponseBody() {
        }
        
        public GetNoteBookSourcesResponseBody(SyncComSourceInfo[] GetNoteBookSourcesResult) {
            this.GetNoteBookSourcesResult = GetNoteBookSourcesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadSyncSourcesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadSyncSources", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.UploadSyncSourcesRequestBody Body;
        
        public UploadSyncSourcesRequest() {
        }
        
        public UploadSyncSourcesRequest(SyncComServices.UploadSyncSourcesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class UploadSyncSourcesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComSourceInfo[] sourceInfos;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public UploadSyncSourcesRequestBody() {
        }
        
        public UploadSyncSourcesRequestBody(SyncComSourceInfo[] sourceInfos, string data) {
            this.sourceInfos = sourceInfos;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadSyncSourcesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadSyncSourcesResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.UploadSyncSourcesResponseBody Body;
        
        public UploadSyncSourcesResponse() {
        }
        
        public UploadSyncSourcesResponse(SyncComServices.UploadSyncSourcesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class UploadSyncSourcesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UploadSyncSourcesResult;
        
        public UploadSyncSourcesResponseBody() {
        }
        
        public UploadSyncSourcesResponseBody(bool UploadSyncSourcesResult) {
            this.UploadSyncSourcesResult = UploadSyncSourcesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNoteBookCustomSourceTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNoteBookCustomSourceTypes", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.GetNoteBookCustomSourceTypesRequestBody Body;
        
        public GetNoteBookCustomSourceTypesRequest() {
        }
        
        public GetNoteBookCustomSourceTypesRequest(SyncComServices.GetNoteBookCustomSourceTypesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class GetNoteBookCustomSourceTypesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int noteBookID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public GetNoteBookCustomSourceTypesRequestBody() {
        }
        
        public GetNoteBookCustomSourceTypesRequestBody(int noteBookID, string data) {
            this.noteBookID = noteBookID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNoteBookCustomSourceTypesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNoteBookCustomSourceTypesResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.GetNoteBookCustomSourceTypesResponseBody Body;
        
        public GetNoteBookCustomSourceTypesResponse() {
        }
        
        public GetNoteBookCustomSourceTypesResponse(SyncComServices.GetNoteBookCustomSourceTypesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class GetNoteBookCustomSourceTypesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComCustomSourceTypeInfo[] GetNoteBookCustomSourceTypesResult;
        
        public GetNoteBookCustomSourceTypesResponseBody() {
        }
        
        public GetNoteBookCustomSourceTypesResponseBody(SyncComCustomSourceTypeInfo[] GetNoteBookCustomSourceTypesResult) {
            this.GetNoteBookCustomSourceTypesResult = GetNoteBookCustomSourceTypesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadSyncCustomSourceTypesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadSyncCustomSourceTypes", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.UploadSyncCustomSourceTypesRequestBody Body;
        
        public UploadSyncCustomSourceTypesRequest() {
        }
        
        public UploadSyncCustomSourceTypesRequest(SyncComServices.UploadSyncCustomSourceTypesRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class UploadSyncCustomSourceTypesRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComCustomSourceTypeInfo[] typeInfos;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public UploadSyncCustomSourceTypesRequestBody() {
        }
        
        public UploadSyncCustomSourceTypesRequestBody(SyncComCustomSourceTypeInfo[] typeInfos, string data) {
            this.typeInfos = typeInfos;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadSyncCustomSourceTypesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadSyncCustomSourceTypesResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.UploadSyncCustomSourceTypesResponseBody Body;
        
        public UploadSyncCustomSourceTypesResponse() {
        }
        
        public UploadSyncCustomSourceTypesResponse(SyncComServices.UploadSyncCustomSourceTypesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class UploadSyncCustomSourceTypesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UploadSyncCustomSourceTypesResult;
        
        public UploadSyncCustomSourceTypesResponseBody() {
        }
        
        public UploadSyncCustomSourceTypesResponseBody(bool UploadSyncCustomSourceTypesResult) {
            this.UploadSyncCustomSourceTypesResult = UploadSyncCustomSourceTypesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DownloadNoteBookSyncInfoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadNoteBookSyncInfo", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.DownloadNoteBookSyncInfoRequestBody Body;
        
        public DownloadNoteBookSyncInfoRequest() {
        }
        
        public DownloadNoteBookSyncInfoRequest(SyncComServices.DownloadNoteBookSyncInfoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class DownloadNoteBookSyncInfoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int noteBookID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public DownloadNoteBookSyncInfoRequestBody() {
        }
        
        public DownloadNoteBookSyncInfoRequestBody(int noteBookID, string data) {
            this.noteBookID = noteBookID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DownloadNoteBookSyncInfoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadNoteBookSyncInfoResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.DownloadNoteBookSyncInfoResponseBody Body;
        
        public DownloadNoteBookSyncInfoResponse() {
        }
        
        public DownloadNoteBookSyncInfoResponse(SyncComServices.DownloadNoteBookSyncInfoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class DownloadNoteBookSyncInfoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComNoteSyncInfo[] DownloadNoteBookSyncInfoResult;
        
        public DownloadNoteBookSyncInfoResponseBody() {
        }
        
        public DownloadNoteBookSyncInfoResponseBody(SyncComNoteSyncInfo[] DownloadNoteBookSyncInfoResult) {
            this.DownloadNoteBookSyncInfoResult = DownloadNoteBookSyncInfoResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DownloadNoteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadNote", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.DownloadNoteRequestBody Body;
        
        public DownloadNoteRequest() {
        }
        
        public DownloadNoteRequest(SyncComServices.DownloadNoteRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class DownloadNoteRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int noteID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public DownloadNoteRequestBody() {
        }
        
        public DownloadNoteRequestBody(int noteID, string data) {
            this.noteID = noteID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class DownloadNoteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="DownloadNoteResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.DownloadNoteResponseBody Body;
        
        public DownloadNoteResponse() {
        }
        
        public DownloadNoteResponse(SyncComServices.DownloadNoteResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class DownloadNoteResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComNoteInfo DownloadNoteResult;
        
        public DownloadNoteResponseBody() {
        }
        
        public DownloadNoteResponseBody(SyncComNoteInfo DownloadNoteResult) {
            this.DownloadNoteResult = DownloadNoteResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadAndUpdateNoteRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadAndUpdateNote", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.UploadAndUpdateNoteRequestBody Body;
        
        public UploadAndUpdateNoteRequest() {
        }
        
        public UploadAndUpdateNoteRequest(SyncComServices.UploadAndUpdateNoteRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class UploadAndUpdateNoteRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComNoteInfo noteInfo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public UploadAndUpdateNoteRequestBody() {
        }
        
        public UploadAndUpdateNoteRequestBody(SyncComNoteInfo noteInfo, string data) {
            this.noteInfo = noteInfo;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UploadAndUpdateNoteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UploadAndUpdateNoteResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.UploadAndUpdateNoteResponseBody Body;
        
        public UploadAndUpdateNoteResponse() {
        }
        
        public UploadAndUpdateNoteResponse(SyncComServices.UploadAndUpdateNoteResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class UploadAndUpdateNoteResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UploadAndUpdateNoteResult;
        
        public UploadAndUpdateNoteResponseBody() {
        }
        
        public UploadAndUpdateNoteResponseBody(int UploadAndUpdateNoteResult) {
            this.UploadAndUpdateNoteResult = UploadAndUpdateNoteResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateDirtyStatusRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDirtyStatus", Namespace="https://www.notes.example/", Order=0)]
        public SyncComServices.UpdateDirtyStatusRequestBody Body;
        
        public UpdateDirtyStatusRequest() {
        }
        
        public UpdateDirtyStatusRequest(SyncComServices.UpdateDirtyStatusRequestBody Body) {
            this.Body = Body;
        }
    }
    
}
