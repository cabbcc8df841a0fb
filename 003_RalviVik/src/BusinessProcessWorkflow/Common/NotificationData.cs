/*
 * Carries a notification payload as a data contract, with four DataMember properties each backed
 * by a private field. It does no validation, so callers supply every value.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.BusinessProcessWorkflow.Common
{
    [DataContract]
    public class NotificationData
    {
        #region Data Members

        private Guid fileCabinetID;
        
        [DataMember()]
        public Guid FileCabinetID
        {
            get { return fileCabinetID; }
            set { fileCabinetID = value; }
        }

        private Guid taskIdentifier;
        
        [DataMember()]
        public Guid TaskIdentifier
        {
            get { return taskIdentifier; }
            set { taskIdentifier = value; }
        }

        private string metadata;
        
        [DataMember()]
        public string MetaData
        {
            get { return metadata; }
            set { metadata = value; }
        }

        /// <summary>
        /// Unlike the Guid fields, which default to Guid.Empty, this nullable field can be left as
        /// null when there is no local storage ID.
        /// </summary>
        private Guid? localStorageID;
        [DataMember()]
        public Guid? LocalStorageID
        {
            get { return localStorageID; }
            set { localStorageID = value; }
        }
        #endregion
    }

}
