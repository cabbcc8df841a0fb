using RalviVik.Services.Http;
using RalviVik.Services.Http.Client;
using System.Net.Http;
using System.Xml.Serialization;
namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class Tasks : IRelationsWithProxy, IRelations
    {
        private Link[] linksField;

        private System.Collections.Generic.List<Task> taskField;
        
        private int totalCountField;
        
        private int pageNumberField;
        
        private int pageSizeField;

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
        
        [System.Xml.Serialization.XmlElementAttribute("Task")]
        public System.Collections.Generic.List<Task> Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int TotalCount {
            get {
                return this.totalCountField;
            }
            set {
                this.totalCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PageNumber {
            get {
                return this.pageNumberField;
            }
            set {
                this.pageNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PageSize
        {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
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
        public string NextRelationLink
        {
            get
            {
                return this.GetRelationUri("next");
            }
        }

        [XmlIgnore]
        public string PrevRelationLink
        {
            get
            {
                return this.GetRelationUri("prev");
            }
        }

        [XmlIgnore]
        public string SelfRelationLink
        {
            get
            {
                return this.GetRelationUri("self");
            }
        }

        [XmlIgnore]
        public string FirstRelationLink
        {
            get
            {
                return this.GetRelationUri("first");
            }
        }

        public Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromNextRelation()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("next", "application/vnd.ralvivik.platform.documents+xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromNextRelationAsync()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("next", "application/vnd.ralvivik.platform.documents+xml");
        }

        public Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromPrevRelation()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("prev", "application/vnd.ralvivik.platform.documents+xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromPrevRelationAsync()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("prev", "application/vnd.ralvivik.platform.documents+xml");
        }

        public Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromSelfRelation()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("self", "application/vnd.ralvivik.platform.documents+xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromSelfRelationAsync()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("self", "application/vnd.ralvivik.platform.documents+xml");
        }

        public Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromFirstRelation()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("first", "application/vnd.ralvivik.platform.documents+xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromFirstRelationAsync()
        {
            return this.Get<Platform.ServerClient.DocumentsQueryResult>("first", "application/vnd.ralvivik.platform.documents+xml");
        }
    }
}
