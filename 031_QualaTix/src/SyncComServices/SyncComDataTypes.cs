namespace QualaTix.SyncComServices {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComValidationValues", Namespace="https://www.sync-service.example/")]
    public enum SyncComValidationValues : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNotFound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SubcriptionValid = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SubcriptionNotValid = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidVersion = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComValidationInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComValidationInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int UserDatabaseIDField;
        
        private SyncComValidationValues IsValidField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int UserDatabaseID {
            get {
                return this.UserDatabaseIDField;
            }
            set {
                if ((this.UserDatabaseIDField.Equals(value) != true)) {
                    this.UserDatabaseIDField = value;
                    this.RaisePropertyChanged("UserDatabaseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public SyncComValidationValues IsValid {
            get {
                return this.IsValidField;
            }
            set {
                if ((this.IsValidField.Equals(value) != true)) {
                    this.IsValidField = value;
                    this.RaisePropertyChanged("IsValid");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComNoteBookInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComNoteBookInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int NoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        private bool IsDefaultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComNoteBookLinkInfo[] NoteBookLinksListField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public bool IsDefault {
            get {
                return this.IsDefaultField;
            }
            set {
                if ((this.IsDefaultField.Equals(value) != true)) {
                    this.IsDefaultField = value;
                    this.RaisePropertyChanged("IsDefault");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public SyncComNoteBookLinkInfo[] NoteBookLinksList {
            get {
                return this.NoteBookLinksListField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteBookLinksListField, value) != true)) {
                    this.NoteBookLinksListField = value;
                    this.RaisePropertyChanged("NoteBookLinksList");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComNoteBookLinkInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComNoteBookLinkInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int OnlineNoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DesktopNoteBookGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DesktopNoteBookNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DesktopGUIDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int OnlineNoteBookID {
            get {
                return this.OnlineNoteBookIDField;
            }
            set {
                if ((this.OnlineNoteBookIDField.Equals(value) != true)) {
                    this.OnlineNoteBookIDField = value;
                    this.RaisePropertyChanged("OnlineNoteBookID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string DesktopNoteBookGUID {
            get {
                return this.DesktopNoteBookGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DesktopNoteBookGUIDField, value) != true)) {
                    this.DesktopNoteBookGUIDField = value;
                    this.RaisePropertyChanged("DesktopNoteBookGUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DesktopNoteBookName {
            get {
                return this.DesktopNoteBookNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DesktopNoteBookNameField, value) != true)) {
                    this.DesktopNoteBookNameField = value;
                    this.RaisePropertyChanged("DesktopNoteBookName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string DesktopGUID {
            get {
                return this.DesktopGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.DesktopGUIDField, value) != true)) {
                    this.DesktopGUIDField = value;
                    this.RaisePropertyChanged("DesktopGUID");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComNoteSyncInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComNoteSyncInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int NoteIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteGUIDField;
        
        private bool IsSyncedField;
        
        private System.DateTime LastSyncEditUTField;
        
        private System.DateTime LastTextEditUTField;
        
        private System.DateTime LastSourcesEditUTField;
        
        private System.DateTime LastTagsEditUTField;
        
        private System.DateTime LastCatsEditUTField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int NoteID {
            get {
                return this.NoteIDField;
            }
            set {
                if ((this.NoteIDField.Equals(value) != true)) {
                    this.NoteIDField = value;
                    this.RaisePropertyChanged("NoteID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public System.DateTime LastCatsEditUT {
            get {
                return this.LastCatsEditUTField;
            }
            set {
                if ((this.LastCatsEditUTField.Equals(value) != true)) {
                    this.LastCatsEditUTField = value;
                    this.RaisePropertyChanged("LastCatsEditUT");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComSourceInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComSourceInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int NoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceGUIDField;
        
        private System.DateTime LastModDateField;
        
        private long FormatField;
        
        private long TypeField;
        
        private long IndentField;
        
        private long VisAuthorsField;
        
        private long UseYearOnlyField;
        
        private System.Nullable<System.DateTime> DateField;
        
        private long UseManualDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ManualDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComCustomSourceTypeInfo CustomTypeInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ArrayOfString FieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComAuthorInfo[] AuthorsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public System.DateTime LastModDate {
            get {
                return this.LastModDateField;
            }
            set {
                if ((this.LastModDateField.Equals(value) != true)) {
                    this.LastModDateField = value;
                    this.RaisePropertyChanged("LastModDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public long Format {
            get {
                return this.FormatField;
            }
            set {
                if ((this.FormatField.Equals(value) != true)) {
                    this.FormatField = value;
                    this.RaisePropertyChanged("Format");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public long Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public long Indent {
            get {
                return this.IndentField;
            }
            set {
                if ((this.IndentField.Equals(value) != true)) {
                    this.IndentField = value;
                    this.RaisePropertyChanged("Indent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public long VisAuthors {
            get {
                return this.VisAuthorsField;
            }
            set {
                if ((this.VisAuthorsField.Equals(value) != true)) {
                    this.VisAuthorsField = value;
                    this.RaisePropertyChanged("VisAuthors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public long UseYearOnly {
            get {
                return this.UseYearOnlyField;
            }
            set {
                if ((this.UseYearOnlyField.Equals(value) != true)) {
                    this.UseYearOnlyField = value;
                    this.RaisePropertyChanged("UseYearOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public System.Nullable<System.DateTime> Date {
            get {
                return this.DateField;
            }
            set {
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public long UseManualDate {
            get {
                return this.UseManualDateField;
            }
            set {
                if ((this.UseManualDateField.Equals(value) != true)) {
                    this.UseManualDateField = value;
                    this.RaisePropertyChanged("UseManualDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ManualDate {
            get {
                return this.ManualDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ManualDateField, value) != true)) {
                    this.ManualDateField = value;
                    this.RaisePropertyChanged("ManualDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public SyncComCustomSourceTypeInfo CustomTypeInfo {
            get {
                return this.CustomTypeInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomTypeInfoField, value) != true)) {
                    this.CustomTypeInfoField = value;
                    this.RaisePropertyChanged("CustomTypeInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public ArrayOfString Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public SyncComAuthorInfo[] Authors {
            get {
                return this.AuthorsField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthorsField, value) != true)) {
                    this.AuthorsField = value;
                    this.RaisePropertyChanged("Authors");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComCustomSourceTypeInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComCustomSourceTypeInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int NoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TheGUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        private System.DateTime LastModDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SyncComCustomSourceFieldInfo[] FieldsField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string TheGUID {
            get {
                return this.TheGUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TheGUIDField, value) != true)) {
                    this.TheGUIDField = value;
                    this.RaisePropertyChanged("TheGUID");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public System.DateTime LastModDate {
            get {
                return this.LastModDateField;
            }
            set {
                if ((this.LastModDateField.Equals(value) != true)) {
                    this.LastModDateField = value;
                    this.RaisePropertyChanged("LastModDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public SyncComCustomSourceFieldInfo[] Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComCustomSourceFieldInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComCustomSourceFieldInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long TypeField;
        
        private long EndingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        private bool UnderlineField;
        
        private bool ItalicsField;
        
        private bool BoldField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public long Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public long Ending {
            get {
                return this.EndingField;
            }
            set {
                if ((this.EndingField.Equals(value) != true)) {
                    this.EndingField = value;
                    this.RaisePropertyChanged("Ending");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public bool Underline {
            get {
                return this.UnderlineField;
            }
            set {
                if ((this.UnderlineField.Equals(value) != true)) {
                    this.UnderlineField = value;
                    this.RaisePropertyChanged("Underline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool Italics {
            get {
                return this.ItalicsField;
            }
            set {
                if ((this.ItalicsField.Equals(value) != true)) {
                    this.ItalicsField = value;
                    this.RaisePropertyChanged("Italics");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool Bold {
            get {
                return this.BoldField;
            }
            set {
                if ((this.BoldField.Equals(value) != true)) {
                    this.BoldField = value;
                    this.RaisePropertyChanged("Bold");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="SyncComAuthorInfo", Namespace="https://www.sync-service.example/")]
    public class SyncComAuthorInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int DatabaseIDField;
        
        private int NoteBookIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiddleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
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
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string MiddleName {
            get {
                return this.MiddleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MiddleNameField, value) != true)) {
                    this.MiddleNameField = value;
                    this.RaisePropertyChanged("MiddleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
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
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="https://www.sync-service.example/", ItemName="string")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
}
