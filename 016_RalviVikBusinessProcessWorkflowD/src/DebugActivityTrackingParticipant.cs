using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Linq;
using RalviVik.WorkflowManager.Infrastructure.Models;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// A tracking participant to track Activity states
    /// </summary>
    public class DebugActivityTrackingParticipant : TrackingParticipant
    {
        /// <summary>
        /// Raised when a tracking record was received from the host
        /// </summary>
        public event EventHandler<TrackingEventArgs> TrackingRecordReceived;

        /// <summary>
        /// A Dictionary containing the Activity Ids and their Activities.
        /// </summary>
        public Dictionary<string, Activity> ActivityIdToWorkflowElementMap { get; set; }

        /// <summary>
        /// Receives the Track messages from the host
        /// </summary>
        /// <param name="record">Messages from the host</param>
        /// <param name="timeout">The timeout</param>
        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            // The timeout from the runtime is passed on unchanged so listeners see the same
            // delivery limit.
            OnTrackingRecordReceived(record, timeout);
        }

       

        /// <summary>
        /// Handle tracking records from the tracking subsystem.
        /// </summary>
        /// <param name="record">The tracking record to be processed.</param>
        /// <param name="timeout">The time to give up if unable to deliver this record.</param>
        protected void OnTrackingRecordReceived(TrackingRecord record, TimeSpan timeout)
        {
            //do only something if a listener is there
            if (TrackingRecordReceived != null)
            {
                //try to find the Record's Activity Information
                ActivityInfo info = null;
                // Only activity state records carry activity info; every other record kind leaves
                // info null and is forwarded with a null activity.
                if (record is ActivityStateRecord)
                {
                    ActivityStateRecord stateRecord = record as ActivityStateRecord;
                    info = stateRecord.Activity;
                }
                //the activity could not be found, but if it is null we don't want to throw it away - we have to
                //send it to our Tracking listeners. BPW will send us a new tracking Record after an Expression has been
                //processed, and we really want it: Sometimes this activity has to be highlighted, but it's native 
                //to BPW and our workflows don't know what to do with it (while the debuggee knows what to do)
                if (info != null && !info.TypeName.Contains("System.Activities.Expressions") && !info.TypeName.Contains("System.Activities.DynamicActivity"))
                {
                    //the Activity exists in this workflow
                    if (ActivityIdToWorkflowElementMap.ContainsKey(info.Id))
                    {
                        // Records for activities missing from the map are dropped silently, so the
                        // map must be filled for the loaded workflow before tracking starts.
                        TrackingRecordReceived(this, new TrackingEventArgs(record, timeout, ActivityIdToWorkflowElementMap[info.Id]));
                    }
                }
                else
                {
                    // Expression and DynamicActivity records, and non-state records, reach
                    // listeners with a null Activity, so handlers must allow for null.
                    TrackingRecordReceived(this, new TrackingEventArgs(record, timeout, null));
                }
            }


        }
    }

    /// <summary>
    /// Arguments for the re-implemented TrackingParticipant Track method
    /// </summary>
    public class TrackingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the tracking record.
        /// </summary>
        public TrackingRecord Record { set; get; }
        /// <summary>
        /// Gets or sets the time out.
        /// </summary>
        public TimeSpan Timeout { set; get; }
        /// <summary>
        /// Gets or sets the activity.
        /// </summary>
        public Activity Activity { set; get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackingEventArgs"/> class.
        /// </summary>
        /// <param name="trackingRecord">The tracking record.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="activity">The activity.</param>
        public TrackingEventArgs(TrackingRecord trackingRecord, TimeSpan timeout, Activity activity)
        {
            // Values are stored as given; a null record or activity is not rejected here.
            this.Record = trackingRecord;
            this.Timeout = timeout;
            this.Activity = activity;
        }
    }

    /// <summary>
    /// Represents a item that contains a tracking record that needs to be tracked at the WorkflowDesigner
    /// </summary>
    public class QueuedTrackData
    {
        /// <summary>
        /// The Tracking participant that prepared this Item
        /// </summary>
        public DebugActivityTrackingParticipant TrackingParticipant;

        /// <summary>
        /// The TrackingRecord of the corresponding workflow
        /// </summary>
        public TrackingRecord Record;

        /// <summary>
        /// The TimeOut
        /// </summary>
        public TimeSpan TimeOut;
    }

}
