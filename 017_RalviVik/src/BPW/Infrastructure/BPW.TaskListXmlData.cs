/*
 * Wraps a single CompositeTaskData as an XML data column. It uses the same pattern as the instance
 * and user-task columns. The string constructor deserializes into a temporary object through the
 * Deserialize override and copies CompositeTaskData across. Serialize and Deserialize hand this
 * class's type to the generic helpers in BaseXmlDataColumn.
 */
using System.Xml.Serialization;
using System;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class TaskListXmlData : BaseXmlDataColumn
    {
        private CompositeTaskData compositeTaskData;

        public TaskListXmlData()
            : base()
        {

        }

        /// <param name="xml"></param>
        public TaskListXmlData(string xml)
        {
            // Deserialize returns a new TaskListXmlData, so the cast always matches this override.
            // Only CompositeTaskData is taken from it.
            TaskListXmlData data = (TaskListXmlData) this.Deserialize(xml);
            this.CompositeTaskData = data.CompositeTaskData;
        }

        [DataMember]
        public CompositeTaskData CompositeTaskData
        {
            get
            {
                return this.compositeTaskData;
            }

            set 
            {
                this.compositeTaskData = value;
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
            return base.DeserializeGeneric<TaskListXmlData>(xmlData);
        }

        public void RefreshExternalEntities(ExternalEntity.RefreshDelegate f)
        {
        }


    }
}
