/*
 * An exit of a flow node, compared by value over name, color, id and label visibility. TimeoutPath
 * adds no members, so a timeout exit is told apart only by its type.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class OutputPath : IEquatable<OutputPath>
    {

        public string OutputName { get; set; }
        public string Color { get; set; }
        public bool LabelVisibility { get; set; }
        public Guid OutputId {get; set;}
        public OutputPath()
        {
            OutputName = String.Empty;
            Color = GlobalColors.WorkflowDesignerColors.NormalLink.ToString();
        }

        /// <summary>
        /// object.Equals and GetHashCode are not overridden, so only callers that use
        /// IEquatable&lt;OutputPath&gt;, such as List.Contains, compare this way.
        /// </summary>
        public bool Equals(OutputPath other) 
        {
            if ((this.OutputName == other.OutputName) 
                && (this.Color == other.Color)
                && (this.OutputId == other.OutputId)
                && (this.LabelVisibility == other.LabelVisibility))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    [Serializable]
    public class TimeoutPath : OutputPath
    {

    }
}
