namespace QualaTix.SyncComServices {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.notes.example/")]
    public class UpdateDirtyStatusRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int noteBookID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string noteGUID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool isSynced;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool isDirty;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string data;
        
        public UpdateDirtyStatusRequestBody() {
        }
        
        public UpdateDirtyStatusRequestBody(int noteBookID, string noteGUID, bool isSynced, bool isDirty, string data) {
            this.noteBookID = noteBookID;
            this.noteGUID = noteGUID;
            this.isSynced = isSynced;
            this.isDirty = isDirty;
            this.data = data;
        }
    }
}
