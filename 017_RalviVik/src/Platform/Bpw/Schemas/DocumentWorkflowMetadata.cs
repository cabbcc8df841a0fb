using System;
using System.Xml.Serialization;
using System.Net.Http;

using RalviVik.Services.Http;
using RalviVik.Services.Http.Client;

namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class DocumentWorkflowMetadata : IRelationsWithProxy, IRelations
    {
        
        private System.Net.Http.HttpClient proxy;

        private RalviVik.Services.Http.Client.Link[] linksField;

        private string instanceIdField;

        private string workflowNameField;

        private string workflowfVersionField;

        #region Navigation Methods

        [System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services")]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public RalviVik.Services.Http.Client.Link[] Links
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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string InstanceId
        {
            get
            {
                return this.instanceIdField;
            }
            set
            {
                this.instanceIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string WorkflowName
        {
            get
            {
                return this.workflowNameField;
            }
            set
            {
                this.workflowNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string workflowfVersion
        {
            get
            {
                return this.workflowfVersionField;
            }
            set
            {
                this.workflowfVersionField = value;
            }
        }
        #endregion
        #region Adding the Http Proxy

        System.Net.Http.HttpClient RalviVik.Services.Http.Client.IRelationsWithProxy.Proxy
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
        /// <summary>
        /// Gets the target URI of the relation with the relation type 'self'.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SelfRelationLink
        {
            get
            {
                return this.GetRelationUri("self");
            }
        }

        /// <summary>
        /// Gets the target URI of the relation with the relation type 'history'.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string HistoryRelationLink
        {
            get
            {
                return this.GetRelationUri("history");
            }
        }

        public DocumentWorkflowMetadata GetDocumentWorkflowMetadataFromSelfRelation()
        {
            return MethodInvocation.Get<DocumentWorkflowMetadata>(this, "self", new string[] { "application/xml" }).Result;
        }
        public System.Threading.Tasks.Task<DeserializedHttpResponse<DocumentWorkflowMetadata>> GetDocumentWorkflowMetadataFromSelfRelationAsync()
        {
            return MethodInvocation.Get<DocumentWorkflowMetadata>(this, "self", new string[] { "application/xml" });
        }

        public WorkflowHistory GetWorkflowHistoryFromHistoryRelation()
        {
            return MethodInvocation.Get<WorkflowHistory>(this, "history", new string[] { "application/xml" }).Result;
        }
        public System.Threading.Tasks.Task<DeserializedHttpResponse<WorkflowHistory>> GetWorkflowHistoryFromHistoryRelationAsync()
        {
            return MethodInvocation.Get<WorkflowHistory>(this, "history", new string[] { "application/xml" });
        }

        #endregion
    }
}
