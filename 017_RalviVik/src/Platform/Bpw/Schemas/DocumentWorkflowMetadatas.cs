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
    public class DocumentWorkflowMetadatas
    {
        private System.Collections.Generic.List<DocumentWorkflowMetadata> instanceField;

        [System.Xml.Serialization.XmlElementAttribute("Instance")]
        public System.Collections.Generic.List<DocumentWorkflowMetadata> Instance
        {
            get
            {
                return this.instanceField;
            }
            set
            {
                this.instanceField = value;
            }
        }
    }
}
