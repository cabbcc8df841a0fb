/*
 * Holds data-contract payloads that are kept as XML columns for workflow instances and user tasks.
 * InstanceXmlData and UserTaskXmlData both derive from BaseXmlDataColumn and follow one pattern.
 * Serialize passes this to the base serializer. Deserialize returns a new instance of the class's
 * own type. The string constructor deserializes into a temporary object and copies its members
 * onto this one. ReassignInfo and StopWorkflowInfo are nested payloads. The list-valued properties
 * create an empty list on first read, so callers can add items without a null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using RalviVik.Bpw.DataContracts.TaskList;
using System.Runtime.Serialization;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class ReassignInfo
    {
        /// <summary>
        /// This list is created lazily by the AssignToEntities getter.
        /// </summary>
        List<ExternalEntity> newUsers;
        bool sendMail;
        string body;
        string subject;

        [DataMember]
        public List<ExternalEntity> AssignToEntities
        {
            get 
            {
                // Even after AssignToEntities has been set to null, the next read replaces it with
                // an empty list, so the getter never returns null.
                if (newUsers == null)
                {
                    newUsers = new List<ExternalEntity>();
                }
                return newUsers; 
            }
            set { newUsers = value; }
        }

        [DataMember]
        public bool SendEMail
        {
            get { return sendMail; }
            set { sendMail = value; }
        }

        [DataMember]
        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        [DataMember]
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
    }

    [DataContract]
    public class StopWorkflowInfo
    {
        ExternalEntity user;
        /// <summary>
        /// If StopTime is never assigned, it stays DateTime.MinValue.
        /// </summary>
        DateTime stopTime;

        [DataMember]
        public ExternalEntity User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        [DataMember]
        public DateTime StopTime
        {
            get { return this.stopTime; }
            set { this.stopTime = value; }
        }
    }

    [DataContract]
    public class InstanceXmlData : BaseXmlDataColumn
    {
        private List<FieldValue> contextProperties;

        private DWTaskView dwTaskView;

        private StopWorkflowInfo stopWorkflowInfo;

        /// <summary>
        /// Every member starts out null. ContextProperties fills itself with an empty list on first
        /// read.
        /// </summary>
        public InstanceXmlData()
        {

        }

        /// <param name="xml"></param>
        public InstanceXmlData(string xml)
        {
            // TaskView, StopWorkflowInfo and ContextProperties are copied across from the XML.
            InstanceXmlData data = DeserializeGeneric<InstanceXmlData>(xml);
            this.TaskView = data.TaskView;
            this.StopWorkflowInfo = data.StopWorkflowInfo;
            // Reading data.ContextProperties creates an empty list when the XML had none, so this
            // property is never null after construction.
            this.ContextProperties = data.ContextProperties;
        }

        [DataMember(Name = "TaskView")]
        public DWTaskView TaskView
        {
            get { return dwTaskView; }
            set { dwTaskView = value; }
        }

        [DataMember]
        public StopWorkflowInfo StopWorkflowInfo
        {
            get { return stopWorkflowInfo; }
            set { stopWorkflowInfo = value; }
        }

        [DataMember(Name = "ContextProperties")]
        public List<FieldValue> ContextProperties
        {
            get 
            {
                // This uses the same lazy creation as AssignToEntities, so a null assigned through
                // the setter becomes an empty list on the next read.
                if (this.contextProperties == null)
                {
                    this.contextProperties = new List<FieldValue>();
                }
                return this.contextProperties; 
            }
            set 
            { 
                this.contextProperties = value; 
            }
        }

        /// <returns></returns>
        public override string Serialize()
        {
            // The base serializer receives this instance, so the XML reflects the current property
            // values.
            return base.Serialize(this);
        }

        /// <param name="xmlData"></param>
        /// <returns></returns>
        public override Object Deserialize(string xmlData)
        {
            // Returns a fresh InstanceXmlData and leaves this instance unchanged. Callers must use
            // the return value.
            return base.DeserializeGeneric<InstanceXmlData>(xmlData);
        }
    }



    [DataContract]
    public class ExtendedData
    {
        
    }


    [DataContract]
    public class UserTaskXmlData : BaseXmlDataColumn
    {
        private List<FieldValue> fieldValues;
        ReassignInfo reassign;
        ExternalEntity user;
        ExternalEntity controller; //The owner of the task
        /// <summary>
        /// DecisionId stays Guid.Empty until it is set.
        /// </summary>
        Guid decisionId;

        public UserTaskXmlData()
            : base()
        {

        }

        /// <param name="xml"></param>
        public UserTaskXmlData(string xml)
        {
            // This calls the Deserialize override below, which builds a separate UserTaskXmlData.
            // Its five members are copied onto this instance, and the temporary object is then
            // dropped.
            UserTaskXmlData data = (UserTaskXmlData) this.Deserialize(xml);
            this.User = data.User;
            this.Controller = data.Controller;
            // The FieldValues getter on data never returns null, so this list is never null after
            // construction either.
            this.FieldValues = data.FieldValues;
            this.DecisionId = data.DecisionId;
            this.ReassignInfo = data.ReassignInfo;
        }

        /// <summary>
        /// Reassign
        /// </summary>
        [DataMember]
        public ReassignInfo ReassignInfo
        {
            get { return reassign; }
            set { reassign = value; }
        }
        
        [DataMember]
        public ExternalEntity User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        [DataMember]
        public ExternalEntity Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }

        [DataMember]
        public Guid DecisionId
        {
            get { return this.decisionId; }
            set { this.decisionId = value; }
        }

        [DataMember]
        public List<FieldValue> FieldValues
        {
            get 
            {
                if (this.fieldValues == null)
                {
                    this.fieldValues = new List<FieldValue>();
                }
                return this.fieldValues; 
            }
            set
            {
                this.fieldValues = value;
            }
        }

        /// <returns></returns>
        public override string Serialize()
        {
            return base.Serialize(this);
        }

        /// <param name="xmlData"></param>
        /// <returns></returns>
        public override Object Deserialize(string xmlData)
        {
            return base.DeserializeGeneric<UserTaskXmlData>(xmlData);
        }

        /// <summary>
        /// Gets information about an external entity using a synchronous calback function
        /// </summary>
        /// <param name="f">Simple method to collect External Entity information</param>
        public void RefreshExternalEntities(ExternalEntity.RefreshDelegate f)
        {
            // User and Controller must both be non-null before this call, because Refresh is
            // invoked on each of them directly. The User refresh runs before the Controller
            // refresh.
            this.User.Refresh(f,false);
            this.Controller.Refresh(f,false);
        }


    }
}
