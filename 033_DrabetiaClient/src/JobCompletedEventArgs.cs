using System;

namespace DrabeTia.Client
{
    /// <summary>
    /// Tells the main form that the current job ended: which job, why, whether its properties are
    /// to be saved and whether the next job is to be started.
    /// </summary>
    public class JobCompletedEventArgs : EventArgs
    {
        public JobCompletedEventArgs(int jobNumber, Constants.playbarCloseReason closeReason, bool saveProperties, bool startNextJob)
        {
            JobNumber = jobNumber;
            CloseReason = closeReason;
            SaveProperties = saveProperties;
            StartNextJob = startNextJob;
        }

        public int JobNumber { get; private set; }
        public Constants.playbarCloseReason CloseReason { get; private set; }
        public bool SaveProperties { get; private set; }
        public bool StartNextJob { get; private set; }
    }

    /// <summary>Tells the main form that the typist started typing a job.</summary>
    public class JobStartedEventArgs : EventArgs
    {
        public JobStartedEventArgs(int jobNumber)
        {
            JobNumber = jobNumber;
        }

        public int JobNumber { get; private set; }
    }
}
