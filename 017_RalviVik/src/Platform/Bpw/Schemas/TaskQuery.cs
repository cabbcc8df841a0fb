namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class TaskQuery
    {
        private int startField;
        
        private int countField;
        
        private string sortPropertyField;
        
        private ServerClient.SortDirection sortOrderField;
        
        private string selectedTaskIdField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SortProperty {
            get {
                return this.sortPropertyField;
            }
            set {
                this.sortPropertyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ServerClient.SortDirection SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SelectedTaskId {
            get {
                return this.selectedTaskIdField;
            }
            set {
                this.selectedTaskIdField = value;
            }
        }
    }
}
