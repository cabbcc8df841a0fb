using System;
using System.Linq;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Models;

namespace DrabeTia.Client
{
    /// <summary>
    /// Decides whether a job may change typist and/or typist group; MoveJob sets IsMovable and
    /// ErrorMessage and returns the outcome code.
    /// </summary>
    public class MoveJobHandler
    {
        private ITypistSettings clsTypistSettings;
        private JobData jobData;

        internal bool IsTargetTypistInCurentUsersTypistGroup { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsMovable { get; set; }
        public int TargetGroupId { get; set; }
        public int TargetTypistId { get; set; }
        public Constants.TypistGroupChanges GroupChange { get; set; }
        public Constants.TypistChanges TypistChange { get; set; }
        public bool RetypeRequest { get; set; }
        public bool RequiresConfirmation { get; set; }
        internal bool IsJobInCurrentUsersTypistGroup { get; set; }

        /// <summary>
        /// Handles moving jobs between typists and typist groups.
        /// This procedure checks that/if:  this mailbox is online, the job is in a valid status to be changed, the current
        /// user has the correct rights to perform the move, the operation isn't not required (ie moving to the same typist/group or
        /// moving a job to nobody)  
        /// Also only the current typist, super or manager can move a job between group and typists.  Otherwise the job must be returned to 
        /// the owner and the re-typed
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <param name="clsTypistSettings"></param>
        /// <param name="jobData"></param>
        /// <param name="groupHelper"></param>
        /// <param name="typistChange"></param>
        /// <param name="groupChange"></param>
        /// <param name="targetTypistId"></param>
        /// <param name="targetGroupId"></param>
        public MoveJobHandler(
            string errorMsg
            , ITypistSettings clsTypistSettings
            , JobData jobData
            , GroupHelper groupHelper
            , Constants.TypistChanges typistChange
            , Constants.TypistGroupChanges groupChange
            , int targetTypistId
            , int targetGroupId)
        {
            if (jobData == null) throw new ArgumentNullException("jobData");
            if (groupHelper == null) throw new ArgumentNullException("groupHelper");

            // Group membership is resolved here from the job's current group; the other
            // constructor takes both flags precomputed instead.
            IsJobInCurrentUsersTypistGroup = groupHelper.IsInGroup(clsTypistSettings.UserId, jobData.TypistGroup);
            // Check if the target typist is in the current users typist groups
            if (targetTypistId < 0)
            {
                // A negative target typist id denotes a group, its number being the absolute
                // value, e.g. -7 means group 7, so group membership is tested rather than shared
                // membership with a typist.
                IsTargetTypistInCurentUsersTypistGroup = groupHelper.IsInGroup(clsTypistSettings.UserId, targetTypistId * -1);
            }
            else
            {
                // A non-negative id is a real typist, checked for sharing any group with the
                // current user.
                IsTargetTypistInCurentUsersTypistGroup = groupHelper.AreInSameGroup(
                    clsTypistSettings.UserId, targetTypistId);
            }                        

            MoveJobHandlerInitialise(errorMsg, clsTypistSettings, jobData, typistChange, groupChange, targetTypistId, targetGroupId);
        }

        public MoveJobHandler(
            string errorMsg, 
            ITypistSettings clsTypistSettings, 
            JobData jobData, 
            bool isJobOwnerInCurrentUsersTypistGroup, 
            bool isTargetTypistInCurentUsersTypistGroup,
            Constants.TypistChanges typistChange, 
            Constants.TypistGroupChanges groupChange, 
            int targetTypistId,
            int targetGroupId)
        {
            // The caller supplies both membership flags, so no GroupHelper lookup happens on this
            // path.
            IsTargetTypistInCurentUsersTypistGroup = isTargetTypistInCurentUsersTypistGroup;
            IsJobInCurrentUsersTypistGroup = isJobOwnerInCurrentUsersTypistGroup;

            MoveJobHandlerInitialise(errorMsg, clsTypistSettings, jobData, typistChange, groupChange, targetTypistId, targetGroupId);
        }

        /// <summary>
        /// Normalises the provided parameters and sets class properties
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <param name="clsTypistSettings"></param>
        /// <param name="jobData"></param>
        /// <param name="typistChange"></param>
        /// <param name="groupChange"></param>
        /// <param name="targetTypistId"></param>
        /// <param name="targetGroupId"></param>
        public void MoveJobHandlerInitialise(
            string errorMsg,
            ITypistSettings clsTypistSettings,
            JobData jobData,
            Constants.TypistChanges typistChange,
            Constants.TypistGroupChanges groupChange,
            int targetTypistId,
            int targetGroupId)
        {
            if (jobData == null) throw new ArgumentNullException("jobData");

            ErrorMessage = errorMsg;
            IsMovable = false;            
            this.clsTypistSettings = clsTypistSettings;
            this.jobData = jobData;

            // With no typist change, the target stays the current typist; for an unassigned job it
            // becomes the negated group id, matching the group encoding used above, e.g. group 4
            // gives -4.
            if (typistChange == Constants.TypistChanges.NoChange)
            {
                targetTypistId = jobData.TypistId == null ? targetGroupId * -1 : jobData.TypistId.Value;
            }

            // With no group change the target group is the job's current group, so later
            // comparisons see "same group".
            if (groupChange == Constants.TypistGroupChanges.NoChange)
            {
                targetGroupId = jobData.TypistGroup;
            }

            // Targets equal to the current values are downgraded to NoChange, so callers passing
            // Changed with the same id are treated as no-ops.
            if (jobData.TypistId == targetTypistId)
            {
                typistChange = Constants.TypistChanges.NoChange;
            }

            if (jobData.TypistGroup == targetGroupId)
            {
                groupChange = Constants.TypistGroupChanges.NoChange;
            }

            this.TypistChange = typistChange;
            this.GroupChange = groupChange;
            this.TargetTypistId = targetTypistId;
            this.TargetGroupId = targetGroupId;

            // This value should NOT be set, since it can provide incorrect info after checking the eligibility of job move.
            // This problem occured and was reported with job retyping attempt. CheckEligibilityForMove method checks the current status of the job, 
            // but at that moment retype request wasn't set yet (only after running check eligibility) and job status change algorithm received false value of retype request.
            this.RetypeRequest = false;
        }

        /// <summary>
        /// Runs the eligibility checks in order and returns at the first failure; IsMovable becomes
        /// true only on the OK paths that reach the end, the self-allocation branch, or a
        /// successful rejection.
        /// </summary>
        public Constants.JobChangeReturnCode MoveJob()
        {
            // AllowedToManage levels: 0 listener, 1 editor (limited to own groups), 2 supervisor;
            // any other value matches none of the three flags.
            bool isListener = clsTypistSettings.AllowedToManage == 0;
            bool isEditor = clsTypistSettings.AllowedToManage == 1;
            bool isSupervisor = clsTypistSettings.AllowedToManage == 2;

            // The wait cursor is switched on here and never switched back in this method, so the
            // caller has to restore it.
            System.Windows.Forms.Application.UseWaitCursor = true;

            #region Validation
            // Check if JobData object is null.
            if (jobData == null)
            {
                ErrorMessage = JobDataNotFoundError();
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // Check online
            if (!clsTypistSettings.OnLine)
            {
                ErrorMessage = JobCannotBeMovedMustBeOnlineError(jobData.JobNumber);
                return Constants.JobChangeReturnCode.MustBeOnline;
            }

            // NotApplicable is only meaningful elsewhere; reaching here with it is logged and
            // refused as an internal error.
            if (TypistChange == Constants.TypistChanges.NotApplicable || GroupChange == Constants.TypistGroupChanges.NotApplicable)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("typistChange or groupChange parameter is set to NotApplicable which is not valid for MoveJob method");

                ErrorMessage = JobCannotBeMovedInternalError(jobData.JobNumber);
                return Constants.JobChangeReturnCode.CheckFailed;
            }

            // Removing the typist from an already unassigned job with no group change needs
            // nothing, so OK is returned but IsMovable stays false.
            if (TypistChange == Constants.TypistChanges.Removed
                && GroupChange == Constants.TypistGroupChanges.NoChange
                && jobData.TypistId == null)
            {
                return Constants.JobChangeReturnCode.OK;
            }

            // If job is completed or in retype requested status, then user with lesser rights than
            // Owner, Supervisor or the Normal user who owns the job, will get error. 
            if (jobData.JobStatus > Constants.JobStatus.Verified)
            {
                RetypeRequest = true;
                if ((TypistChange == Constants.TypistChanges.Removed) || 
                    ((TypistChange == Constants.TypistChanges.Changed) && (TargetTypistId != jobData.TypistId)))
                {                    
                    ErrorMessage = JobCanOnlyBeMovedToOriginalTypistAndGroupWhenCompletedError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.CheckFailed;
                }
                if ((GroupChange != Constants.TypistGroupChanges.NoChange) && (TargetGroupId != jobData.TypistGroup))
                {                    
                    ErrorMessage = JobCanOnlyBeMovedToOriginalTypistAndGroupWhenCompletedError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.CheckFailed;
                }
                // Someone other than the job's typist needs editor rights within the job's group,
                // or supervisor rights.
                if (clsTypistSettings.UserId != jobData.TypistId)
                {
                    if (isListener)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }
                    if (isEditor && !IsJobInCurrentUsersTypistGroup)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }
                }

                // A completed job without a typist cannot be retyped, regardless of rights.
                if (jobData.TypistId == null)
                {
                    ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.CheckFailed;
                }
            }
            else
            {
                // Target equal to current typist with no group change: OK without marking movable.
                if (jobData.TypistId == TargetTypistId
                    && GroupChange == Constants.TypistGroupChanges.NoChange)
                {
                    return Constants.JobChangeReturnCode.OK;
                }

                if (TypistChange == Constants.TypistChanges.NoChange
                    && GroupChange == Constants.TypistGroupChanges.NoChange)
                {
                    // no change, no need to generate an error
                    return Constants.JobChangeReturnCode.OK;
                }

                // Password 2 or higher marks the job confidential; an assigned confidential job
                // cannot lose or swap its typist.
                if (jobData.Password >= 2 && jobData.TypistId != null)
                {
                    if (TypistChange == Constants.TypistChanges.Removed 
                        || (TypistChange == Constants.TypistChanges.Changed && TargetTypistId != jobData.TypistId))
                    {                        
                        ErrorMessage = JobCannotBeMovedConfidentialJobError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }
                }

                // Unassigning an already unassigned job within the same group is a no-op.
                if (TypistChange == Constants.TypistChanges.Removed 
                    && GroupChange == Constants.TypistGroupChanges.NoChange 
                    && jobData.TypistGroup == TargetGroupId)
                {
                    if (jobData.TypistId == null)
                    {
                        return Constants.JobChangeReturnCode.OK;
                    }
                }

                // Removing the typist while keeping the group is handled as a rejection, so
                // RejectJobHandler's rules apply and its message replaces ours.
                if (TypistChange == Constants.TypistChanges.Removed)
                {
                    // Check if group is also being changed and if the current value of job group is different from the target value
                    // In this case only job rejection is needed. In case if there is no group change or the group isn't really
                    // different from the one already assigned to the job, code can continue instead of just rejecting job
                    // to the target resolved group (previously targeted group will be ignored, as was before)
                    if (GroupChange == Constants.TypistGroupChanges.NoChange
                        || jobData.TypistGroup == TargetGroupId)
                    {
                        RejectJobHandler rejectJobHandler = new RejectJobHandler(
                            ErrorMessage, 
                            clsTypistSettings,
                            jobData, 
                            IsJobInCurrentUsersTypistGroup);
                        Constants.JobChangeReturnCode retVal = rejectJobHandler.RejectJob();
                        ErrorMessage = rejectJobHandler.ErrorMessage;
                        if (retVal == Constants.JobChangeReturnCode.OK 
                            && rejectJobHandler.IsRejectable)
                        {
                            IsMovable = true;
                        }
                        return retVal;
                    }
                }

                // Self-allocation: needs the self-allocation right, and succeeds at once for an
                // unassigned job in one of the user's groups.
                if (TypistChange == Constants.TypistChanges.Changed 
                    && TargetTypistId == clsTypistSettings.UserId)
                {
                    // if job is already allocated, no change
                    if (jobData.TypistId == clsTypistSettings.UserId && (GroupChange == Constants.TypistGroupChanges.NoChange))
                    {
                        return Constants.JobChangeReturnCode.OK;
                    }

                    if (!clsTypistSettings.AllowedToAllocateToThemselves)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }

                    if (jobData.TypistId == null 
                        && IsJobInCurrentUsersTypistGroup)
                    {
                        // can allocate to themself, is unallocated and is the job is in the current users typist group
                        IsMovable = true;
                        return Constants.JobChangeReturnCode.OK;
                    }

                    if (jobData.TypistId != clsTypistSettings.UserId 
                        && isListener)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }

