/*
 * Data-contract XML column holding the user who has a task locked, stored as an ExternalEntity.
 * The string constructor passes the XML to the base and, when it is not null, deserializes a
 * second instance to copy LockedByUser from it.
 */
using System.Runtime.Serialization;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class LockedTaskXmlData : BaseXmlDataColumn
    {
        [DataMember]
        public ExternalEntity LockedByUser { get; set; }
        
        public LockedTaskXmlData()
            : base()
        {
        }

        public LockedTaskXmlData(string xml)
            : base(xml)
        {
            if (xml != null)
            {
                LockedTaskXmlData value = (LockedTaskXmlData)Deserialize(xml);
                LockedByUser = value.LockedByUser;
            }
        }

        #region BaseXmlDataColumn
        public override string Serialize()
        {
            return Serialize(this);
        }

        public override object Deserialize(string xmlData)
        {
            return DeserializeGeneric<LockedTaskXmlData>(xmlData);
        }
        #endregion
        /// <summary>
        /// Replaces old and creates new external entities
        /// </summary>
        /// <param name="f"></param>
        public void RefreshExternalEntities(ExternalEntity.RefreshDelegate f)
        {
            // Delegates to the entity's own Refresh with the supplied delegate and false as the
            // second argument.
            LockedByUser.Refresh(f, false);
        }
    }
}
