/*
 * A Dictionary that XmlSerializer can read and write. Each entry is stored as an item element
 * holding a key element and a value element, and each part is serialized with its own
 * XmlSerializer. Subclasses can override GetAdditionalTypes to give both serializers extra types,
 * which lets keys or values be derived types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DrabeTia.Client.Events.HotKeys
{
	[XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> 
		: Dictionary<TKey, TValue>, IXmlSerializable
	{
		private const string itemElementName = "item";
		private const string keyElementName = "key";
		private const string valueElementName = "value";

		protected virtual IEnumerable<Type> GetAdditionalTypes()
		{
			return Enumerable.Empty<Type>();
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			var keySerializer = new XmlSerializer(typeof(TKey), GetAdditionalTypes().ToArray());
			var valueSerializer = new XmlSerializer(typeof(TValue), GetAdditionalTypes().ToArray());

			// An empty element such as <dictionary/> has no end tag, so after reading past it the
			// method returns with the dictionary unchanged.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if (wasEmpty)
				return;

			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement(itemElementName);
				reader.ReadStartElement(keyElementName);
				var key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();
				reader.ReadStartElement(valueElementName);
				var value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();
				// Add throws on a duplicate key, so XML that repeats a key fails to load.
				Add(key, value);
				reader.ReadEndElement();
				// MoveToContent skips whitespace between items, so the loop test sees the next
				// item or the closing tag.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			var keySerializer = new XmlSerializer(typeof(TKey), GetAdditionalTypes().ToArray());
			var valueSerializer = new XmlSerializer(typeof(TValue), GetAdditionalTypes().ToArray());

			foreach (TKey key in Keys)
			{
				writer.WriteStartElement(itemElementName);
				writer.WriteStartElement(keyElementName);
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();
				writer.WriteStartElement(valueElementName);
				valueSerializer.Serialize(writer, this[key]);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}
	}
}
