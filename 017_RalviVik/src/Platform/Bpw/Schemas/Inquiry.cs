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
    public class Inquiry
    {

        private System.Collections.Generic.List<InquiryAnswer> answersField;

        private string questionField;

        [System.Xml.Serialization.XmlElementAttribute("Answers")]
        public System.Collections.Generic.List<InquiryAnswer> Answers
        {
            get
            {
                return this.answersField;
            }
            set
            {
                this.answersField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Question
        {
            get
            {
                return this.questionField;
            }
            set
            {
                this.questionField = value;
            }
        }
    }
}
