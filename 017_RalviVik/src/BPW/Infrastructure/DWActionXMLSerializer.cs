/*
 * Converts task action objects to and from XML strings with one XmlSerializer whose root type is
 * object and whose extra known types list the action and entity classes that may appear, alone or
 * inside a List<object>. Serialize and DeSerialize both get that single static instance through
 * CreateXmlSerializer. DeSerializeAndCast builds on DeSerialize to return a typed list.
 */
using System.Xml.Serialization;
using System.IO;
using System;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    public static class DWActionXMLSerializer
    {
        /// <summary>
        /// Built once and reused by every call. Only the types listed here can appear as the root
        /// or as list items; XmlSerializer fails on any other type.
        /// </summary>
        static XmlSerializer _serializer = new XmlSerializer(typeof(object), new Type[] { typeof(List<object>), typeof(DWGeneralTask), typeof(DWUser), typeof(DWRole), typeof(DWSubstitutionRule), typeof(DWReAssign), typeof(DWIsOutOfOffice), typeof(DWInquiry), typeof(DWStopWorkflow) });

        static XmlSerializer CreateXmlSerializer()
        {
            return _serializer;
        }

        public static string Serialize(object action)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            using (System.IO.StringWriter writer = new System.IO.StringWriter(sb))
            {
                XmlSerializer xmlSer = CreateXmlSerializer();
                xmlSer.Serialize(writer, action);
                writer.Close();
            }

            return sb.ToString();
        }

        public static object DeSerialize(string xmlValue)
        {
            object result = null;
            using (StringReader reader = new StringReader(xmlValue))
            {
                XmlSerializer xmlSer = CreateXmlSerializer();
                result = xmlSer.Deserialize(reader);
                reader.Close();
            }
            return result;
        }

        public static List<TObject> DeSerializeAndCast<TObject>(string xmlValue)
        {
            object result = DeSerialize(xmlValue);

            // A single object is wrapped so the loop below handles one item or many the same way.
            // A null result becomes a one-item list holding null, which the type test drops, so
            // the method returns an empty list.
            if (!(result is List<object>))
            {
                result = new List<object>() { result };
            }

            List<TObject> objects = new List<TObject>();
            foreach (object item in (result as List<object>))
            {
                // Items of any other type are skipped without error.
                if (item is TObject)
                {
                    objects.Add((TObject)item);
                }
            }

            return objects;
        }
    }
}
