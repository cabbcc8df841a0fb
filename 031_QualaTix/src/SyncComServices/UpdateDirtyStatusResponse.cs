namespace QualaTix.SyncComServices {
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateDirtyStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateDirtyStatusResponse", Namespace="https://www.notes.example/", Order=0)]
        public QualaTix.SyncComServices.UpdateDirtyStatusResponseBody Body;
        
        public UpdateDirtyStatusResponse() {
        }
        
        public UpdateDirtyStatusResponse(QualaTix.SyncComServices.UpdateDirtyStatusResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.notes.example/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateDirtyStatusResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int UpdateDirtyStatusResult;
        
        public UpdateDirtyStatusResponseBody() {
        }
        
        public UpdateDirtyStatusResponseBody(int UpdateDirtyStatusResult) {
            this.UpdateDirtyStatusResult = UpdateDirtyStatusResult;
        }
    }
}
