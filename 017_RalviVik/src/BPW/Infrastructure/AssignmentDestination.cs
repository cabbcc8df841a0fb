/*
 * Defines the possible targets of a value assignment as a family of XML-serializable classes under
 * one abstract base. The four subclasses carry no behaviour. Each one only records where a value
 * should be written: a document field, a system variable, a global variable, or a field in a file
 * cabinet narrowed by a WHERE filter. Code that reads or writes these through an
 * AssignmentDestination reference gets the concrete subclass back from XML because of the
 * XmlInclude list on the base.
 */
using System;
using RalviVik.Platform.ServerClient;
using System.Xml.Serialization;
namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// XmlSerializer can write and read only the derived types named in these XmlInclude attributes
    /// when it works through the base type. A new destination subclass must be added here, or
    /// serializing it as an AssignmentDestination fails.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(DocumentMetadataDestination))]
    [XmlInclude(typeof(SystemVariableAssignmentDestination))]
    [XmlInclude(typeof(GlobalVariableAssignmentDestination))]
    [XmlInclude(typeof(FileCabinetAssignmentDestination))]
    public abstract class AssignmentDestination
    {
        /// <summary>
        /// The constructor is protected, so only subclasses can create an instance. The concrete
        /// subclasses keep their implicit public parameterless constructors, which XmlSerializer
        /// needs to rebuild them.
        /// </summary>
        protected AssignmentDestination()
        {
            
        }
    }

    [Serializable]
    public class DocumentMetadataDestination : AssignmentDestination
    {
        DWVariable field;

        public DWVariable Field
        {
            get { return field;}
            set { field = value; }
        }
    }

    [Serializable]
    public class FileCabinetAssignmentDestination : AssignmentDestination
    {
        DWFileCabinet fileCabinet;
        DWVariable field;
        string whereClause;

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

        /// <summary>
        /// String to be added as a WHERE filter when selecting destination file cabinet
        /// </summary>
        public string WhereClause
        {
            get { return whereClause; }
            set { whereClause = value; }
        }
    }

    [Serializable]
    public class SystemVariableAssignmentDestination : AssignmentDestination
    {
        DWVariable variable;

        public DWVariable Variable
        {
            get { return variable; }
            set { variable = value; }
        }
    }
    [Serializable]
    public class GlobalVariableAssignmentDestination : AssignmentDestination
    {
        DWVariable variable;

        public DWVariable Variable
        {
            get { return variable; }
            set { variable = value; }
        }
    }
}
