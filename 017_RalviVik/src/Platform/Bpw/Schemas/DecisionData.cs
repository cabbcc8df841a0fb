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
    public class DecisionStampSettings
    {

        private DecisionStampFont infoFontFamilyField;

        private DecisionStampFont stampFontField;

        private bool enableSimpleSignatureField;

        private bool setStampAutoField;

        private bool useFrameField;

        private bool useStampDateField;

        private bool useStampTimeField;

        private string useUserNameField;

        private string useWfStepNameField;

        private bool useDecisionNameField;

        public DecisionStampSettings()
        {
            this.enableSimpleSignatureField = false;
            this.setStampAutoField = false;
            this.useFrameField = false;
            this.useStampDateField = false;
            this.useStampTimeField = false;
            this.useDecisionNameField = false;
        }

        public DecisionStampFont InfoFontFamily
        {
            get
            {
                return this.infoFontFamilyField;
            }
            set
            {
                this.infoFontFamilyField = value;
            }
        }

        public DecisionStampFont StampFont
        {
            get
            {
                return this.stampFontField;
            }
            set
            {
                this.stampFontField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool EnableSimpleSignature
        {
            get
            {
                return this.enableSimpleSignatureField;
            }
            set
            {
                this.enableSimpleSignatureField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool SetStampAuto
        {
            get
            {
                return this.setStampAutoField;
            }
            set
            {
                this.setStampAutoField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseFrame
        {
            get
            {
                return this.useFrameField;
            }
            set
            {
                this.useFrameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseStampDate
        {
            get
            {
                return this.useStampDateField;
            }
            set
            {
                this.useStampDateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseStampTime
        {
            get
            {
                return this.useStampTimeField;
            }
            set
            {
                this.useStampTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UseUserName
        {
            get
            {
                return this.useUserNameField;
            }
            set
            {
                this.useUserNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UseWfStepName
        {
            get
            {
                return this.useWfStepNameField;
            }
            set
            {
                this.useWfStepNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseDecisionName
        {
            get
            {
                return this.useDecisionNameField;
            }
            set
            {
                this.useDecisionNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    public class DecisionData
    {

        private System.Collections.Generic.List<Field> fieldsField;

        [System.Xml.Serialization.XmlElementAttribute("Fields")]
        public System.Collections.Generic.List<Field> Fields
        {
            get
            {
                return this.fieldsField;
            }
            set
            {
                this.fieldsField = value;
            }
        }
    }
}
