using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalviVik.UploadService
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.3.4009.28535")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class GenericMFPMetadata {
		
		private List<GenericMFPMetadataField> customDataField;
				
		private GenericMFPMetadataSystemData systemDataField;

		[System.Xml.Serialization.XmlArrayItemAttribute("Field", IsNullable=false)]
		public List<GenericMFPMetadataField> CustomData {
			get {
				return this.customDataField;
			}
			set {
				this.customDataField = value;
			}
		}

		public GenericMFPMetadataSystemData SystemData {
			get {
				return this.systemDataField;
			}
			set {
				this.systemDataField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.3.4009.28535")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class GenericMFPMetadataField {
		
		private string nameField;
		
		private string valueField;
		
		private string typeField;

		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}

		public string Value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}

		public string Type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("XMLSchemaImporter", "0.3.4009.28535")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class GenericMFPMetadataSystemData {
		
		private byte pageCountField;
		
		private string scanDateUTCField;
		
		private string contentTypeField;
		
		private string machineIdField;
		
		private string fileCabinetField;
		
		private string deviceNameField;

		private string filenameField;

		public byte PageCount {
			get {
				return this.pageCountField;
			}
			set {
				this.pageCountField = value;
			}
		}

		public string ScanDateUTC {
			get {
				return this.scanDateUTCField;
			}
			set {
				this.scanDateUTCField = value;
			}
		}

		public string ContentType {
			get {
				return this.contentTypeField;
			}
			set {
				this.contentTypeField = value;
			}
		}

		public string MachineId {
			get {
				return this.machineIdField;
			}
			set {
				this.machineIdField = value;
			}
		}

		public string FileCabinet {
			get {
				return this.fileCabinetField;
			}
			set {
				this.fileCabinetField = value;
			}
		}

		public string DeviceName {
			get {
				return this.deviceNameField;
			}
			set {
				this.deviceNameField = value;
			}
		}

		public string Filename {
			get {
				return this.filenameField;
			}
			set {
				this.filenameField = value;
			}
		}
	}

}
