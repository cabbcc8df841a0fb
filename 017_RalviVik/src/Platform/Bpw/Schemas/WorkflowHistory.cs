namespace RalviVik.Platform.Bpw.Schemas {
    using System.Xml.Serialization;
    using RalviVik.Services.Http;
    using RalviVik.Services.Http.Client;
    using System.Net.Http;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute("WorkflowHistory", Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class WorkflowHistory : IRelationsWithProxy, IRelations {
        private Link[] linksField;
        private string taskIdField;
        private string stepNumberField;
        private string chosenDecisionField;
        private string userNameField;
        private bool hasInquiriesField;
        private ActionType operationField;
        private string docUserVersionField;
        private HttpClient proxy;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://dev.ralvivik.com/schema/public/services")]
        public Link[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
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
        public string StepNumber {
            get {
                return this.stepNumberField;
            }
            set {
                this.stepNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ChosenDecision {
            get {
                return this.chosenDecisionField;
            }
            set {
                this.chosenDecisionField = value;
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

        HttpClient IRelationsWithProxy.Proxy {
            get {
                return this.proxy;
            }
            set {
                this.proxy = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TaskHistoryRelationLink {
            get {
                return this.GetRelationUri("taskHistory");
            }
        }

        public CompositeData GetCompositeDataFromTaskHistoryRelation() {
            return this.Get<CompositeData>("taskHistory", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<CompositeData>> GetCompositeDataFromTaskHistoryRelationAsync() {
            return this.Get<CompositeData>("taskHistory", "application/xml");
        }
    }
}
