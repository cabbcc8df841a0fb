/*
 * Turns an object of type T into an XML string and back, using one XmlSerializer built per
 * instance for typeof(T). Deserialize returns null when the deserialized object is not a T,
 * because it uses an "as" cast.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DrabeTia.Client.Events.HotKeys
{
    public class HotKeyBindingsSerializer<T> where T : class
    {
        private readonly XmlSerializer serializer;

        public HotKeyBindingsSerializer()
        {
            this.serializer = new XmlSerializer(typeof (T));
        }

        public string Serialize(T bindings)
        {
        	var builder = new StringBuilder();
        	using(var writer = new StringWriter(builder))
        	{
        		this.serializer.Serialize(writer, bindings);
        		writer.Flush();
				return builder.ToString();
        	}
        }

		public T Deserialize(string xml)
		{
			return this.serializer.Deserialize(new StringReader(xml)) as T;
		}
    }
}
