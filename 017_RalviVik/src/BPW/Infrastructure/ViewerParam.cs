/*
 * Extends TaskParam with a file cabinet GUID and a document ID for one document; the KnownType on
 * TaskParam lets it travel in place of its base type.
 */
using System;
using System.Runtime.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [DataContract]
    public class ViewerParam : TaskParam
    {
        [DataMember]
        public Guid FcGuid
        {
            get
            {
                return this._fcGuid;
            }
            set
            {
                this._fcGuid = value;
            }
        }

        [DataMember]
        public int DocId
        {
            get
            {
                return this._docId;
            }
            set
            {
                this._docId = value;
            }
        }

        #region Fields

        private Guid _fcGuid;

        private int _docId;

        #endregion
    }
}
