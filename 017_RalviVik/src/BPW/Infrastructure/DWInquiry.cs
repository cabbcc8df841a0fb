/*
 * Holds an inquiry from one user to a list of users, with a subject, a body, an expiry time and a
 * notification flag.
 */
using System;
using System.Collections.Generic;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWInquiry
    {
        public DWUser SendBy { get; set; }
        public List<DWUser> Users { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime Expiry { get; set; }
        public bool SendNotification { get; set; }
    }
}
