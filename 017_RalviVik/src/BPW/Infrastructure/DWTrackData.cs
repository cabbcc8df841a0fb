/*
 * A serializable pair of a user name and a user id, each kept in a private backing field behind a
 * plain property.
 */
using System;

using RalviVik.WAFServices.Interface;
using RalviVik.WAFServices.DataContracts;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWTrackData
    {
        private string _userName;
        private Guid _userId;

        public string UserName { get { return _userName; } set { _userName = value; } }
        public Guid UserId { get { return _userId; } set { _userId = value; } }

    }
}
