namespace QualaTix.SyncComServices {
    using System.Diagnostics;
    using System.ComponentModel;
    using System;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComNoteInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComNoteInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DatabaseIDField;
        
        private int NoteBookIDField;
        
        private bool IsSyncedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteHTMLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteTEXTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteGUIDField;
        
        private System.DateTime CreatedDateField;
        
        private System.DateTime LastSyncEditUTField;
        
        private System.DateTime LastTextEditUTField;
        
        private System.DateTime LastSourcesEditUTField;
        
        private System.DateTime LastTagsEditUTField;
        
        private System.DateTime LastCatEditUTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComTagInfo[] TagsListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComCategoryInfo[] CategorySet1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComCategoryInfo[] CategorySet2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComCategoryInfo[] CategorySet3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComNoteSourceInfo[] NoteSourceInfoListField;
        
        private bool UpdateSyncField;
        
        private bool UpdateTextField;
        
        private bool UpdateSourcesField;
        
        private bool UpdateTagsField;
        
        private bool UpdateCatsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int NoteBookID {
            get {
                return this.NoteBookIDField;
            }
            set {
                if ((this.NoteBookIDField.Equals(value) != true)) {
                    this.NoteBookIDField = value;
                    this.RaisePropertyChanged("NoteBookID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsSynced {
            get {
                return this.IsSyncedField;
            }
            set {
                if ((this.IsSyncedField.Equals(value) != true)) {
                    this.IsSyncedField = value;
                    this.RaisePropertyChanged("IsSynced");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string NoteHTML {
            get {
                return this.NoteHTMLField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteHTMLField, value) != true)) {
                    this.NoteHTMLField = value;
                    this.RaisePropertyChanged("NoteHTML");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string NoteTEXT {
            get {
                return this.NoteTEXTField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteTEXTField, value) != true)) {
                    this.NoteTEXTField = value;
                    this.RaisePropertyChanged("NoteTEXT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string NoteGUID {
            get {
                return this.NoteGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteGUIDField, value) != true)) {
                    this.NoteGUIDField = value;
                    this.RaisePropertyChanged("NoteGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                if ((this.CreatedDateField.Equals(value) != true)) {
                    this.CreatedDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime LastSyncEditUT {
            get {
                return this.LastSyncEditUTField;
            }
            set {
                if ((this.LastSyncEditUTField.Equals(value) != true)) {
                    this.LastSyncEditUTField = value;
                    this.RaisePropertyChanged("LastSyncEditUT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.DateTime LastTextEditUT {
            get {
                return this.LastTextEditUTField;
            }
            set {
                if ((this.LastTextEditUTField.Equals(value) != true)) {
                    this.LastTextEditUTField = value;
                    this.RaisePropertyChanged("LastTextEditUT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public System.DateTime LastSourcesEditUT {
            get {
                return this.LastSourcesEditUTField;
            }
            set {
                if ((this.LastSourcesEditUTField.Equals(value) != true)) {
                    this.LastSourcesEditUTField = value;
                    this.RaisePropertyChanged("LastSourcesEditUT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public System.DateTime LastTagsEditUT {
            get {
                return this.LastTagsEditUTField;
            }
            set {
                if ((this.LastTagsEditUTField.Equals(value) != true)) {
                    this.LastTagsEditUTField = value;
                    this.RaisePropertyChanged("LastTagsEditUT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime LastCatEditUT {
            get {
                return this.LastCatEditUTField;
            }
            set {
                if ((this.LastCatEditUTField.Equals(value) != true)) {
                    this.LastCatEditUTField = value;
                    this.RaisePropertyChanged("LastCatEditUT");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public SyncComTagInfo[] TagsList {
            get {
                return this.TagsListField;
            }
            set {
                if ((object.ReferenceEquals(this.TagsListField, value) != true)) {
                    this.TagsListField = value;
                    this.RaisePropertyChanged("TagsList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public SyncComCategoryInfo[] CategorySet1 {
            get {
                return this.CategorySet1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CategorySet1Field, value) != true)) {
                    this.CategorySet1Field = value;
                    this.RaisePropertyChanged("CategorySet1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public SyncComCategoryInfo[] CategorySet2 {
            get {
                return this.CategorySet2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CategorySet2Field, value) != true)) {
                    this.CategorySet2Field = value;
                    this.RaisePropertyChanged("CategorySet2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public SyncComCategoryInfo[] CategorySet3 {
            get {
                return this.CategorySet3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CategorySet3Field, value) != true)) {
                    this.CategorySet3Field = value;
                    this.RaisePropertyChanged("CategorySet3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public SyncComNoteSourceInfo[] NoteSourceInfoList {
            get {
                return this.NoteSourceInfoListField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteSourceInfoListField, value) != true)) {
                    this.NoteSourceInfoListField = value;
                    this.RaisePropertyChanged("NoteSourceInfoList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public bool UpdateSync {
            get {
                return this.UpdateSyncField;
            }
            set {
                if ((this.UpdateSyncField.Equals(value) != true)) {
                    this.UpdateSyncField = value;
                    this.RaisePropertyChanged("UpdateSync");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public bool UpdateText {
            get {
                return this.UpdateTextField;
            }
            set {
                if ((this.UpdateTextField.Equals(value) != true)) {
                    this.UpdateTextField = value;
                    this.RaisePropertyChanged("UpdateText");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public bool UpdateSources {
            get {
                return this.UpdateSourcesField;
            }
            set {
                if ((this.UpdateSourcesField.Equals(value) != true)) {
                    this.UpdateSourcesField = value;
                    this.RaisePropertyChanged("UpdateSources");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public bool UpdateTags {
            get {
                return this.UpdateTagsField;
            }
            set {
                if ((this.UpdateTagsField.Equals(value) != true)) {
                    this.UpdateTagsField = value;
                    this.RaisePropertyChanged("UpdateTags");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public bool UpdateCats {
            get {
                return this.UpdateCatsField;
            }
            set {
                if ((this.UpdateCatsField.Equals(value) != true)) {
                    this.UpdateCatsField = value;
                    this.RaisePropertyChanged("UpdateCats");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComTagInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComTagInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DatabaseIDField;
        
        private int NoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int NoteBookID {
            get {
                return this.NoteBookIDField;
            }
            set {
                if ((this.NoteBookIDField.Equals(value) != true)) {
                    this.NoteBookIDField = value;
                    this.RaisePropertyChanged("NoteBookID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComCategoryInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComCategoryInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DatabaseIDField;
        
        private int NoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int DatabaseID {
            get {
                return this.DatabaseIDField;
            }
            set {
                if ((this.DatabaseIDField.Equals(value) != true)) {
                    this.DatabaseIDField = value;
                    this.RaisePropertyChanged("DatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int NoteBookID {
            get {
                return this.NoteBookIDField;
            }
            set {
                if ((this.NoteBookIDField.Equals(value) != true)) {
                    this.NoteBookIDField = value;
                    this.RaisePropertyChanged("NoteBookID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComNoteSourceInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComNoteSourceInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteInfoField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SourceGUID {
            get {
                return this.SourceGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceGUIDField, value) != true)) {
                    this.SourceGUIDField = value;
                    this.RaisePropertyChanged("SourceGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string NoteInfo {
            get {
                return this.NoteInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteInfoField, value) != true)) {
                    this.NoteInfoField = value;
                    this.RaisePropertyChanged("NoteInfo");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfInt", Namespace="https://www.sync-service.example/", ItemName="int")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ArrayOfInt : System.Collections.Generic.List<int> {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateVersionAndSyncGUIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidateVersionAndSyncGUID", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.ValidateVersionAndSyncGUIDRequestBody Body;
        
        public ValidateVersionAndSyncGUIDRequest() {
        }
        
        public ValidateVersionAndSyncGUIDRequest(SyncComServices.ValidateVersionAndSyncGUIDRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class ValidateVersionAndSyncGUIDRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string syncGUID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double version;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string data;
        
        public ValidateVersionAndSyncGUIDRequestBody() {
        }
        
        public ValidateVersionAndSyncGUIDRequestBody(string syncGUID, double version, string data) {
            this.syncGUID = syncGUID;
            this.version = version;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateVersionAndSyncGUIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidateVersionAndSyncGUIDResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.ValidateVersionAndSyncGUIDResponseBody Body;
        
        public ValidateVersionAndSyncGUIDResponse() {
        }
        
        public ValidateVersionAndSyncGUIDResponse(SyncComServices.ValidateVersionAndSyncGUIDResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class ValidateVersionAndSyncGUIDResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComServices.SyncComValidationInfo ValidateVersionAndSyncGUIDResult;
        
        public ValidateVersionAndSyncGUIDResponseBody() {
        }
        
        public ValidateVersionAndSyncGUIDResponseBody(SyncComServices.SyncComValidationInfo ValidateVersionAndSyncGUIDResult) {
            this.ValidateVersionAndSyncGUIDResult = ValidateVersionAndSyncGUIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateUserSyncGUIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidateUserSyncGUID", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.ValidateUserSyncGUIDRequestBody Body;
        
        public ValidateUserSyncGUIDRequest() {
        }
        
        public ValidateUserSyncGUIDRequest(SyncComServices.ValidateUserSyncGUIDRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class ValidateUserSyncGUIDRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string syncGUID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string data;
        
        public ValidateUserSyncGUIDRequestBody() {
        }
        
        public ValidateUserSyncGUIDRequestBody(string syncGUID, string data) {
            this.syncGUID = syncGUID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ValidateUserSyncGUIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ValidateUserSyncGUIDResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.ValidateUserSyncGUIDResponseBody Body;
        
        public ValidateUserSyncGUIDResponse() {
        }
        
        public ValidateUserSyncGUIDResponse(SyncComServices.ValidateUserSyncGUIDResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class ValidateUserSyncGUIDResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SyncComServices.SyncComValidationInfo ValidateUserSyncGUIDResult;
        
        public ValidateUserSyncGUIDResponseBody() {
        }
        
        public ValidateUserSyncGUIDResponseBody(SyncComServices.SyncComValidationInfo ValidateUserSyncGUIDResult) {
            this.ValidateUserSyncGUIDResult = ValidateUserSyncGUIDResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IsValidNoteBookRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsValidNoteBook", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.IsValidNoteBookRequestBody Body;
        
        public IsValidNoteBookRequest() {
        }
        
        public IsValidNoteBookRequest(SyncComServices.IsValidNoteBookRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class IsValidNoteBookRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int userID;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int noteBookID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string desktopNoteBookGUID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string data;
        
        public IsValidNoteBookRequestBody() {
        }
        
        public IsValidNoteBookRequestBody(int userID, int noteBookID, string desktopNoteBookGUID, string data) {
            this.userID = userID;
            this.noteBookID = noteBookID;
            this.desktopNoteBookGUID = desktopNoteBookGUID;
            this.data = data;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IsValidNoteBookResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsValidNoteBookResponse", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.IsValidNoteBookResponseBody Body;
        
        public IsValidNoteBookResponse() {
        }
        
        public IsValidNoteBookResponse(SyncComServices.IsValidNoteBookResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="https://www.sync-service.example/")]
    public class IsValidNoteBookResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool IsValidNoteBookResult;
        
        public IsValidNoteBookResponseBody() {
        }
        
        public IsValidNoteBookResponseBody(bool IsValidNoteBookResult) {
            this.IsValidNoteBookResult = IsValidNoteBookResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserNoteBooksRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserNoteBooks", Namespace="https://www.sync-service.example/", Order=0)]
        public SyncComServices.GetUserNoteBooksRequestBody Body;
        
        public GetUserNoteBooksRequest() {
        }
        
        public GetUserNoteBooksRequest(SyncComServices.GetUserNoteBooksRequestBody Body) {
            this.Body = Body;
        }
    }
}
