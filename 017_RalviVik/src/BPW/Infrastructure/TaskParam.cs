/*
 * Data contract carrying a user's login token together with the IDs of a task and an action.
 * KnownType lets a ViewerParam instance be sent wherever a TaskParam is declared.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [KnownType(typeof(ViewerParam))]
    [DataContract]
    public class TaskParam
    {
        [DataMember]
        public string UserLoginToken
        {
            get
            {
                return this._userLoginToken;
            }
            set
            {
                this._userLoginToken = value;
            }
        }

        [DataMember]
        public Guid TaskId
        {
            get
            {
                return this._taskId;
            }
            set
            {
                this._taskId = value;
            }
        }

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

        #region Fields

        /// <summary>
        /// Backing fields for the contract properties, which carry the DataMember attributes.
        /// </summary>
        private string _userLoginToken;

        private Guid _taskId;

        private Guid _actionId;

        #endregion

    }
}
