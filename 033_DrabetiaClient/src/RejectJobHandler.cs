/*
 * Decides whether the current user may reject a job, but does not reject it. The constructor
 * stores the settings, the job and a group-membership flag. RejectJob then runs its checks in
 * order and stops at the first failure. A failure sets ErrorMessage and returns CheckFailed, or
 * MustBeOnline when offline. IsRejectable becomes true, with OK, only when every check passes.
 */
using System;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Models;

namespace DrabeTia.Client
{
    internal class RejectJobHandler
    {
        private readonly ITypistSettings clsTypistSettings;
        private readonly JobData jobData;

        /// <summary>
        /// errorMsg seeds ErrorMessage and stays unless a check fails. isJobInManagersGroup is
        /// taken as given and is consulted only when AllowedToManage is 1.
        /// </summary>
        public RejectJobHandler(string errorMsg, ITypistSettings clsTypistSettings, JobData jobData, bool isJobInManagersGroup)
        {
            // A null job throws here, so RejectJob always has a job object.
            if (jobData == null) throw new ArgumentNullException("jobData");

            ErrorMessage = errorMsg;
            IsRejectable = false;
            this.clsTypistSettings = clsTypistSettings;
            this.jobData = jobData;
            IsJobInManagersGroup = isJobInManagersGroup;
        }

        public Constants.JobChangeReturnCode RejectJob()
        {
            #region Validation
            // Check if JobData object is null.
            if (jobData == null)
            {
                ErrorMessage = JobCannotBeMovedJobNotFoundError();
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // Check online
            if (!clsTypistSettings.OnLine)
            {
                ErrorMessage = JobCannotBeMovedMustBeOnlineError();
                return Constants.JobChangeReturnCode.MustBeOnline;
            }

            // Rights are checked before job state, so a user without the reject right gets the
            // rights message even for a job in the wrong status.
            if (!clsTypistSettings.AllowedToRejectJobs)
            {
                ErrorMessage = Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " 
                    + Resources.LangStrings.InsufficientUserRightsError;
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // A Password of 2 or more is refused with the confidential-job message whatever the
            // user's rights.
            if (jobData.Password >= 2)
            {
                ErrorMessage = JobCannotBeMovedConfidentialJobError();
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // Only jobs in Typing status pass; every other status fails with the incorrect-status
            // message.
            if (jobData.JobStatus != Constants.JobStatus.Typing)
            {
                ErrorMessage = Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " 
                    + Resources.LangStrings.JobInIncorrectStatusError;
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // A Typing job with no typist also fails, with the same incorrect-status message.
            if (jobData.TypistId == null)
            {
                ErrorMessage = Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " 
                    + Resources.LangStrings.JobInIncorrectStatusError;
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // Users rejecting their own job pass once the earlier checks are met. For another
            // typist's job, AllowedToManage 0 fails, 1 fails unless the group flag is set, and any
            // other value passes. These failures use the "cannot be changed" format.
            if (jobData.TypistId != clsTypistSettings.UserId)
            {
                if (clsTypistSettings.AllowedToManage == 0)
                {
                    ErrorMessage = Resources.LangStrings.JobCannotBeChangedErrorFormat(jobData.JobNumber) + " " 
                        + Resources.LangStrings.InsufficientUserRightsError;
                    return Constants.JobChangeReturnCode.CheckFailed;
                }
                if (clsTypistSettings.AllowedToManage == 1 
                    && !IsJobInManagersGroup)
                {
                    ErrorMessage = Resources.LangStrings.JobCannotBeChangedErrorFormat(jobData.JobNumber) + " " 
                        + Resources.LangStrings.InsufficientUserRightsError;
                    return Constants.JobChangeReturnCode.CheckFailed;
                }
            }
            #endregion

            IsRejectable = true;
            return Constants.JobChangeReturnCode.OK;
        }

        private string JobCannotBeMovedMustBeOnlineError()
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " + Resources.LangStrings.MustBeOnlineToPerformThisActionError;
        }

        private string JobCannotBeMovedJobNotFoundError()
        {
            return (jobData != null ? Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) 
                : Resources.LangStrings.JobCannotBeMovedError) + " " + Resources.LangStrings.JobNotFoundError;
        }

        private string JobCannotBeMovedConfidentialJobError()
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobData.JobNumber) + " " 
                + Resources.LangStrings.ConfidentialJobError;
        }

        protected bool IsJobInManagersGroup { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsRejectable { get; set; }
    }
}
