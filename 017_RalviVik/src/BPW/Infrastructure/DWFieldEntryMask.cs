/*
 * Serializable entry mask for a field: a regular expression with sample and error text, turned to
 * and from XML text by XmlSerializer through the two internal static helpers. Equality and hashing
 * use the Guid alone, so two masks with the same Guid but a different name or expression compare
 * equal and share a hash code.
 */
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable()]
    public class DWFieldEntryMask
    {
        public int ID { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public string SampleEditText { get; set; }
        public string ErrorText { get; set; }
        public string RegularExpression { get; set; }

        /// <summary>
        /// Null or empty input returns null without creating a serializer.
        /// </summary>
        internal static DWFieldEntryMask DeSerialize(string xmlValue)
        {
            DWFieldEntryMask prefill = null;
            if (!string.IsNullOrEmpty(xmlValue))
            {
                using (StringReader sr = new StringReader(xmlValue))
                {
                    XmlSerializer dsSerializer = new XmlSerializer(typeof(DWFieldEntryMask));
                    prefill = dsSerializer.Deserialize(sr) as DWFieldEntryMask;
                    sr.Close();
                }
            }
            return prefill;
        }

        /// <summary>
        /// The StringWriter writes into the StringBuilder, so once it closes the builder holds the
        /// complete XML text for prefill.
        /// </summary>
        internal static string Serialize(DWFieldEntryMask prefill)
        {
            StringBuilder result = new StringBuilder();
            using (StringWriter sr = new StringWriter(result))
            {
                XmlSerializer dsSerializer = new XmlSerializer(typeof(DWFieldEntryMask));
                dsSerializer.Serialize(sr, prefill);
                sr.Close();
            }
            return result.ToString();
        }

        /// <summary>
        /// Objects that are not masks fall back to object.Equals, which compares references.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DWFieldEntryMask)
                return this.Guid == ((DWFieldEntryMask)obj).Guid;
            else
                return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }
    }
}
