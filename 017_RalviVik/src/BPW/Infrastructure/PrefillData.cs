/*
 * Describes one prefilled form field for data-contract serialization: the field's id, the name of
 * its value type, and the DataHandler that supplies its value. The KnownType list lets the
 * serializer read and write Prefill as any of the eight listed handler subclasses, not only the
 * declared base type.
 */
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts;
using RalviVik.Platform.ServerClient;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.Bpw.DataContracts.Exceptions;

namespace RalviVik.BPW.Infrastructure
{
    [KnownType(typeof(DocumentDataHandler))]
    [KnownType(typeof(ExternalDataHandler))]
    [KnownType(typeof(ExpressionDataHandler))]
    [KnownType(typeof(FileCabinetDataHandler))]
    [KnownType(typeof(FixedValueDataHandler))]
    [KnownType(typeof(GlobalVariableDataHandler))]
    [KnownType(typeof(NoneDataHandler))]
    [KnownType(typeof(SystemVariableDataHandler))]
    [DataContract]
    public class PrefillData
    {
        /// <summary>
        /// Backing field for FieldId, which the serializer sets through the public property.
        /// </summary>
        private string fieldId;

        /// <summary>
        /// Backing field for Prefill, which holds a concrete handler at run time.
        /// </summary>
        private DataHandler prefill;

        [DataMember]
        public string FieldId { get => fieldId; set => fieldId = value; }

        [DataMember]
        public string ValueTypeName { get; set; }

        [DataMember]
        public DataHandler Prefill { get => prefill; set => prefill = value; }
    }
}
