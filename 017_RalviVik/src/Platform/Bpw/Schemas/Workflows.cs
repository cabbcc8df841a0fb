namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class Workflows
    {
        private System.Collections.Generic.List<Workflow> workflowField;
        
        [System.Xml.Serialization.XmlElementAttribute("Workflow")]
        public System.Collections.Generic.List<Workflow> Workflow
        {
            get {
                return this.workflowField;
            }
            set {
                this.workflowField = value;
            }
        }
    }
}
