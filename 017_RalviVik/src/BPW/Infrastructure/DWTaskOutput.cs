/*
 * Defines one outcome of a task: its display name, colour and flags, the form fields and
 * assignments it carries, and who it is assigned to. Assignment goes either to a list of entries
 * of AssignToEntriesType or to a system variable name, chosen by one flag that two properties read
 * in opposite senses. The Type itself travels through XML as a shortened type-name string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWTaskOutput
    {
        public string OutputName { get; set; }
        public string Description { get; set; }
        private string _color;

        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// When DefineUI is false: means use DocumentView control and HandleStampIndexing codeactivity (BPSTASK-4180)
        /// </summary>
        public bool DefineUI { get; set; }

        /// <summary>
        /// When IsShowTitleInFlowchart is false: means do not show title in fliow chart (BPSTASK-4181)
        /// </summary>
        public bool IsShowTitleInFlowchart { get; set; }


        public Guid TaskOutputId { get; set; }

        public List<DWFormField> OutputFields { get; set; }

        public List<Assignment> Assignments { get; set; }


        public bool IsAssignToEntry { get; set; }

        /// <summary>
        /// The string form is "FullName, AssemblyName". The setter accepts that form or a full
        /// assembly-qualified name and keeps the first two comma-separated parts, so "Ns.T, Asm,
        /// Version=…, Culture=…" becomes "Ns.T, Asm". Type.GetType returns null when the type
        /// cannot be loaded.
        /// </summary>
        public string AssignToEntriesTypeAsString
        {
            get
            {
                if (AssignToEntriesType != null)
                {
                    return string.Format("{0}, {1}", AssignToEntriesType.FullName, AssignToEntriesType.Assembly.GetName().Name);
                }

                return "";
            }
            set
            {
                string[] parts = value.Split(new char[] { ',' });
                if (parts.Length > 2)
                {
                    value = string.Format("{0}, {1}", parts[0], parts[1]);
                }
                AssignToEntriesType = Type.GetType(value);
            }
        }

        [XmlIgnore]
        public Type AssignToEntriesType { get; set; }

        public System.Collections.ArrayList AssignToEntries { get; set; }

        private string _selectionTypeId;

        public string SelectionTypeID
        {
            get { return _selectionTypeId; }
            set { _selectionTypeId = value; }
        }

        #region IAssignedDecisionOutcome Members

        /// <summary>
        /// Shares IsAssignToEntry's storage, so setting either property changes the other.
        /// </summary>
        public bool IsAssignBySystemVariable
        {
            get { return !IsAssignToEntry; }
            set { IsAssignToEntry = !value; }
        }

        public string AssignBySystemVariableName { get; set; }

        #endregion

        /// <summary>
        /// Each new output gets a fresh TaskOutputId and starts assigned to entries of
        /// DWSubstitutionRule, with empty lists rather than nulls.
        /// </summary>
        public DWTaskOutput()
        {
            this.OutputFields = new List<DWFormField>();
            this.Assignments = new List<Assignment>();
            this.TaskOutputId = Guid.NewGuid();
            this.DefineUI = true;
            AssignToEntries = new System.Collections.ArrayList();
            AssignToEntriesType = typeof(DWSubstitutionRule);
            IsAssignToEntry = true;
            IsShowTitleInFlowchart = true;
        }
    }
}
