using System;
using System.Xml.Serialization;
using System.Net.Http;
using System.Collections.Generic;

namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class InquiryData
    {

        private System.Collections.Generic.List<Inquiry> itemField;

        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public System.Collections.Generic.List<Inquiry> Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
