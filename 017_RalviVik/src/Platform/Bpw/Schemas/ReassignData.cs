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
    public class ReassignData
    {

        private System.Collections.Generic.List<string> nextAssignedField;

        private DataType reassignToField;

        private string subjectField;

        private string bodyField;

        private bool sendEmailField;

        [System.Xml.Serialization.XmlElementAttribute("NextAssigned")]
        public System.Collections.Generic.List<string> NextAssigned
        {
            get
            {
                return this.nextAssignedField;
            }
            set
            {
                this.nextAssignedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataType ReassignTo
        {
            get
            {
                return this.reassignToField;
            }
            set
            {
                this.reassignToField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Subject
        {
            get
            {
                return this.subjectField;
            }
            set
            {
                this.subjectField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Body
        {
            get
            {
                return this.bodyField;
            }
            set
            {
                this.bodyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SendEmail
        {
            get
            {
                return this.sendEmailField;
            }
            set
            {
                this.sendEmailField = value;
            }
        }
    }
}
