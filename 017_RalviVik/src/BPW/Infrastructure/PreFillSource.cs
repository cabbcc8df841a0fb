/*
 * Describes where a prefill value comes from, as XML-serializable classes under an abstract base.
 * Name returns a display string taken from resources, and ToString returns the same string. The
 * static Serialize and DeSerialize methods turn any subclass into XML and back. Both use one
 * shared XmlSerializer whose root type is object and which knows the seven subclass types as extra
 * types. The subclasses shown here are the no-source case, a workflow document field, and a file
 * cabinet field with a WHERE clause.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    [XmlInclude(typeof(NoSource))]
    [XmlInclude(typeof(FileCabinetSource))]
    [XmlInclude(typeof(WorkflowSystemVariableSource))]
    [XmlInclude(typeof(WorkflowGlobalVariableSource))]
    [XmlInclude(typeof(WorkflowDocumentSource))]
    [XmlInclude(typeof(FixedValueSource))]
    [XmlInclude(typeof(ExternalDataSource))]
    public abstract class PreFillSource
    {
        /// <summary>
        /// A single static serializer is built once and reused. Constructing an XmlSerializer with
        /// extra types generates new serialization code each time, so reuse avoids repeating that
        /// work. A new subclass must appear both in this array and in the XmlInclude list.
        /// </summary>
        private static XmlSerializer serializer = new XmlSerializer(typeof(object), new Type[] { typeof(NoSource), typeof(WorkflowDocumentSource), typeof(FileCabinetSource), typeof(WorkflowSystemVariableSource), typeof(ExternalDataSource), typeof(WorkflowGlobalVariableSource), typeof(FixedValueSource) });

        public virtual string Name
        {
            // The base has no display name. The setter discards its value, so Name is always
            // whatever a subclass's getter returns.
            get { return string.Empty; }
            set { }
        }

        public override string ToString()
        {
            return Name;
        }

        private static XmlSerializer CreateXmlSerializer()
        {
            return serializer;
        }

        /// <summary>
        /// Writes the XML into a StringBuilder and returns it as a string.
        /// </summary>
        internal static string Serialize(PreFillSource prefill)
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter writer = new StringWriter(sb))
            {
                XmlSerializer xSer = CreateXmlSerializer();
                xSer.Serialize(writer, prefill);
                writer.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns null when the root element deserializes to something other than a PreFillSource.
        /// Malformed XML makes the serializer throw.
        /// </summary>
        public static PreFillSource DeSerialize(string xmlValue)
        {
            PreFillSource result = null;
            using (StringReader reader = new StringReader(xmlValue))
            {
                // Input that contains a DTD is rejected, and with no resolver, no external
                // resources are fetched while reading.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    XmlSerializer xSer = CreateXmlSerializer();
                    result = xSer.Deserialize(xmlReader) as PreFillSource;
                }
                reader.Close();
            }
            return result;
        }
    }

    [Serializable]
    public class NoSource : PreFillSource
    {
        public override string Name
        {
            // The display name comes from a localized resource string, so it can differ between UI
            // languages.
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_None; }
        }
    }

    [Serializable]
    public class WorkflowDocumentSource : PreFillSource
    {
        DWVariable field;

        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_Metadata; }
        }

        public DWVariable Field
        {
            get { return field; }
            set { field = value; }
        }
    }

    [Serializable]
    public class FileCabinetSource : PreFillSource, IPrefillWithWhereClause
    {
        DWFileCabinet fileCabinet;
        DWVariable field;
        string whereClause;

        public override string Name
        {
            get { return RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_PrefillType_FileCabinet; }
        }

        public DWFileCabinet FileCabinet
        {
            get { return fileCabinet; }
            set { fileCabinet = value; }
        }

        public DWVariable Field
        {
            get { return field; }
            set { field = value; }
        }

        public string WhereClause
        {
            get { return whereClause; }
            set { whereClause = value; }
        }
    }
}
