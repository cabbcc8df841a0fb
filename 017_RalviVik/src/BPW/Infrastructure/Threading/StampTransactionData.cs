using System;
using System.Collections.Generic;

using RalviVik.Bpw.DataContracts.TaskList;

namespace RalviVik.BPW.Infrastructure.Threading
{
    /// <summary>
    /// Helper class for stamp transaction.
    /// </summary>
    public class StampTransactionData
    {
        /// <summary>
        /// Protostamp of the Document
        /// </summary>
        private ProtoStamp protoStamp;

        /// <summary>
        /// Document fields values
        /// </summary>
        private Dictionary<string, object> fieldValues;

        /// <summary>
        /// Custom variabals
        /// </summary>
        private Dictionary<string, object> globalVariables;

        /// <summary>
        /// Decision of the user
        /// </summary>
        private ConfirmDecision decision;

        /// <summary>
        /// point in time of creation
        /// </summary>
        private readonly DateTime timeStamp = DateTime.Now;

        /// <summary>
        /// transaction phase
        /// </summary>
        private StampTransactionPhase phase = StampTransactionPhase.Commit;

        /// <summary>
        /// Gets or sets assignment destination values.
        /// </summary>
        public Dictionary<string, object> AssignmentDestinationValues { get; set; }

        /// <summary>
        /// Gets or sets decision on task.
        /// </summary>
        public ConfirmDecision Decision
        {
            // No default; the value stays unset until a decision is stored.
            get { return this.decision; }
            set { this.decision = value; }
        }

        /// <summary>
        /// Gets point in Time of creation.
        /// </summary>
        public DateTime TimeStamp
        {
            // Set once at construction; the cleaning timer uses it to decide a transaction's age.
            get { return this.timeStamp; }
        }

        /// <summary>
        /// Gets or sets FieldValues.
        /// </summary>
        public Dictionary<string, object> FieldValues
        {
            get { return this.fieldValues; }
            set { this.fieldValues = value; }
        }

        /// <summary>
        /// Gets or sets GlobalVariables.
        /// </summary>
        public Dictionary<string, object> GlobalVariables
        {
            // Created on first read, so this never returns null unless null is set and then read
            // within the same assignment.
            get
            {
                if (this.globalVariables == null)
                {
                    this.globalVariables = new Dictionary<string, object>();
                }

                return this.globalVariables;
            }

            set
            {
                this.globalVariables = value;
            }
        }

        /// <summary>
        /// Gets or sets proto stamp of the document.
        /// </summary>
        public ProtoStamp ProtoStamp
        {
            get { return this.protoStamp; }
            set { this.protoStamp = value; }
        }

        /// <summary>
        /// Gets or sets phase of the transaction.
        /// </summary>
        public StampTransactionPhase Phase
        {
            // A new transaction starts in the Commit phase.
            get { return this.phase; }
            set { this.phase = value; }
        }
    }
}
