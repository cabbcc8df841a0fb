using RalviVik.Services.Http;
using RalviVik.Services.Http.Client;
using System.Net.Http;
using System.Xml.Serialization;
using System;
namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class Workflow : IRelationsWithProxy, IRelations
    {
        private Link[] linksField;

        private ColumnDefinitions columnDefinitionsField;
        
        private string idField;
        
        private string nameField;
        
        private string versionField;
        
        private int tasksCountField;
        
        private string fileCabinetIdField;
        
        private System.DateTime accessDateTimeField;

        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services")]
        public Link[] Links
        {
            get
            {
                return this.linksField;
            }
            set
            {
                this.linksField = value;
            }
        }

        public ColumnDefinitions ColumnDefinitions {
            get {
                return this.columnDefinitionsField;
            }
            set {
                this.columnDefinitionsField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TasksCount {
            get {
                return this.tasksCountField;
            }
            set {
                this.tasksCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileCabinetId {
            get {
                return this.fileCabinetIdField;
            }
            set {
                this.fileCabinetIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime AccessDateTime {
            get {
                return this.accessDateTimeField;
            }
            set {
                this.accessDateTimeField = value;
            }
        }

        private HttpClient proxy;

        HttpClient IRelationsWithProxy.Proxy
        {
            get
            {
                return this.proxy;
            }
            set
            {
                this.proxy = value;
            }
        }

        [XmlIgnore]
        public string TasksRelationLink
        {
            get
            {
                return this.GetRelationUri("tasks");
            }
        }

        public Schemas.Tasks GetTasksFromTasksRelation()
        {
            return this.Get<Schemas.Tasks>("tasks", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Schemas.Tasks>> GetTasksFromTasksRelationAsync()
        {
            return this.Get<Schemas.Tasks>("tasks", "application/xml");
        }

        [XmlIgnore]
        public string FileCabinetRelationLink
        {
            get
            {
                return this.GetRelationUri("fileCabinet");
            }
        }

        public Platform.ServerClient.FileCabinet GetFileCabinetFromFileCabinetRelation()
        {
            return this.Get<Platform.ServerClient.FileCabinet>("fileCabinet", "application/vnd.ralvivik.platform.filecabinet+xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Platform.ServerClient.FileCabinet>> GetFileCabinetFromFileCabinetRelationAsync()
        {
            return this.Get<Platform.ServerClient.FileCabinet>("fileCabinet", "application/vnd.ralvivik.platform.filecabinet+xml");
        }

        [XmlIgnore]
        public string ResumeCredentialsRelationLink
        {
            get
            {
                return this.GetRelationUri("resumeCredentials");
            }
        }

        public string PostToResumeCredentialsRelationForString(StringParameter dataToSend)
        {
            return this.Send<string, StringParameter>("resumeCredentials", HttpMethod.Post, "application/xml", dataToSend, "text/plain").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> PostToResumeCredentialsRelationForStringAsync(StringParameter dataToSend)
        {
            return this.Send<string, StringParameter>("resumeCredentials", HttpMethod.Post, "application/xml", dataToSend, "text/plain");
        }

        [XmlIgnore]
        public string StopInstancesRelationLink
        {
            get
            {
                return this.GetRelationUri("stopInstances");
            }
        }

        public string PostToStopInstancesRelationForString(StringList dataToSend)
        {
            return this.Send<string, StringList>("stopInstances", HttpMethod.Post, "application/xml", dataToSend, "text/plain").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<string>> PostToStopInstancesRelationForStringAsync(StringList dataToSend)
        {
            return this.Send<string, StringList>("stopInstances", HttpMethod.Post, "application/xml", dataToSend, "text/plain");
        }
    }
}
