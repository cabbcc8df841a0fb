/*
 * Describes one field of a task form: its name, flags, variable, select-list and mask settings,
 * and the value it holds. Every assignment to Value passes through ConvertOrNormalizeValue, which
 * shapes the value to ValueType. It cuts strings to a length taken from AdditionalParameter,
 * converts numbers and dates, and turns names into IExternalEntity objects or lists of them. The
 * IXmlSerializable members write and read a fixed sequence of child elements. They store
 * object-typed members with their type name so ReadXml can rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWFormField : IXmlSerializable
    {
        public string FieldName { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsEnableMandatory { get; set; }
        public string VariableName { get; set; }
        public object RalviVikType { get; set; }

        public string Description { get; set; }

        public DataHandler PreFillSource { get; set; }

        /// <summary>
        /// Written only by the Value setter, so it always holds a converted value or null.
        /// </summary>
        private object _value;

        public Guid SelectListGuid { get; set; }
        public Guid FilterGuid { get; set; }
        public bool IsSelectListOnly { get; set; }

        private DWFieldEntryMask fieldMask;

        public DWFieldEntryMask FieldMask
        {
            get { return fieldMask; }
            set { fieldMask = value; }
        }

        public int FieldNumber { get; set; }

        public Type ValueType { get; set; }

        public object Value
        {
            get { return _value; }
            // Conversion uses ValueType and AdditionalParameter as they are at the moment of the
            // set. Changing either one afterwards does not convert the stored value again.
            set { _value = ConvertOrNormalizeValue(value); }
        }

        public object AdditionalParameter { get; set; }

        #region Constructor & Conversion


        public DWFormField()
        {
            // A new field starts with a none handler and a mask whose Guid is empty, rather than
            // with nulls.
            this.PreFillSource = new NoneDataHandler();
            this.FieldMask = new DWFieldEntryMask() { Guid = Guid.Empty };
        }

        /// <summary>
        /// Copy constructor. FieldMask, PreFillSource and the object-typed members are shared with
        /// the source, not cloned. ValueType is set before Value, so Value is converted against it.
        /// </summary>
        public DWFormField(DWFormField df)
        {
            AdditionalParameter = df.AdditionalParameter;
            Description = df.Description;
            RalviVikType = df.RalviVikType;
            FieldMask = df.FieldMask;
            FieldName = df.FieldName;
            FieldNumber = df.FieldNumber;
            FilterGuid = df.FilterGuid;
            IsEnableMandatory = df.IsEnableMandatory;
            IsMandatory = df.IsMandatory;
            IsSelectListOnly = df.IsSelectListOnly;
            PreFillSource = df.PreFillSource;
            SelectListGuid = df.SelectListGuid;
            ValueType = df.ValueType;
            Value = df.Value;
            VariableName = df.VariableName;
        }

        #endregion

        #region Private Methods

        private object ConvertOrNormalizeValue(object value)
        {
            // Both null and DBNull are stored as null before any type is considered.
            if (value == DBNull.Value || value == null)
            {
                return null;
            }

            object result = null;

            // With no ValueType, every non-null value is stored as null, so ValueType must be set
            // before Value.
            if (this.ValueType != null)
            {
                try
                {
                    if (this.ValueType == typeof(string))
                    {
                        // When present, AdditionalParameter is read as the maximum string length.
                        // For example, a limit of 5 stores "abcdefg" as "abcde", and a shorter
                        // string is kept whole.
                        int additionalLength = 255; // default is 255 for string type;
                        int.TryParse(((AdditionalParameter == null) ? "255" : AdditionalParameter.ToString()), out additionalLength);
                        result = value.ToString().Substring(0, value.ToString().Length > additionalLength ? additionalLength : value.ToString().Length);
                    }
                    else if (Common.DataConverters.IsNumericType(this.ValueType) || this.ValueType == typeof(DateTime))
                    {
                        // A value that cannot be converted throws here and is caught below, which
                        // leaves Value null.
                        result = Convert.ChangeType(value, this.ValueType);
                    }
                    else if (typeof(IExternalEntity).IsAssignableFrom(this.ValueType))
                    {
                        // An entity whose type name matches ValueType is kept as it is. A string
                        // becomes a new entity named after it. Any other input leaves the result
                        // null.
                        if (value is IExternalEntity && value.GetType().Name == this.ValueType.Name)
                        {
                            result = value;
                        }
                        else if (value is string)
                        {
                            result = CreateIExternalEntityByName(value.ToString());
                        }
                    }
                    // BPW-4452
                    else if (this.ValueType == typeof(List<DWUser>) ||
                        this.ValueType == typeof(List<DWRole>) ||
                        this.ValueType == typeof(List<DWSubstitutionRule>)
                        )
                    {
                        if (value is string)
                        {
                            string[] seperators = new string[] { ";", ",", };
                            // For example, "a; b,c" splits into "a", "b" and "c", and each becomes
                            // one entity in a new list of ValueType. A string made only of
                            // separators yields no parts and leaves the result null.
                            var users = value.ToString().Split(seperators, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList();
                            if (users.Count > 0)
                            {
                                result = Activator.CreateInstance(this.ValueType);
                                foreach (var user in users)
                                {
                                    ((System.Collections.IList)result).Add(CreateIExternalEntityByName(user));
                                }
                            }
                        }
                        else if (value is List<DWUser> || value is List<DWRole> || value is List<DWSubstitutionRule>)
                        {
                            // The list instance itself is stored, not a copy.
                            result = value;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Conversion failures are logged and swallowed, so the setter does not throw
                    // for them.
                    RalviVik.Common.Logging.DWLog.Exception(exc);
                    result = null;
                }
            }

            return result;
        }

        /// <summary>
        /// For the three list ValueTypes this picks the element type; otherwise it creates
        /// ValueType itself, which needs a public parameterless constructor.
        /// </summary>
        private IExternalEntity CreateIExternalEntityByName(string name)
        {
            System.Type entityType = this.ValueType;

            if (this.ValueType == typeof(List<DWUser>))
            {
                entityType = typeof(DWUser);
            }
            else if (this.ValueType == typeof(List<DWRole>))
            {
                entityType = typeof(DWRole);
            }
            else if (this.ValueType == typeof(List<DWSubstitutionRule>))
            {
                entityType = typeof(DWSubstitutionRule);
            }

            IExternalEntity result = (IExternalEntity)Activator.CreateInstance(entityType);
            string[] seperators = new string[] { ";", ","};
            var users = name.Split(seperators, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList();
            // When the name still holds several parts, only the first one, trimmed, is used: "x,
            // y" gives "x". A single part keeps the name exactly as passed, untrimmed.
            if (users.Count > 1)
            {
                name = users[0];
            }
            result.Name = name;
            return result;
        }

        #endregion

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the children in exactly the order WriteXml writes them, so any new element must be
        /// added at the same position in both methods.
        /// </summary>
        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;

            // move to the first element inside the object container
            reader.ReadStartElement();

            if (!isEmpty)
            {
                this.FieldName = reader.ReadElementString("FieldName");

                reader.ReadStartElement("IsMandatory");
                this.IsMandatory = reader.ReadContentAsBoolean();
                reader.ReadEndElement();

                //BBPW-2326 backward compatibility for workflow that has no IsEnableMandotory  field
                if (reader.IsStartElement("IsEnableMandatory"))
                {
                    reader.ReadStartElement("IsEnableMandatory");
                    this.IsEnableMandatory = reader.ReadContentAsBoolean();
                    reader.ReadEndElement();
                }
                else
                {
                    // When the element is absent, the flag defaults to true.
                    this.IsEnableMandatory = true;
                }


                this.VariableName = reader.ReadElementString("VariableName");
                string classType = reader.ReadElementString("TypeOfRalviVikType");
                string xmlRalviVikType = reader.ReadElementString("RalviVikType");

                // RalviVikType is rebuilt from the type name stored beside it. An empty name,
                // which WriteXml writes for a null value, gives null.
                if (!string.IsNullOrEmpty(classType))
                {
                    this.RalviVikType = Serialization.XMLDeserialize(xmlRalviVikType, Type.GetType(classType));
                }
                else
                {
                    this.RalviVikType = null;
                }

                this.Description = reader.ReadElementString("Description");
                this.PreFillSource = DataHandler.DeSerialize(reader.ReadElementString("PreFillSource"));
                this.SelectListGuid = Serialization.XMLDeserialize<Guid>(reader.ReadElementString("SelectListGuid"));
                this.FilterGuid = Serialization.XMLDeserialize<Guid>(reader.ReadElementString("FilterGuid"));

                reader.ReadStartElement("IsSelectListOnly");
                this.IsSelectListOnly = reader.ReadContentAsBoolean();
                reader.ReadEndElement();

                var theFieldMask = DWFieldEntryMask.DeSerialize(reader.ReadElementString("FieldMask"));

                this.FieldMask = theFieldMask;

                reader.ReadStartElement("FieldNumber");
                this.FieldNumber = reader.ReadContentAsInt();
                reader.ReadEndElement();

                // ValueType is restored before Value so the Value setter converts against it. With
                // a null ValueType the restored Value is null.
                this.ValueType = Type.GetType(reader.ReadElementString("ValueType"));
                this.Value = Serialization.XMLDeserialize(reader.ReadElementString("Value"), this.ValueType);
                string typeOfAdditionalParameter = reader.ReadElementString("TypeOfAdditionalParameter");
                string additionalParameter = reader.ReadElementString("AdditionalParameter");
                // Handled like RalviVikType: an empty type name means null.
                if (!string.IsNullOrEmpty(typeOfAdditionalParameter))
                {
                    this.AdditionalParameter = Serialization.XMLDeserialize(additionalParameter, Type.GetType(typeOfAdditionalParameter));
                }
                else
                {
                    this.AdditionalParameter = null;
                }
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            // The elements written here, in this order, must match the reads in ReadXml.
            writer.WriteElementString("FieldName", this.FieldName);
            writer.WriteStartElement("IsMandatory");
            writer.WriteValue(this.IsMandatory);
            writer.WriteEndElement();
            writer.WriteStartElement("IsEnableMandatory");
            writer.WriteValue(this.IsEnableMandatory);
            writer.WriteEndElement();
            writer.WriteElementString("VariableName", this.VariableName);
            // An empty type name marks a null RalviVikType for ReadXml.
            writer.WriteElementString("TypeOfRalviVikType", RalviVikType != null ? RalviVikType.GetType().AssemblyQualifiedName : string.Empty);
            writer.WriteElementString("RalviVikType", Serialization.XMLSerialize(this.RalviVikType));
            writer.WriteElementString("Description", this.Description);
            writer.WriteElementString("PreFillSource", DataHandler.Serialize(PreFillSource));
            writer.WriteElementString("SelectListGuid", Serialization.XMLSerialize(SelectListGuid));
            writer.WriteElementString("FilterGuid", Serialization.XMLSerialize(FilterGuid));
            writer.WriteStartElement("IsSelectListOnly");
            writer.WriteValue(IsSelectListOnly);
            writer.WriteEndElement();
            writer.WriteElementString("FieldMask", DWFieldEntryMask.Serialize(FieldMask));
            writer.WriteStartElement("FieldNumber");
            writer.WriteValue(FieldNumber);
            writer.WriteEndElement();
            // The assembly-qualified name lets Type.GetType find the type again in ReadXml, even
            // when it is defined in another assembly.
            writer.WriteElementString("ValueType", ValueType != null ? ValueType.AssemblyQualifiedName : string.Empty);
            writer.WriteElementString("Value", Serialization.XMLSerialize(this.Value));
            writer.WriteElementString("TypeOfAdditionalParameter", this.AdditionalParameter != null ? this.AdditionalParameter.GetType().AssemblyQualifiedName : string.Empty);
            writer.WriteElementString("AdditionalParameter", Serialization.XMLSerialize(this.AdditionalParameter));
        }

        #endregion
    }
}
