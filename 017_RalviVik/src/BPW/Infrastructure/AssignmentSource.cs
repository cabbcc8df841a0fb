/*
 * Describes where an assigned value comes from, as XML-serializable classes under one abstract
 * base. The base holds an untyped Value. Each subclass adds the details for one kind of source: a
 * fixed entry with its type name, a form field, a system, global or document-index variable (each
 * kept as both a name and a DWVariable), or an expression string. The classes hold data only, and
 * nothing here evaluates a source. The XmlInclude list lets all six subclasses round-trip through
 * an AssignmentSource reference.
 */
using System;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Each subclass that must survive XML serialization through the base type has to be listed
    /// here.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(FormFieldAssignmentSource))]
    [XmlInclude(typeof(FixedEntryAssignmentSource))]
    [XmlInclude(typeof(DocIndexEntryAssignmentSource))]
    [XmlInclude(typeof(SystemVariableAssignmentSource))]
    [XmlInclude(typeof(GlobalVariableAssignmentSource))]
    [XmlInclude(typeof(ExpressionAssignmentSource))]
    public abstract class AssignmentSource
    {
        /// <summary>
        /// This field is typed as object, so it can hold any value. When it is serialized to XML,
        /// its runtime type must be one the serializer can write.
        /// </summary>
        object valueSource;

        public object Value
        {
            get { return valueSource; }
            set { valueSource = value; }
        }
    }

    [Serializable]
    public class FixedEntryAssignmentSource : AssignmentSource
    {
        object freeText;
        /// <summary>
        /// The type name is kept as a plain string next to FreeText. Nothing in this class resolves
        /// the name to a Type or converts FreeText to that type.
        /// </summary>
        string typeAssemblyQualifiedName;

        public object FreeText
        {
            get { return freeText; }
            set { freeText = value; }
        }
        public string TypeAssemblyQualifiedName
        {
            get { return typeAssemblyQualifiedName; }
            set { typeAssemblyQualifiedName = value; }
        }
    }
    [Serializable]
    public class FormFieldAssignmentSource : AssignmentSource
    {
        DWFormField formField;

        public DWFormField FormField
        {
            get { return formField; }
            set { formField = value; }
        }
    }
    [Serializable]
    public class SystemVariableAssignmentSource : AssignmentSource
    {
        /// <summary>
        /// VariableName and Variable are stored independently, and neither setter updates the
        /// other. The same holds for the global-variable and document-index sources below.
        /// </summary>
        string variableName;
        DWVariable variable;

        public string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }
        public DWVariable Variable
        {
            get { return variable; }
            set { variable = value; }
        }
    }
    [Serializable]
    public class GlobalVariableAssignmentSource : AssignmentSource
    {
        string variableName;
        DWVariable variable;

        public string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }
        public DWVariable Variable
        {
            get { return variable; }
            set { variable = value; }
        }
    }
    [Serializable]
    public class ExpressionAssignmentSource : AssignmentSource
    {
        /// <summary>
        /// The expression is stored as raw text and is neither parsed nor checked here.
        /// </summary>
        string expression;

        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }
    }
    [Serializable]
    public class DocIndexEntryAssignmentSource : AssignmentSource
    {
        string variableName;
        DWVariable variable;

        public string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }
        public DWVariable Variable
        {
            get { return variable; }
            set { variable = value; }
        }
    }
    
}
