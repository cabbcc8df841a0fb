namespace RalviVik.Platform.Bpw.Schemas {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("PlatformEventData", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class PlatformEventData {
        private Task taskItemField;
        private string workflowIdField;
        private string errorCodeField;
        private bool isControllerField;
        private string eventTypeField;

        public Task TaskItem {
            get {
                return this.taskItemField;
            }
            set {
                this.taskItemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WorkflowId {
            get {
                return this.workflowIdField;
            }
            set {
                this.workflowIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsController {
            get {
                return this.isControllerField;
            }
            set {
                this.isControllerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EventType {
            get {
                return this.eventTypeField;
            }
            set {
                this.eventTypeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("BpwSelectList", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class BpwSelectList {
        private List<BpwSelectListItem> itemsField;
        private string idField;
        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute("Items")]
        public List<BpwSelectListItem> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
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
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("AssignToEntities", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class AssignToEntities {
        private List<BpwSelectList> groupsField;
        private BpwSelectList rolesField;
        private List<BpwSelectList> substitutionListsField;

        [System.Xml.Serialization.XmlElementAttribute("Groups")]
        public List<BpwSelectList> Groups {
            get {
                return this.groupsField;
            }
            set {
                this.groupsField = value;
            }
        }
        
        public BpwSelectList Roles {
            get {
                return this.rolesField;
            }
            set {
                this.rolesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SubstitutionLists")]
        public List<BpwSelectList> SubstitutionLists {
            get {
                return this.substitutionListsField;
            }
            set {
                this.substitutionListsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("DocumentWorkflowHistoryStep", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class DocumentWorkflowHistoryStep {
        private List<BaseField> fieldsField;
        private int stepNumberField;
        private string operationTitleField;
        private string activityNameField;
        private string userNameField;
        private string taskIdField;
        private bool hasInquiriesField;
        private ActionType operationField;
        private string docUserVersionField;
        private System.DateTime stepDateField;
        private ActivityType activityTypeField;

        [System.Xml.Serialization.XmlElementAttribute("Fields")]
        public List<BaseField> Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int StepNumber {
            get {
                return this.stepNumberField;
            }
            set {
                this.stepNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OperationTitle {
            get {
                return this.operationTitleField;
            }
            set {
                this.operationTitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ActivityName {
            get {
                return this.activityNameField;
            }
            set {
                this.activityNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TaskId {
            get {
                return this.taskIdField;
            }
            set {
                this.taskIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool HasInquiries {
            get {
                return this.hasInquiriesField;
            }
            set {
                this.hasInquiriesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ActionType Operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DocUserVersion {
            get {
                return this.docUserVersionField;
            }
            set {
                this.docUserVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime StepDate {
            get {
                return this.stepDateField;
            }
            set {
                this.stepDateField = value;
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("SingleTaskInformation", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class SingleTaskInformation {
        private Workflow workflowInformationField;
        private Task taskField;
        private CompositeData compositeDataField;
        private BpwDocument documentRightsField;

        public Workflow WorkflowInformation {
            get {
                return this.workflowInformationField;
            }
            set {
                this.workflowInformationField = value;
            }
        }
        
        public Task Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
        
        public CompositeData CompositeData {
            get {
                return this.compositeDataField;
            }
            set {
                this.compositeDataField = value;
            }
        }
        
        public BpwDocument DocumentRights {
            get {
                return this.documentRightsField;
            }
            set {
                this.documentRightsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("SingleTaskUrlParameters", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class SingleTaskUrlParameters {
        private string instanceIdField;
        private string workflowIdField;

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
        public string WorkflowId {
            get {
                return this.workflowIdField;
            }
            set {
                this.workflowIdField = value;
            }
        }
    }
}
