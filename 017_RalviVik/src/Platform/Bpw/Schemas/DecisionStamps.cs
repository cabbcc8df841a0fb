using System;
using System.Xml.Serialization;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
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
    public class DecisionStamps : RalviVik.Services.Http.Client.IRelationsWithProxy, RalviVik.Services.Http.Client.IRelations
    {

        private System.Net.Http.HttpClient proxy;

        private string taskIdField;

        private bool isControllerField;

        private int lockIntervalField;

        private DecisionStampSettings stampsSettingsField;

        private RalviVik.Services.Http.Client.Link[] linksField;

        private System.Collections.Generic.List<Decision> itemsField;



        #region Navigation Methods

        public string TaskId
        {
            get
            {
                return this.taskIdField;
            }
            set
            {
                this.taskIdField = value;
            }
        }

        public bool IsController
        {
            get
            {
                return this.isControllerField;
            }
            set
            {
                this.isControllerField = value;
            }
        }

        public int LockInterval
        {
            get
            {
                return this.lockIntervalField;
            }
            set
            {
                this.lockIntervalField = value;
            }
        }

        public DecisionStampSettings StampsSettings
        {
            get
            {
                return this.stampsSettingsField;
            }
            set
            {
                this.stampsSettingsField = value;
            }
        }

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

        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable = false)]
        public System.Collections.Generic.List<Decision> Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
        System.Net.Http.HttpClient RalviVik.Services.Http.Client.IRelationsWithProxy.Proxy
        {
            get
            {
                return proxy;
            }

            set
            {
                proxy = value;
            }
        }

        /// <summary>
        /// Gets the target URI of the relation with the relation type 'lockByStamp'.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string LockByStampRelationLink
        {
            get
            {
                return this.GetRelationUri("lockByStamp");
            }
        }
        public string GetStringFromLockByStampRelation()
        {
            return MethodInvocation.Get<string>(this, "lockByStamp", new string[] { "text/plain" }).Result;
        }
        public Task<DeserializedHttpResponse<string>> GetStringFromLockByStampRelationAsync()
        {
            return MethodInvocation.Get<string>(this, "lockByStamp", new string[] { "text/plain" });
        }

        #endregion
    }


}
