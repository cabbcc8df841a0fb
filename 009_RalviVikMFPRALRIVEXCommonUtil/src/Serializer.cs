using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace RalviVik.MFP.RALRIVEX.Common.Util
{
    /// <summary>
    /// Use to serialize and unserialize an object
    /// </summary>
    public class Serializer
    {
	    #region Methods

        /// <summary>
        /// Use this method to serialize an object
        /// </summary>
        /// <param name="objectToSerialize"></param>
        /// <param name="objectType"></param>
        /// <returns>a serialized object</returns>
        public static string Serialize(object objectToSerialize, Type objectType)
        {
            // A null object gives null rather than an empty document.
            if (objectToSerialize == null)
                return null;

            var sb = new StringBuilder();
            var xs = new XmlSerializer(objectType);
            var xw = new StringWriter(sb);
            // The text comes from a StringWriter, so the XML declaration reports UTF-16 whatever
            // encoding it is later saved in.
            xs.Serialize(xw, objectToSerialize);

            return sb.ToString();
        }

        /// <summary>
        /// Use this method to unserialize an object
        /// </summary>
        /// <param name="serializedObject"></param>
        /// <param name="objectType"></param>
        /// <returns>an unserialized object</returns>
        public static object Deserialize(string serializedObject, Type objectType)
        {
            // A null or empty string gives null instead of throwing.
            if(serializedObject == null || serializedObject == string.Empty)
                return null;

            object o = null;
            var xs = new XmlSerializer(objectType);
            var sr = new StringReader(serializedObject);
            // Throws InvalidOperationException when the text is not valid XML for objectType.
            o = xs.Deserialize(sr);

            return o;
        }

	    #endregion
    }
}
