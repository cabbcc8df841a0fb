using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    #region BPWorkflowResult

    /// <summary>
    /// Holds a workflow version's ids, number and dates, together with the old and new version
    /// objects.
    /// </summary>
    [DataContract]
    public class BPWorkflowResult
    {
        #region members
        private Guid _versionId;
        private Guid _definitionId;
        private Int32 _version;
        private DateTime _createDate;
        private DateTime _modifyDate;
        private WAFServices.DataContracts.BpwDesignService.WorkflowVersion _oldVersion;
        private WAFServices.DataContracts.BpwDesignService.WorkflowVersion _newVersion;
        #endregion

        #region Public Properties
        [DataMember]
        public WAFServices.DataContracts.BpwDesignService.WorkflowVersion OldVersion
        {
            get { return _oldVersion; }
            set { _oldVersion = value; }
        }
        [DataMember]
        public WAFServices.DataContracts.BpwDesignService.WorkflowVersion NewVersion
        {
            get { return _newVersion; }
            set { _newVersion = value; }
        }
        /// <summary>
        /// Unique Id for Workflow version - stored for each workflow instance
        /// </summary>
        [DataMember]
        public Guid VersionId
        {
            get { return _versionId; }
            set { _versionId = value;}
        }
        /// <summary>
        /// Definition Id of the Workflow - same for complete workflow version history
        /// </summary>
        [DataMember]
        public Guid DefinitionId
        {
            get { return _definitionId; }
            set { _definitionId = value; }
        }
        /// <summary>
        /// Workflow Version descriptior
        /// </summary>
        [DataMember]
        public Int32 Version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Date time Creation for this version
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }
        /// <summary>
        /// Date Time Modifation for this version
        /// </summary>
        [DataMember]
        public DateTime ModifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; }
        }
        #endregion
    }

    #endregion
}
