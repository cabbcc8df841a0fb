/*
 * Decides whether a job may be split at all, judging from its speech-recognition status, split
 * links, queue status, typist, length and Password value.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    public class SplitAudioPermissionValidator
    {
        readonly JobData jobData;
        readonly int userId;
        public string ErrorText;

        public SplitAudioPermissionValidator(JobData jobData, int userId)
        {
            this.jobData = jobData;
            this.userId = userId;
            ErrorText = "";
        }

        /// <summary>
        /// Every check runs, and each failure overwrites ErrorText, so the reported message comes
        /// from the last failing check; the result is false when any check failed. ErrorText is
        /// never reset, so a second call on the same instance keeps an earlier message.
        /// </summary>
        public bool ValidatePermissions()
        {
            // Only statuses strictly between SRStatusNone and SRStatusPaused block the split.
            if (jobData.JobSrStatus > Constants.JobSRStatus.SRStatusNone &&
                jobData.JobSrStatus < Constants.JobSRStatus.SRStatusPaused)
            {
                ErrorText = Properties.Resources.CantSplitSpeechRecJob;
            }

            //can't split child jobs - can't create grandchilden!
            if (jobData.JobSplit.Length != 0)
            {
                ErrorText = Properties.Resources.ParentChildCantSplit;
            }

            if (jobData.JobStatus != Constants.JobStatus.Dictation
                && jobData.JobStatus != Constants.JobStatus.MyJobs)
            {
                ErrorText = Properties.Resources.JobNotInQueueOrWaitingTypist;
            }

            //if jobstatus == jsMyJobs  (this shouldn't happen since user can only see non assigned jobs, but still need to check!)
            if (jobData.TypistId != null && (jobData.TypistId != userId || jobData.TypistId == null))
            {
                ErrorText = Properties.Resources.JobNotInQueueOrWaitingTypist;
            }

            if (jobData.JobLength < 10)
            {
                ErrorText = Properties.Resources.JobLessThan10Seconds;
            }

            if (jobData.Password > 1)
            {
                ErrorText = Properties.Resources.ConfidentialJobSplitError;
            }

            if (!String.IsNullOrEmpty(ErrorText)) return false;
            return true;           
        }
    }
}
