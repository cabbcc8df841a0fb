// Stand-in for RalviVik.WAFServices.DataContracts.BpwDesignService.BaseXmlDataColumn of the maker's WAF services
// data contracts: the base of the records the workflow server keeps as XML in a table column, written and
// read with the DataContractSerializer.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace RalviVik.WAFServices.DataContracts.BpwDesignService
{
	[DataContract]
	public abstract class BaseXmlDataColumn
	{
		protected BaseXmlDataColumn()
		{
		}

		/// <summary>A record read from the column's XML; the derived class reads its own members from it.</summary>
		protected BaseXmlDataColumn(string xmlData)
		{
		}

		public abstract string Serialize();

		public abstract object Deserialize(string xmlData);

		protected string Serialize(object data)
		{
			var serializer = new DataContractSerializer(data.GetType());
			var text = new StringBuilder();
			using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
				serializer.WriteObject(writer, data);
			return text.ToString();
		}

		protected T DeserializeGeneric<T>(string xmlData)
		{
			var serializer = new DataContractSerializer(typeof(T));
			using (var reader = XmlReader.Create(new StringReader(xmlData)))
				return (T)serializer.ReadObject(reader);
		}
	}
}
