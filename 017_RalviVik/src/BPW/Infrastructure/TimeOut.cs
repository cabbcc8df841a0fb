using System;
using System.Collections;
using System.Xml.Serialization;

using RalviVik.BPW.DesignerResources;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class TimeOut : EscalationTimeSettings
    {
        string selectionTypeID;

        /// <summary>
        /// Each timeout gets a fresh OutputId, so two instances never share an exit id unless it is
        /// set again afterwards.
        /// </summary>
        public TimeOut()
        {
            this.OutputId = Guid.NewGuid();
            // The exit name comes from the designer's localized resources.
            OutputName = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_SYS_Timeout;
            Color = "Red";
            IsShowOutput = false;
            Time = 5;
            IsShowTitleInFlowchart = true;
            AssignToEntries = new ArrayList();
            // Not serialized as XML, so after XML loading this stays as the constructor set it.
            AssignToEntriesType = typeof(DWUser);
            IsAssignToEntry = true;
        }

        // Summary:
        //     Gets or sets OutputID
        public Guid OutputId { get; set; }

        // Summary:
        //     Gets or sets the name of the Timeout Exit
        public string OutputName { get; set; }

        // Summary:
        //     Gets or sets the color of the generated link
        public string Color { get; set; }

        // Summary:
        //     Determines whether Timeouts exit to be shown in the flowchart
        public bool IsShowTitleInFlowchart { get; set; }

        // Summary:
        //     Determines whether Timeout should be displayed as output for resulting task
        //     in newly created documents in the Tasklist
        public bool IsShowOutput { get; set; }

        // Summary:
        //     A value indicating whether Timeout should assign to entries.
        public bool IsAssignToEntry { get; set; }

        // Summary:
        //     The type of AssignToEntries property. It depends on selected assign types.
        [XmlIgnore]
        public Type AssignToEntriesType { get; set; }

        // Summary:
        //     Array of definition objects of assign entries.
        public ArrayList AssignToEntries { get; set; }

        // Summary:
        //     Gets or sets the selection type id.
        public string SelectionTypeID
        {
            get
            {
                return this.selectionTypeID;
            }
            set
            {
                this.selectionTypeID = value;
            }
        }
    }
}
