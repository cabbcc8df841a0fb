using System;
using System.IO;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// XmlSerializer round trips of single values, as the IXmlSerializable model classes store them
    /// inside their own elements: a null value is written as an empty string and read back as null.
    /// </summary>
    public static class Serialization
    {
        public static string XMLSerialize(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var serializer = new XmlSerializer(value.GetType());
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static object XMLDeserialize(string xml, Type type)
        {
            if (string.IsNullOrEmpty(xml) || type == null)
            {
                return null;
            }
            var serializer = new XmlSerializer(type);
            using (var reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        public static T XMLDeserialize<T>(string xml)
        {
            var value = XMLDeserialize(xml, typeof(T));
            return value == null ? default(T) : (T)value;
        }
    }
}
