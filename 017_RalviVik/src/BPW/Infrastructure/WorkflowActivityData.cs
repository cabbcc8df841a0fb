/*
 * Data contract describing one activity of a workflow version: its IDs, name and ActivityType,
 * plus two XML payloads, task-list data and activity settings. Both payload getters create an
 * empty instance when their field is null.
 */
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.TaskList;
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class WorkflowActivityData
    {
        [DataMember]
        public Guid WorkflowVersionId
        {
            get
            {
                return this.workflowVersionId;
            }
            set
            {
                this.workflowVersionId = value;
            }
        }

        [DataMember]
        public Guid ActivityId
        {
            get
            {
                return this.activityId;
            }
            set
            {
                this.activityId = value;
            }
        }

        [DataMember]
        public string ActivityName
        {
            get
            {
                return this.activityName;
            }
            set
            {
                this.activityName = value;
            }
        }

        [DataMember]
        public ActivityType ActivityType
        {
            get
            {
                return this.activityType;
            }
            set
            {
                this.activityType = value;
            }
        }

        [DataMember]
        public TaskListXmlData TaskListXmlData
        {
            get
            {
                // DataContractSerializer does not run constructors when reading, so a payload
                // missing from the message leaves the field null; the lazy getter still returns an
                // object, and serializing always writes one.
                if (this.taskListXmlData == null)
                {
                    this.taskListXmlData = new TaskListXmlData();
                }

                return this.taskListXmlData;
            }
            set
            {
                this.taskListXmlData = value;
            }
        }

        [DataMember]
        public WorkflowActivityXmlData WorkflowActivityXmlData
        {
            get
            {
                // Same lazy creation; a new WorkflowActivityXmlData has no prefills and
                // zero-valued overdue and timeout settings.
                if (this.workflowActivityXmlData == null)
                {
                    this.workflowActivityXmlData = new WorkflowActivityXmlData();
                }

                return this.workflowActivityXmlData;
            }
            set
            {
                this.workflowActivityXmlData = value;
            }
        }

        #region Fields

        /// <summary>
        /// Backing fields; only the two XML payload fields may be null, and only until their first
        /// read.
        /// </summary>
        private Guid workflowVersionId;
        private Guid activityId;
        private string activityName;
        private ActivityType activityType;
        private TaskListXmlData taskListXmlData;
        private WorkflowActivityXmlData workflowActivityXmlData;
        #endregion
    }
}
