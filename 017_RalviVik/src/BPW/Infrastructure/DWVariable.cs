using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// A value type that store all Varible that has been set in the DesignerController
    /// </summary>
    [Serializable]
    public struct DWVariable : IXmlSerializable, IComparable

    {
        /// <summary>
        /// The internal name in the DOM
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The external name that is present to the client
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The type of the Value
        /// </summary>
        public Type ValueType { get; set; }

        /// <summary>
        /// The variable name in the SqlDatabase
        /// </summary>
        public string RalviVikDBName { get; set; }

        /// <summary>
        /// If the RalviVikType attribute is not empty then at runtime a creation of the object is done 
        /// according to the type that this Member RalviVikType stores
        /// </summary>
        public object RalviVikType { get; set; }

        /// <summary>
        /// In some cases it is required to store additional information with this attribute
        /// </summary>
        public object AdditionalParameter { get; set; }

        /// <summary>
        /// If this attribute is set to true, then the variable is set to a system fileroom
        /// </summary>
        public bool IsFCSystemField { get; set; }



        #region Interface Impl.

        /// <summary>
        /// IXmlSerializable expects null here; the layout is fixed by WriteXml and ReadXml.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // Captured before ReadStartElement, which moves the reader past the start tag, after
            // which IsEmptyElement no longer refers to this element.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();

            if (!isEmpty)
            {
                // ReadElementString reads elements in sequence, so this order must match WriteXml
                // exactly or reading fails.
                Name = reader.ReadElementString("Name");
                DisplayName = reader.ReadElementString("DisplayName");
                // Stored as an assembly-qualified name so Type.GetType can resolve it outside the
                // calling assembly; an unresolved name yields null rather than throwing.
                string strTypeOfValueType = reader.ReadElementString("ValueType");

                if (!string.IsNullOrEmpty(strTypeOfValueType))
                {
                    ValueType = Type.GetType(strTypeOfValueType);
                }

                RalviVikDBName = reader.ReadElementString("RalviVikDBName");
                // Each object-typed member is preceded by its runtime type name, which is required
                // to deserialize its content; an empty type name means the value was null.
                string strTypeOfRalviVikType = reader.ReadElementString("TypeOfRalviVikType");
                string strRalviVikType = reader.ReadElementString("RalviVikType");

                if (!string.IsNullOrEmpty(strTypeOfRalviVikType))
                {
                    RalviVikType = Serialization.XMLDeserialize(strRalviVikType, Type.GetType(strTypeOfRalviVikType));
                }
                else
                {
                    RalviVikType = null;
                }

                string strTypeOfAdditionalParameter = reader.ReadElementString("TypeOfAdditionalParameter");
                string strAdditionalParameter = reader.ReadElementString("AdditionalParameter");

                if (!string.IsNullOrEmpty(strTypeOfAdditionalParameter))
                {
                    AdditionalParameter = Serialization.XMLDeserialize(strAdditionalParameter, Type.GetType(strTypeOfAdditionalParameter));
                }
                else
                { 
                    AdditionalParameter = null;
                }
                
                // A missing or unparseable value leaves IsFCSystemField unchanged.
                string strIsFcSystemField = reader.ReadElementString("IsFCSystemField");
                bool isSystemField = false;

                if (!string.IsNullOrEmpty(strIsFcSystemField)
                    && bool.TryParse(strIsFcSystemField, out isSystemField))
                {
                    IsFCSystemField = isSystemField;
                }
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("Name", Name);
            writer.WriteElementString("DisplayName", DisplayName);
            // A null string is written as an empty element and read back as an empty string.
            writer.WriteElementString("ValueType", ValueType != null ? ValueType.AssemblyQualifiedName : null);
            writer.WriteElementString("RalviVikDBName", RalviVikDBName);
            writer.WriteElementString("TypeOfRalviVikType", RalviVikType != null ? RalviVikType.GetType().AssemblyQualifiedName : null);
            writer.WriteElementString("RalviVikType", Serialization.XMLSerialize(RalviVikType));
            writer.WriteElementString("TypeOfAdditionalParameter", AdditionalParameter != null ? AdditionalParameter.GetType().AssemblyQualifiedName : null);
            writer.WriteElementString("AdditionalParameter", Serialization.XMLSerialize(AdditionalParameter));
            writer.WriteElementString("IsFCSystemField", IsFCSystemField.ToString());
        }

        #endregion

        #region  Operators Overriden

        public override bool Equals(object obj)
        {
            if (!(obj is DWVariable))
            {
                // Non-DWVariable arguments fall back to the default ValueType comparison.
                return base.Equals(obj);
            }

            DWVariable a = (DWVariable)obj;
            return (this == a);

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Orders by DisplayName using culture-sensitive string comparison; any other argument type
        /// throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is DWVariable)
            {
                return this.DisplayName.CompareTo(((DWVariable)obj).DisplayName);
            }
            throw new ArgumentException("Object is not a User");
        }

        /// <summary>
        /// Compares two DWVariable Objects for Equality
        /// </summary>
        /// <param name="firstVariable">Compared Object</param>
        /// <param name="secondVariable">Compared Object</param>
        /// <returns>True if both DWVariable Objects are queals otherwise false</returns>
        public static bool operator ==(DWVariable firstVariable, DWVariable secondVariable)
        {
            // The static object.Equals handles null on either side and otherwise uses the runtime
            // type's Equals. Type instances and strings are compared with their == operators.
            return firstVariable.IsFCSystemField == secondVariable.IsFCSystemField
                   && Equals(firstVariable.AdditionalParameter, secondVariable.AdditionalParameter)
                   && firstVariable.DisplayName == secondVariable.DisplayName
                   && firstVariable.RalviVikDBName == secondVariable.RalviVikDBName
                   && Equals(firstVariable.RalviVikType, secondVariable.RalviVikType)
                   && firstVariable.Name == secondVariable.Name
                   && firstVariable.ValueType == secondVariable.ValueType;
        }

        /// <summary>
        /// Compares two DWVariable Objects for inequality
        /// </summary>
        /// <param name="a">Compared Object</param>
        /// <param name="b">Compared Object</param>
        /// <returns>True if both DWVariable Objects are not equal otherwise false</returns>
        public static bool operator !=(DWVariable a, DWVariable b)
        {
            return !(a == b);
        }

        #endregion
    }
}
