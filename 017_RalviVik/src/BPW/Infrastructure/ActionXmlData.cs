/*
 * Carries an action's data as a data contract that serializes to and from XML through
 * BaseXmlDataColumn: prefill field values, a credentials error text, the activity type and timeout
 * info. The string constructor deserializes a complete instance and copies its four members into
 * the new one. RefreshExternalEntities walks the prefill values and refreshes the external
 * entities that carry only a name.
 */
using System;
using System.Collections.Generic;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Enums;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// The KnownType attributes let the serializer accept these four types where a member is
    /// declared with a more general type.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DWRole))]
    [KnownType(typeof(DWSubstitutionRule))]
    [KnownType(typeof(DWSubstitutionList))]
    [KnownType(typeof(DWUser))]
    public class ActionXmlData : BaseXmlDataColumn
    {
        private List<Bpw.DataContracts.TaskList.FieldValue> prefillValues;

        private string userCredentialsError;

        [DataMember]
        public string UserCredentialsError { get { return this.userCredentialsError; } set { this.userCredentialsError = value; } }

        [DataMember]
        public List<Bpw.DataContracts.TaskList.FieldValue> PrefillValues
        {
            get
            {
                // The list is created lazily, so the getter never returns null; assigning null
                // only resets it until the next read.
                if (this.prefillValues == null)
                {
                    this.prefillValues = new List<Bpw.DataContracts.TaskList.FieldValue>(); 
                }
                 
                return this.prefillValues;
            }
            set
            {
                this.prefillValues = value;
            }
        }

        [DataMember]
        public ActivityType ActivityType { get; set; }

        [DataMember]
        public TimeoutInfo TimeoutInfo { get; set; }

        public ActionXmlData()
            : base()
        {
        }
        public ActionXmlData(string xml)
        {
            // A null string leaves every member at its default value.
            if (xml != null)
            {
                // Deserialize returns object, hence the cast; the result is a separate instance
                // whose values are copied across one by one.
                var data = (ActionXmlData)Deserialize(xml);
                this.ActivityType = data.ActivityType;
                this.PrefillValues = data.PrefillValues;
                this.UserCredentialsError = data.UserCredentialsError;
                this.TimeoutInfo = data.TimeoutInfo;
            }
        }

        public override string Serialize()
        {
            return base.Serialize(this);
        }

        public override object Deserialize(string xmlData)
        {
            return base.DeserializeGeneric<ActionXmlData>(xmlData);
        }

        public void RefreshExternalEntities(RalviVik.WAFServices.DataContracts.BpwDesignService.ExternalEntity.RefreshDelegate f)
        {
            foreach (var pv in PrefillValues)
            {
                // Only values holding a List of ExternalEntity are touched; values of any other
                // type are skipped.
                if (pv.Value is List<WAFServices.DataContracts.BpwDesignService.ExternalEntity>)
                {
                    var el = (List<WAFServices.DataContracts.BpwDesignService.ExternalEntity>)pv.Value;
                    foreach (var e in el)
                    {
                        // Entities with an empty Guid but a non-empty name are refreshed through
                        // the delegate; entities that already have a Guid, or have no name, are
                        // left as they are.
                        if (e.Guid == Guid.Empty && !String.IsNullOrEmpty(e.Name))
                        {
                            e.Refresh(f, false);
                        }
                    }
                }
            }
        }
    }
}
