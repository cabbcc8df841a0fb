namespace RalviVik.Platform.Bpw.Schemas {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;
    using RalviVik.Services.Http.Client;
    using System.Threading.Tasks;
    using System.Net.Http;
    using RalviVik.Services.Http;
    using System.IO;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5182.20449")]
    [System.SerializableAttribute()]
    public class BpwDocumentFlags : RalviVik.Platform.ServerClient.DocumentFlags, IRelationsWithProxy {
        
        private RalviVik.Services.Http.Client.Link[] linksField;
        
        private System.Collections.Generic.List<RalviVik.Platform.ServerClient.DocumentIndexField> fieldsField;
        
        private RalviVik.Platform.ServerClient.VersionManagementStatus versionStatusField;
        
        private int docIdField;
        
        private string firstSectionIdField;
        
        private System.Net.Http.HttpClient proxy;
        
        public BpwDocumentFlags() {
            this.versionStatusField = RalviVik.Platform.ServerClient.VersionManagementStatus.None;
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://dev.ralvivik.com/schema/public/services")]
        public RalviVik.Services.Http.Client.Link[] Links {
            get {
                return this.linksField;
            }
            set {
                this.linksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Field", Namespace="http://dev.ralvivik.com/schema/public/services/platform", IsNullable=false)]
        public System.Collections.Generic.List<RalviVik.Platform.ServerClient.DocumentIndexField> Fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(RalviVik.Platform.ServerClient.VersionManagementStatus.None)]
        public RalviVik.Platform.ServerClient.VersionManagementStatus VersionStatus {
            get {
                return this.versionStatusField;
            }
            set {
                this.versionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DocId {
            get {
                return this.docIdField;
            }
            set {
                this.docIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FirstSectionId {
            get {
                return this.firstSectionIdField;
            }
            set {
                this.firstSectionIdField = value;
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

        [System.Xml.Serialization.XmlIgnore]
        public string ThumbnailRelationLink { get { return this.GetRelationUri("thumbnail"); } }
        
        [System.Xml.Serialization.XmlIgnore]
        public string UrlIntegrationRelationLink { get { return this.GetRelationUri("urlIntegration"); } }

        public Stream GetStreamFromThumbnailRelation() {
            return this.Get<Stream>("thumbnail", "image/*").Result;
        }

        public Task<DeserializedHttpResponse<Stream>> GetStreamFromThumbnailRelationAsync() {
            return this.Get<Stream>("thumbnail", "image/*");
        }

        public StringParameter GetStringParameterFromUrlIntegrationRelation() {
            return this.Get<StringParameter>("urlIntegration", "application/xml").Result;
        }

        public Task<DeserializedHttpResponse<StringParameter>> GetStringParameterFromUrlIntegrationRelationAsync() {
            return this.Get<StringParameter>("urlIntegration", "application/xml");
        }
    }
}
