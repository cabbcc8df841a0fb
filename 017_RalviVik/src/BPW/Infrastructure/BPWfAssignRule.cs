/*
 * Serializable rule record holding an ID and a description for exchange as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    #region BPWfAssignRule

    [DataContract]
    public class BpWfAssignRule
    {
        #region members
        private Guid _id;
        /// <summary>
        /// Backs Descritpion; the data member takes the property's name, so the serialized element
        /// is spelled Descritpion as well.
        /// </summary>
        private string _description;
        #endregion

        #region Public Properties
        /// <summary>
        /// Rule object ID
        /// </summary>
        [DataMember]
        public Guid ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Rule object Descritpion
        /// </summary>
        [DataMember]
        public string Descritpion
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        #endregion
    }

    #endregion
}
