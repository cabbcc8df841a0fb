using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Bpw.DataContracts.TaskList;
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Task list entry for one workflow instance.
    /// </summary>
    [DataContract]
    public class Task
    {
        private long _documentId;
        private string _fileCabinetName;
        private Guid _fileCabinetID;
        private Guid _workflowInstanceId;
        private Guid _actionId;
        private string _instanceExecutionStatus;
        private TaskStateEnum _taskState;
        private bool _isRead;
        private DWTaskView taskView;
        private bool _isLocked;
        private Guid _userId;
      
        /// <summary>
        /// Gets the task unique identifier TaskId.Equals(WorkflowInstanceId).
        /// </summary>
        [DataMember]
        public Guid ID // represent unique identifier of Task
        {
            get
            {
                return this._workflowInstanceId;
            }
            set
            {
                this._workflowInstanceId = value;
            }


        }

        /// <summary>
        /// Gets the document identifier.
        /// </summary>
        [DataMember]
        public long DocumentId
        {
            get
            {
                return this._documentId;
            }
            set
            {
                this._documentId = value;
            }
        }

        /// <summary>
        /// Gets the name of the file cabinet.
        /// </summary>
        [DataMember]
        public string FileCabinetName
        {
            get
            {
                return this._fileCabinetName;
            }
            set
            {
                this._fileCabinetName = value;
            }
        }

        /// <summary>
        /// Gets the file cabinet guid.
        /// </summary>
        [DataMember]
        public Guid FileCabinetID
        {
            get
            {
                return this._fileCabinetID;
            }
            set 
            {
                this._fileCabinetID = value;
            }
        }

        /// <summary>
        /// Gets the wf instance id.
        /// </summary>
        [DataMember]
        public Guid WorkflowInstanceId
        {
            get
            {
                return this._workflowInstanceId;
            }
            set
            {
                this._workflowInstanceId = value;
            }
        }

        /// <summary>
        /// Gets the action id.
        /// </summary>
        [DataMember]
        public Guid ActionId
        {
            get
            {
                return this._actionId;
            }
            set
            {
                this._actionId = value;
            }
        }

        /// <summary>
        /// Gets the wf instance execution status.
        /// </summary>
        [DataMember]
        public string InstanceExecutionStatus
        {
            get
            {
                return this._instanceExecutionStatus;
            }
            set
            {
                this._instanceExecutionStatus = value;
            }
        }

        /// <summary>
        /// Gets the status of the task (isOpen, isClosed)
        /// </summary>
        [DataMember]
        public TaskStateEnum TaskState
        {
            get
            {
                return this._taskState;
            }
            set
            {
                this._taskState = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is read].
        /// </summary>
        [DataMember]
        public bool IsRead
        {
            get
            {
                return this._isRead;
            }
            set
            {
                this._isRead = value;
            }
        }


        /// <summary>
        /// Gets or sets the task view.
        /// </summary>
        /// <value>The task view.</value>
        [DataMember]
        public DWTaskView TaskView
        {
            // The getter never returns null; it creates an empty view on first read.
            get
            {
                if (this.taskView == null)
                {
                    this.taskView = new DWTaskView();
                }

                return this.taskView;
            }
            set
            {
                this.taskView = value;
            }
        }

        /// <summary>
        /// User ID of the user assigned
        /// </summary>
        [DataMember]
        public Guid UserID
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is locked.
        /// </summary>
        /// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IsLocked
        {
            get
            {
                return this._isLocked;
            }
            set
            {
                this._isLocked = value;
            }
        }
    }
}
