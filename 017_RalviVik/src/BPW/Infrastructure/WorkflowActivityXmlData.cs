/*
 * XML column for an activity's settings: its prefill list and its overdue and timeout time
 * settings. The string constructor passes the XML to the base, deserializes a separate instance
 * and copies the three values across. All three getters create empty values on first read, so
 * callers and the serializer never see null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class WorkflowActivityXmlData : BaseXmlDataColumn
    {
        private List<PrefillData> prefills;
        private TimeSettings overdue;
        private TimeSettings timeout;

        public WorkflowActivityXmlData() : base()
        {
        }

        public WorkflowActivityXmlData(string xml)
            : base(xml)
        {
            // Deserialize goes through DeserializeGeneric, so the values come from a second
            // instance rather than filling this one directly.
            WorkflowActivityXmlData data = (WorkflowActivityXmlData) this.Deserialize(xml);
            this.Prefills = data.Prefills;
            this.Overdue = data.Overdue;
            this.TimeOut = data.TimeOut;
        }
        #region BaseXmlDataColumn
        [DataMember]
        public TimeSettings Overdue
        {
            get
            {
                // A missing overdue setting reads as a TimeSettings with Time 0, whose HasValue is
                // false.
                if (overdue == null)
                {
                    overdue = new TimeSettings();
                }
                return overdue;
            }
            set
            {
                overdue = value;
            }
        }

        [DataMember]
        public TimeSettings TimeOut
        {
            get
            {
                if (timeout == null)
                {
                    // Same as Overdue: an absent timeout reads as a zero-valued setting.
                    timeout = new TimeSettings();
                }
                return timeout;
            }
            set
            {
                timeout = value;
            }
        }
        [DataMember]
        public List<PrefillData> Prefills
        {
            get
            {
                // An absent prefill list becomes an empty list that callers can add to directly.
                if (prefills == null)
                {
                    prefills = new List<PrefillData>();
                }
                return prefills;
            }
            set
            {
                prefills = value;
            }
        }


        public override string Serialize()
        {
            return Serialize(this);
        }

        /// <summary>
        /// This method should be overriden in the child class to return the relevant instance;
        /// </summary>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        public override object Deserialize(string xmlData)
        {
            return DeserializeGeneric<WorkflowActivityXmlData>(xmlData);
        }

        #endregion
        public void RefreshExternalEntities(ExternalEntity.RefreshDelegate f)
        {

        }
    }
}
