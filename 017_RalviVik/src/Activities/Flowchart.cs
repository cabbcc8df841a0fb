using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.Activities
{
    [Serializable]
    public struct FlowchartLink
    {
        /// <summary>
        /// Source and destination are activities; ExitPath picks which exit of the source is
        /// followed.
        /// </summary>
        public Activity Source;
        public Activity Destination;
        public OutputPath ExitPath;
    }


    /// <summary>
    /// A node in the flowchart, able to report its exits.
    /// </summary>
    public interface IFlowNode
    {
        /// <summary>
        /// Returns all possible exits from a specific node.
        /// e.g.: a activity node can return its possible paths
        ///       a flowchart node can compute and return
        ///       all it's exit paths
        /// </summary>
        /// <returns></returns>
        List<OutputPath> GetPaths();

        /// <summary>
        /// Returns a specific Guid per node type.
        /// Ensures identification for some Actvities
        /// like flowstep or flowdecicion.
        /// Can be omited in many cases.
        /// </summary>
        Guid UId { get; set; }
        Activity ActionNode { get; }
        List<OutputPath> Exits { get; set; }
    }


    public interface IFlowchart
    {
        IFlowNode GetFlowNode(Activity child);
        /// <summary>
        /// Returns all possible exits of the passed activity.
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        List<OutputPath> GetExitPaths(Activity child);
        void AddLink(Activity source, Activity destination, OutputPath exitPath);
        void RemoveLink(Activity source, OutputPath exitPath);
        /// <summary>
        /// Selects the next activity from the exit's name as a string.
        /// </summary>
        Activity GetNextNode(Activity source, string exitPath, NativeActivityContext context);
        List<FlowchartLink> GetAllLinks();
    }
}
