using System.Collections.Generic;
namespace RalviVik.Platform.Bpw.Schemas
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.5.5443.31330")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://dev.ralvivik.com/schema/public/services/platform/bpw", IsNullable=true)]
    public class ColumnDefinitions
    {
        private List<Column> columnsField;
        
        private string orderByPropertyNameField;
        
        private RalviVik.Platform.ServerClient.SortDirection orderField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public List<Column> Columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OrderByPropertyName {
            get {
                return this.orderByPropertyNameField;
            }
            set {
                this.orderByPropertyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RalviVik.Platform.ServerClient.SortDirection Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
}
