/*
 * A flow node with a single exit. GetPaths builds one OutputPath whose OutputId is the step's own
 * UniqeuID and whose name is the empty ExitName, and Exits caches that list the first time it is
 * read. UId and ActionNode are implemented explicitly, so they can only be reached through
 * IFlowNode. ActionNode is read-only there, but it returns ActionActivity, which can be set.
 */
using System;
using System.Activities;
using System.Collections.Generic;

using RalviVik.BPW.Infrastructure;

namespace RalviVik.Activities
{
    public class FlowchartStep : IFlowNode
    {
        public const string ExitName = "";

        #region IFlowNode Member

        /// <summary>
        /// Null until Exits is first read, and cached after that, so a later change to UniqeuID
        /// does not change the OutputId of the exit already stored.
        /// </summary>
        List<OutputPath> _Exits = null;
        public Guid UniqeuID { get; set; }

        #endregion

        #region IFlowNode Member

        public Activity ActionActivity { get; set; }

        #endregion

        public FlowchartStep()
        {
            this.UniqeuID = Guid.NewGuid();
        }

        #region IFlowNode Members

        //returns default path
        List<OutputPath> IFlowNode.GetPaths()
        {
            return new List<OutputPath>() { new OutputPath()
            {
                OutputId = this.UniqeuID,
                OutputName = FlowchartStep.ExitName
            }
            };
        }

        Guid IFlowNode.UId
        {
            get
            {
                return UniqeuID;
            }
            set
            {
                UniqeuID = value;
            }
        }

        Activity IFlowNode.ActionNode
        {
            get
            {
                return ActionActivity;
            }
        }

        #endregion

        #region IFlowNode Members


        public List<OutputPath> Exits
        {
            get
            {
                if (_Exits == null)
                    _Exits = ((IFlowNode)this).GetPaths();
                return _Exits;
            }
            set
            {
                _Exits = value;
            }
        }

        #endregion
    }
}
