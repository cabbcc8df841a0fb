using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace RalviVik.Platform.Bpw.Schemas
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [XmlRoot(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable = true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5182.20449")]
    public class DecisionStamp : Decision
    {
        private DecisionStampSettings decisionStampSettingsField;

        public DecisionStampSettings DecisionStampSettings
        {
            get
            {
                return this.decisionStampSettingsField;
            }
            set
            {
                this.decisionStampSettingsField = value;
            }
        }
    }
}
