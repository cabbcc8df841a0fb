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
    public class BpwService : IRelationsWithProxy, IRelations
    {

        private Link[] linksField;

        private bool isControllerField;
        
        private bool isDesignerField;
        
        private int tasksCountField;
        
        private int lockIntervalField;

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
        public bool IsDesigner {
            get {
                return this.isDesignerField;
            }
            set {
                this.isDesignerField = value;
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
        public int LockInterval {
            get {
                return this.lockIntervalField;
            }
            set {
                this.lockIntervalField = value;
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
        public string AssignToEntitiesRelationLink
        {
            get
            {
                return this.GetRelationUri("assignToEntities");
            }
        }

        public AssignToEntities GetAssignToEntitiesFromAssignToEntitiesRelation()
        {
            return this.Get<AssignToEntities>("assignToEntities", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<AssignToEntities>> GetAssignToEntitiesFromAssignToEntitiesRelationAsync()
        {
            return this.Get<AssignToEntities>("assignToEntities", "application/xml");
        }

        [XmlIgnore]
        public string SingleTaskRelationLink
        {
            get
            {
                return this.GetRelationUri("singleTask");
            }
        }

        public SingleTaskInformation GetSingleTaskInformationFromSingleTaskRelation()
        {
            return this.Get<SingleTaskInformation>("singleTask", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<SingleTaskInformation>> GetSingleTaskInformationFromSingleTaskRelationAsync()
        {
            return this.Get<SingleTaskInformation>("singleTask", "application/xml");
        }

        [XmlIgnore]
        public string ControllerWorkflowsRelationLink
        {
            get
            {
                return this.GetRelationUri("controllerWorkflows");
            }
        }

        public Schemas.Workflows GetWorkflowsFromControllerWorkflowsRelation()
        {
            return this.Get<Schemas.Workflows>("controllerWorkflows", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Schemas.Workflows>> GetWorkflowsFromControllerWorkflowsRelationAsync()
        {
            return this.Get<Schemas.Workflows>("controllerWorkflows", "application/xml");
        }

        [XmlIgnore]
        public string CommonUserWorkflowsRelationLink
        {
            get
            {
                return this.GetRelationUri("commonUserWorkflows");
            }
        }

        public Schemas.Workflows GetWorkflowsFromCommonUserWorkflowsRelation()
        {
            return this.Get<Schemas.Workflows>("commonUserWorkflows", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Schemas.Workflows>> GetWorkflowsFromCommonUserWorkflowsRelationAsync()
        {
            return this.Get<Schemas.Workflows>("commonUserWorkflows", "application/xml");
        }

        [XmlIgnore]
        public string DesignerWorkflowsRelationLink
        {
            get
            {
                return this.GetRelationUri("designerWorkflows");
            }
        }

        public Schemas.Workflows GetWorkflowsFromDesignerWorkflowsRelation()
        {
            return this.Get<Schemas.Workflows>("designerWorkflows", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<Schemas.Workflows>> GetWorkflowsFromDesignerWorkflowsRelationAsync()
        {
            return this.Get<Schemas.Workflows>("designerWorkflows", "application/xml");
        }

        [XmlIgnore]
        public string SelfRelationLink
        {
            get
            {
                return this.GetRelationUri("self");
            }
        }

        public BpwService GetBpwServiceFromSelfRelation()
        {
            return this.Get<BpwService>("self", "application/xml").Result;
        }

        public System.Threading.Tasks.Task<DeserializedHttpResponse<BpwService>> GetBpwServiceFromSelfRelationAsync()
        {
            return this.Get<BpwService>("self", "application/xml");
        }
    }
}
