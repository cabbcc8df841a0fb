/*
 * Holds the action owner id and controller name for stopping a workflow.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWStopWorkflow
    {
        public Guid ActionOwnerID { get; set; }
        public string ControllerName { get; set; }
    }
}
