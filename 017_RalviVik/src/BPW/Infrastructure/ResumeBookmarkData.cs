/*
 * Serializable bundle of a user, a controller user, a login token and an untyped data object.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class ResumeBookmarkData
    {
        public DWUser User { get; set; }
        public DWUser Controller { get; set; }
        public string LoginToken { get; set; }
        public object Data { get; set; }
    }
}
