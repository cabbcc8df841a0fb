namespace RalviVik.Platform.Bpw.Schemas {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using RalviVik.Services.Http;
    using RalviVik.Services.Http.Client;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using RalviVik.Platform.ServerClient;
    using RalviVik.Platform;
    using System.IO;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class Task : IRelationsWithProxy {
        
        private Link[] linksField;
        
        private System.Collections.Generic.List<ColumnValue> columnsValueField;
        
        private string idField;
        
        private string instanceIdField;
        
        private bool isLockedField;
        private TaskState taskStateField;

        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://dev.ralvivik.com/schema/public/services")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Link[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<ColumnValue> ColumnsValue {
            get {
                return this.columnsValueField;
            }
            set {
                this.columnsValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InstanceId {
            get {
                return this.instanceIdField;
            }
            set {
                this.instanceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsLocked {
            get {
                return this.isLockedField;
            }
            set {
                this.isLockedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TaskState TaskState {
            get {
                return this.taskStateField;
            }
            set {
                this.taskStateField = value;
            }
        }
        private int dwVerIdField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DwVerId {
            get {
                return this.dwVerIdField;
            }
            set {
                this.dwVerIdField = value;
            }
        }
        private bool isReadField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsRead {
            get {
                return this.isReadField;
            }
            set {
                this.isReadField = value;
            }
        }
        private TaskType taskTypeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TaskType TaskType {
            get {
                return this.taskTypeField;
            }
            set {
                this.taskTypeField = value;
            }
        }
        private System.DateTime accessDateTimeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AccessDateTime {
            get {
                return this.accessDateTimeField;
            }
            set {
                this.accessDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string CompositeDataRelationLink {
            get {
                return this.GetRelationUri("compositeData");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string HistoryRelationLink {
            get {
                return this.GetRelationUri("history");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string DecisionStampRelationLink {
            get {
                return this.GetRelationUri("decisionStamp");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string RefreshRelationLink {
            get {
                return this.GetRelationUri("refresh");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string StopRelationLink {
            get {
                return this.GetRelationUri("stop");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string ReassignRelationLink {
            get {
                return this.GetRelationUri("reassign");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string MarkasreadRelationLink {
            get {
                return this.GetRelationUri("markasread");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string LockRelationLink {
            get {
                return this.GetRelationUri("lock");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string DocumentRightsRelationLink {
            get {
                return this.GetRelationUri("documentRights");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private HttpClient proxy;

        HttpClient IRelationsWithProxy.Proxy {
            get { return this.proxy; }
            set { this.proxy = value; }
        }
        
        public CompositeData GetCompositeDataFromCompositeDataRelation() {
            return
                ((CompositeData)(MethodInvocation.Get<CompositeData>(
                    this, "compositeData", "application/xml").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<CompositeData>> GetCompositeDataFromCompositeDataRelationAsync() {
            return MethodInvocation.Get<CompositeData>(this, "compositeData", "application/xml");
        }
        
        public CompositeData GetCompositeDataFromHistoryRelation() {
            return
                ((CompositeData)(MethodInvocation.Get<CompositeData>(
                    this, "history", "application/xml").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<CompositeData>> GetCompositeDataFromHistoryRelationAsync() {
            return MethodInvocation.Get<CompositeData>(this, "history", "application/xml");
        }
        
        public Decision GetDecisionFromDecisionStampRelation() {
            return
                ((Decision)(MethodInvocation.Get<Decision>(
                    this, "decisionStamp", "application/xml").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<Decision>> GetDecisionFromDecisionStampRelationAsync() {
            return MethodInvocation.Get<Decision>(this, "decisionStamp", "application/xml");
        }
        
        public string GetStringFromRefreshRelation() {
            return
                ((string)(MethodInvocation.Get<string>(
                    this, "refresh", "text/plain").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> GetStringFromRefreshRelationAsync() {
            return MethodInvocation.Get<string>(this, "refresh", "text/plain");
        }
        
        public string GetStringFromStopRelation() {
            return
                ((string)(MethodInvocation.Get<string>(
                    this, "stop", "text/plain").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> GetStringFromStopRelationAsync() {
            return MethodInvocation.Get<string>(this, "stop", "text/plain");
        }
        
        public string GetStringFromReassignRelation() {
            return
                ((string)(MethodInvocation.Get<string>(
                    this, "reassign", "text/plain").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> GetStringFromReassignRelationAsync() {
            return MethodInvocation.Get<string>(this, "reassign", "text/plain");
        }
        
        public string GetStringFromMarkasreadRelation() {
            return
                ((string)(MethodInvocation.Get<string>(
                    this, "markasread", "text/plain").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> GetStringFromMarkasreadRelationAsync() {
            return MethodInvocation.Get<string>(this, "markasread", "text/plain");
        }
        
        public string GetStringFromLockRelation() {
            return
                ((string)(MethodInvocation.Get<string>(
                    this, "lock", "text/plain").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> GetStringFromLockRelationAsync() {
            return MethodInvocation.Get<string>(this, "lock", "text/plain");
        }
        
        public BpwDocument PostToDocumentRightsRelationForBpwDocument(StringParameter dataToSend) {
            return
                ((BpwDocument)(MethodInvocation.Send<BpwDocument, StringParameter>(
                    this, "documentRights", HttpMethod.Post, "application/xml", dataToSend, "application/xml").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<BpwDocument>> PostToDocumentRightsRelationForBpwDocumentAsync(StringParameter dataToSend) {
            return MethodInvocation.Send<BpwDocument, StringParameter>(this, "documentRights", HttpMethod.Post, "application/xml", dataToSend, "application/xml");
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class BpwDocument : IRelationsWithProxy {
        
        private Link[] linksField;
        
        private DocumentFlags flagsField;
        
        private System.Collections.Generic.List<DocumentIndexField> fieldsField;

        private VersionManagementStatus versionStatusField;

        public BpwDocument() {
            this.versionStatusField = VersionManagementStatus.Undefined;
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://dev.ralvivik.com/schema/public/services")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Link[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        public DocumentFlags Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Field", Namespace="http://dev.ralvivik.com/schema/public/services/platform", IsNullable=false)]
        public System.Collections.Generic.List<DocumentIndexField> Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(VersionManagementStatus.Undefined)]
        public VersionManagementStatus VersionStatus {
            get {
                return this.versionStatusField;
            }
            set {
                this.versionStatusField = value;
            }
        }
        private int docIdField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DocId {
            get {
                return this.docIdField;
            }
            set {
                this.docIdField = value;
            }
        }
        private string fileCabinetIdField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileCabinetId {
            get {
                return this.fileCabinetIdField;
            }
            set {
                this.fileCabinetIdField = value;
            }
        }
        private string firstSectionIdField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FirstSectionId {
            get {
                return this.firstSectionIdField;
            }
            set {
                this.firstSectionIdField = value;
            }
        }
        private int sectionCountField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SectionCount {
            get {
                return this.sectionCountField;
            }
            set {
                this.sectionCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string ThumbnailRelationLink {
            get {
                return this.GetRelationUri("thumbnail");
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string UrlIntegrationRelationLink {
            get {
                return this.GetRelationUri("urlIntegration");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private HttpClient proxy;

        HttpClient IRelationsWithProxy.Proxy {
            get { return this.proxy; }
            set { this.proxy = value; }
        }
        
        public System.IO.Stream GetStreamFromThumbnailRelation() {
            return
                ((System.IO.Stream)(MethodInvocation.Get<System.IO.Stream>(
                    this, "thumbnail", "image/*").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<System.IO.Stream>> GetStreamFromThumbnailRelationAsync() {
            return MethodInvocation.Get<System.IO.Stream>(this, "thumbnail", "image/*");
        }
        
        public StringParameter GetStringParameterFromUrlIntegrationRelation() {
            return
                ((StringParameter)(MethodInvocation.Get<StringParameter>(
                    this, "urlIntegration", "application/xml").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<StringParameter>> GetStringParameterFromUrlIntegrationRelationAsync() {
            return MethodInvocation.Get<StringParameter>(this, "urlIntegration", "application/xml");
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class CompositeData {
        
        private TaskData dataField;
        
        private System.Collections.Generic.List<Inquiry> inquiryField;
        
        public TaskData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
        public System.Collections.Generic.List<Inquiry> Inquiry {
            get {
                return this.inquiryField;
            }
            set {
                this.inquiryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class TaskData {
        
        private System.Collections.Generic.List<Decision> decisionsField;
        
        private DecisionStampSettings stampsSettingsField;
        private ActivityType activityTypeField;

        [System.Xml.Serialization.XmlElementAttribute("Decisions")]
        public System.Collections.Generic.List<Decision> Decisions {
            get {
                return this.decisionsField;
            }
            set {
                this.decisionsField = value;
            }
        }
        
        public DecisionStampSettings StampsSettings {
            get {
                return this.stampsSettingsField;
            }
            set {
                this.stampsSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ActivityType ActivityType {
            get {
                return this.activityTypeField;
            }
            set {
                this.activityTypeField = value;
            }
        }
        private string activityDescriptionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActivityDescription {
            get {
                return this.activityDescriptionField;
            }
            set {
                this.activityDescriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class Decision : IRelationsWithProxy {
        
        private Link[] linksField;
        
        private System.Collections.Generic.List<Field> formFieldField;
        
        private string idField;
        
        private string descriptionField;
        
        private string decisionLabelField;
        private string stampColorField;

        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://dev.ralvivik.com/schema/public/services")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Link[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FormField")]
        public System.Collections.Generic.List<Field> FormField {
            get {
                return this.formFieldField;
            }
            set {
                this.formFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DecisionLabel {
            get {
                return this.decisionLabelField;
            }
            set {
                this.decisionLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StampColor {
            get {
                return this.stampColorField;
            }
            set {
                this.stampColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string ConfirmRelationLink {
            get {
                return this.GetRelationUri("confirm");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private HttpClient proxy;

        HttpClient IRelationsWithProxy.Proxy {
            get { return this.proxy; }
            set { this.proxy = value; }
        }
        
        public string PostToConfirmRelationForString(DecisionData dataToSend) {
            return
                ((string)(MethodInvocation.Send<string, DecisionData>(
                    this, "confirm", HttpMethod.Post, "application/xml", dataToSend, "text/plain").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> PostToConfirmRelationForStringAsync(DecisionData dataToSend) {
            return MethodInvocation.Send<string, DecisionData>(this, "confirm", HttpMethod.Post, "application/xml", dataToSend, "text/plain");
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Field))]
    public class BaseField {
        
        private DocumentIndexFieldValue valueField;
        private DataType dataTypeField;

        public DocumentIndexFieldValue Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataType DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
        private string labelField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        private int additionalParameterField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AdditionalParameter {
            get {
                return this.additionalParameterField;
            }
            set {
                this.additionalParameterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class Field : BaseField, IRelationsWithProxy {
        
        private Link[] linksField;
        
        private FieldEntryMask fieldMaskField;
        
        private System.Collections.Generic.List<BpwSelectListItem> multiValueField;
        
        private string idField;
        
        private bool isMandatoryField;
        
        private string selectListGuidField;
        
        private string filterGuidField;
        
        private bool isSelectListOnlyField;
        
        private string descriptionField;
        
        private bool isMultiselectField;
        private string variableNameField;

        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://dev.ralvivik.com/schema/public/services")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Link[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        public FieldEntryMask FieldMask {
            get {
                return this.fieldMaskField;
            }
            set {
                this.fieldMaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MultiValue")]
        public System.Collections.Generic.List<BpwSelectListItem> MultiValue {
            get {
                return this.multiValueField;
            }
            set {
                this.multiValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsMandatory {
            get {
                return this.isMandatoryField;
            }
            set {
                this.isMandatoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SelectListGuid {
            get {
                return this.selectListGuidField;
            }
            set {
                this.selectListGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilterGuid {
            get {
                return this.filterGuidField;
            }
            set {
                this.filterGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsSelectListOnly {
            get {
                return this.isSelectListOnlyField;
            }
            set {
                this.isSelectListOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsMultiselect {
            get {
                return this.isMultiselectField;
            }
            set {
                this.isMultiselectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VariableName {
            get {
                return this.variableNameField;
            }
            set {
                this.variableNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string SelectListRelationLink {
            get {
                return this.GetRelationUri("selectList");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private HttpClient proxy;

        HttpClient IRelationsWithProxy.Proxy {
            get { return this.proxy; }
            set { this.proxy = value; }
        }
        
        public SelectListResult GetSelectListResultFromSelectListRelation() {
            return
                ((SelectListResult)(MethodInvocation.Get<SelectListResult>(
                    this, "selectList", "application/vnd.ralvivik.platform.selectlistresult+xml").Result));
        }
        
        public System.Threading.Tasks.Task<DeserializedHttpResponse<SelectListResult>> GetSelectListResultFromSelectListRelationAsync() {
            return MethodInvocation.Get<SelectListResult>(this, "selectList", "application/vnd.ralvivik.platform.selectlistresult+xml");
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class FieldEntryMask {
        
        private string idField;
        
        private string nameField;
        
        private string fieldMaskGuidField;
        
        private string errorTextField;
        
        private string regularExpressionField;
        private string sampleEditTextField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FieldMaskGuid {
            get {
                return this.fieldMaskGuidField;
            }
            set {
                this.fieldMaskGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ErrorText {
            get {
                return this.errorTextField;
            }
            set {
                this.errorTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RegularExpression {
            get {
                return this.regularExpressionField;
            }
            set {
                this.regularExpressionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SampleEditText {
            get {
                return this.sampleEditTextField;
            }
            set {
                this.sampleEditTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class BpwSelectListItem {
        
        private DocumentIndexFieldValue nameField;
        
        private string idField;

        public DocumentIndexFieldValue Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
