using System;
using System.Xml.Serialization;
using System.Net.Http;
using System.Collections.Generic;

using RalviVik.Services.Http.Client;
using RalviVik.Platform.ServerClient;
using RalviVik.Services.Http;
namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class DocumentWorkflowsMetadata : IRelationsWithProxy, IRelations
    {
        
        private System.Net.Http.HttpClient proxy;

        private RalviVik.Services.Http.Client.Link[] linksField;

        private System.Collections.Generic.List<DocumentWorkflowMetadata> documentWorkflowMetadataField;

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

        [System.Xml.Serialization.XmlElementAttribute("DocumentWorkflowMetadata")]
        public System.Collections.Generic.List<DocumentWorkflowMetadata> DocumentWorkflowMetadata
        {
            get
            {
                return this.documentWorkflowMetadataField;
            }
            set
            {
                this.documentWorkflowMetadataField = value;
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
        /// Gets the target URI of the relation with the relation type 'next'.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string NextRelationLink
        {
            get
            {
                return this.GetRelationUri("next");
            }
        }

        /// <summary>
        /// Gets the target URI of the relation with the relation type 'prev'.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string PrevRelationLink
        {
            get
            {
                return this.GetRelationUri("prev");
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
        /// Gets the target URI of the relation with the relation type 'first'.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FirstRelationLink
        {
            get
            {
                return this.GetRelationUri("first");
            }
        }

        public RalviVik.Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromNextRelation()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "next", new string[] { "application/vnd.ralvivik.platform.documents+xml" }).Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<RalviVik.Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromNextRelationAsync()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "next", new string[] { "application/vnd.ralvivik.platform.documents+xml" });
        }


        public RalviVik.Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromPrevRelation()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "prev", new string[] { "application/vnd.ralvivik.platform.documents+xml" }).Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<RalviVik.Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromPrevRelationAsync()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "prev", new string[] { "application/vnd.ralvivik.platform.documents+xml" });
        }


        public RalviVik.Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromSelfRelation()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "self", new string[] { "application/vnd.ralvivik.platform.documents+xml" }).Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<RalviVik.Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromSelfRelationAsync()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "self", new string[] { "application/vnd.ralvivik.platform.documents+xml" });
        }


        public RalviVik.Platform.ServerClient.DocumentsQueryResult GetDocumentsQueryResultFromFirstRelation()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "first", new string[] { "application/vnd.ralvivik.platform.documents+xml" }).Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<RalviVik.Platform.ServerClient.DocumentsQueryResult>> GetDocumentsQueryResultFromFirstRelationAsync()
        {
            return MethodInvocation.Get<RalviVik.Platform.ServerClient.DocumentsQueryResult>(this, "first", new string[] { "application/vnd.ralvivik.platform.documents+xml" });
        }
        #endregion
    }
}
