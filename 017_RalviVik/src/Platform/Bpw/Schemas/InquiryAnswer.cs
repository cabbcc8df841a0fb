using System;
using System.Xml.Serialization;
using System.Net.Http;

using RalviVik.Services.Http.Client;

namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class InquiryAnswer : RalviVik.Services.Http.Client.IRelationsWithProxy, RalviVik.Services.Http.Client.IRelations
    {

        private System.Net.Http.HttpClient proxy;

        private RalviVik.Services.Http.Client.Link[] linksField;

        private string userNameField;

        private string answerTextField;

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
        public string UserName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AnswerText
        {
            get
            {
                return this.answerTextField;
            }
            set
            {
                this.answerTextField = value;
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
        #endregion
    }
}
