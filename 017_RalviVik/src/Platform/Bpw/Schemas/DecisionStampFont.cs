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
    public class DecisionStampFont
    {

        private string fontNameField;

        private int fontSizeField;

        private string fontWeightField;

        private string textDecorationField;

        private string fontStyleField;

        private int gdiCharSetField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fontName
        {
            get
            {
                return this.fontNameField;
            }
            set
            {
                this.fontNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fontSize
        {
            get
            {
                return this.fontSizeField;
            }
            set
            {
                this.fontSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fontWeight
        {
            get
            {
                return this.fontWeightField;
            }
            set
            {
                this.fontWeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string textDecoration
        {
            get
            {
                return this.textDecorationField;
            }
            set
            {
                this.textDecorationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fontStyle
        {
            get
            {
                return this.fontStyleField;
            }
            set
            {
                this.fontStyleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int gdiCharSet
        {
            get
            {
                return this.gdiCharSetField;
            }
            set
            {
                this.gdiCharSetField = value;
            }
        }
    }
}
