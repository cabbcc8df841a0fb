/*
 * Event data pairing a job number with a playbar event reason. The parameterless constructor
 * leaves JobNumber at 0 and Reason at the enum default.
 */
using System;

namespace DrabeTia.Client
{
    public class PlaybackEventArgs: EventArgs
    {
        public PlaybackEventArgs()
        {
        }

        public PlaybackEventArgs(int JobNumber, Constants.playbarEventReason Reason)
        {
            this.JobNumber = JobNumber;
            this.Reason = Reason;
        }

        public int JobNumber { get; set; }
        public Constants.playbarEventReason Reason { get; set; }
    }
}