                    if (jobData.TypistId != clsTypistSettings.UserId 
                        && isEditor 
                        && !IsJobInCurrentUsersTypistGroup)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }
                }

                // Allocating to someone else: own jobs need the allocate-to-others right; other
                // people's jobs need editor rights in the job's group. Either way, a target
                // outside the user's groups needs advanced allocation or supervisor rights.
                if (TypistChange == Constants.TypistChanges.Changed 
                    && TargetTypistId != clsTypistSettings.UserId)
                {
                    if (jobData.TypistId == clsTypistSettings.UserId)
                    {
                        if (!clsTypistSettings.AllowedToAllocateToOtherTypists)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.CheckFailed;
                        }
                        if (!clsTypistSettings.AllowedAdvancedAllocation 
                            && !IsTargetTypistInCurentUsersTypistGroup 
                            && !isSupervisor)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.CheckFailed;
                        }
                    }
                    else
                    {
                        if (isListener)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.CheckFailed;
                        }
                        if (isEditor && !IsJobInCurrentUsersTypistGroup)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.CheckFailed;
                        }
                        if (!clsTypistSettings.AllowedAdvancedAllocation 
                            && !IsTargetTypistInCurentUsersTypistGroup 
                            && !isSupervisor)
                        {
                            ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                            return Constants.JobChangeReturnCode.CheckFailed;
                        }
                    }
                }
                
                // Listener can allocate only for self
                if (clsTypistSettings.UserId != jobData.TypistId 
                    && jobData.TypistId != null
                    && isListener)
                {
                    ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.CheckFailed;
                }

                if (jobData.JobStatus == Constants.JobStatus.TypistRejected 
                    && TargetTypistId != clsTypistSettings.UserId 
                    && isListener)
                {
                    ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                    return Constants.JobChangeReturnCode.CheckFailed;
                }

                // Final check on targets outside the user's groups, repeating the
                // advanced-allocation rule for paths that skipped the typist branches.
                if (!IsTargetTypistInCurentUsersTypistGroup)
                {
                    if (!clsTypistSettings.AllowedAdvancedAllocation && !isSupervisor)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }

                    if (isEditor && !IsJobInCurrentUsersTypistGroup && jobData.TypistId != clsTypistSettings.UserId)
                    {
                        ErrorMessage = JobCannotBeMovedInsufficientRightsError(jobData.JobNumber);
                        return Constants.JobChangeReturnCode.CheckFailed;
                    }
                }
            }

            #endregion

            IsMovable = true;
            return Constants.JobChangeReturnCode.OK;
        }

        private string JobDataNotFoundError()
        {
            return Resources.LangStrings.JobDataNotFoundError;
        }

        private string JobCannotBeMovedMustBeOnlineError(int jobNumber)
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + Resources.LangStrings.MustBeOnlineToPerformThisActionError;
        }

        private string JobCanOnlyBeMovedToOriginalTypistAndGroupWhenCompletedError(int jobNumber)
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + Resources.LangStrings.CompletedJobsCanOnlyMoveBackToOriginalTypistAndGroup;
        }

        private string JobCannotBeMovedInsufficientRightsError(int jobNumber)
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + Resources.LangStrings.InsufficientUserRightsError;
        }

        private string JobCannotBeMovedConfidentialJobError(int jobNumber)
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + Resources.LangStrings.ConfidentialJobError;
        }

        private string JobCannotBeMovedInternalError(int jobNumber)
        {
            return Resources.LangStrings.JobCannotBeMovedErrorFormat(jobNumber) + " " + Resources.LangStrings.InternalError;
        }
    }
}
