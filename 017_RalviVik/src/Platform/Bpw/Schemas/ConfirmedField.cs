using System;
using System.Xml.Serialization;
using System.Net.Http;

namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class ConfirmedField
    {

        private string idField;

        private string valueField;

        private DataType dataTypeField;

        private int additionalParameterField;

        private bool isMultiselectField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataType DataType
        {
            get
            {
                return this.dataTypeField;
            }
            set
            {
                this.dataTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AdditionalParameter
        {
            get
            {
                return this.additionalParameterField;
            }
            set
            {
                this.additionalParameterField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsMultiselect
        {
            get
            {
                return this.isMultiselectField;
            }
            set
            {
                this.isMultiselectField = value;
            }
        }
    }
}
