namespace DrabeTia.Client
{
    /// <summary>
    /// Summary description for ServerErrors.
    /// </summary>
    public enum ServerErrors
    {
        //USER LICENSING
        //--------------
        /// <summary>
        /// No licensing errors. Can provide user with service.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 0.
        /// </remarks>
        c_Error_NoError = 0,

        /// <summary>
        /// Job not in author or typist queue.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 215.
        /// </remarks>
        c_Error_JobNotInTypistQueue = 215,

        /// <summary>
        /// Job not in correct status to access download.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 216.
        /// </remarks>
        c_Error_JobInWrongStatus = 216,

        /// <summary>
        /// Job new typist is not a current typist.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 217.
        /// </remarks>
        c_Error_InvalidNewTypist = 217,

        /// <summary>
        /// Job has invalid jobtype associated.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 218.
        /// </remarks>
        c_Error_JobHasInvalidJobType = 218,

        /// <summary>
        /// Job has invalid author associated.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 219.
        /// </remarks>
        c_Error_JobHasInvalidAuthor = 219,

        /// <summary>
        /// Invalid jobtype associated with job on upload.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 220.
        /// </remarks>
        c_Error_InvalidJobType = 220,

        /// <summary>
        /// Invalid department associated with job on upload.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 221.
        /// </remarks>
        c_Error_InvalidDepartment = 221,        

        /// <summary>
        /// Invalid author associated with job on upload.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 222.
        /// </remarks>
        c_Error_InvalidAuthor = 222,

        /// <summary>
        /// Returned on a download request specifying a file type (not job voice) that could not be found in the file system.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 225.
        /// </remarks>
        c_Error_DownloadFileNotFound = 225,

        /// <summary>
        /// Error opening download file.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 226.
        /// </remarks>
        c_Error_ErrorOpeningDownloadFile = 226,

        /// <summary>
        /// Error transferring download file.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 227.
        /// </remarks>
        c_Error_ErrorTransferingDownloadFile = 227,

        /// <summary>
        /// Job is confidential.  Typist accessable.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 230.
        /// </remarks>
        c_Error_JobConfidential = 230,

        /// <summary>
        /// Failed login.  Recent password history.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 300.
        /// </remarks>
        c_Error_FailedLogin = 300,

        /// <summary>
        /// Container error on checking password history.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 301.
        /// </remarks>
        c_Error_FailedCheckPasswordHistory = 301,

        /// <summary>
        /// Failed login.  Recent password history.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 302.
        /// </remarks>
        c_Error_FailedLoginPreviously = 302,

        /// <summary>
        /// Invalid reason code.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 3.
        /// </remarks>
        c_Error_InvalidRequestReason = 3,

        /// <summary>
        /// Could not find Job or Typist associated to Session.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 4.
        /// </remarks>
        c_Error_InvalidJoborTypistObjectPassed = 4,

        /// <summary>
        /// No job available.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 5.
        /// </remarks>
        c_Error_JobNotWaitingForTypingOrInPersonalQueue = 5,

        /// <summary>
        /// Request for personal job has failed a typist validation.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 6.
        /// </remarks>
        c_Error_JobNotInYourPersonalQueue = 6,

        /// <summary>
        /// Request for personal job is not in your typist group.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 7.
        /// </remarks>
        c_Error_NotInTypistGroupForJob = 7,

        /// <summary>
        /// Request for personal job is not in your access group.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 8.
        /// </remarks>
        c_Error_NoAccessRightsToJob = 8,

        /// <summary>
        /// Job is being created.  Can't review.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 9.
        /// </remarks>
        c_Error_JobBeingCreatedNoReview = 9,

        /// <summary>
        /// Job has been deleted.  Can't review.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 10.
        /// </remarks>
        c_Error_JobBeenDeletedNoReview = 10,

        /// <summary>
        /// Could not find Job or Manager associated to Session.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 11.
        /// </remarks>
        c_Error_InvalidJoborManagerObjectPassed = 11,

        /// <summary>
        /// Job is a manual input.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 12.
        /// </remarks>
        c_Error_JobIsManualNoReview = 12,

        /// <summary>
        /// Manager is not allowed to review.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 13.
        /// </remarks>
        c_Error_ManagerNotAllowedToReview = 13,

        /// <summary>
        /// Could not find Job or Author associated to Session.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 14.
        /// </remarks>
        c_Error_InvalidJoborAuthorObjectPassed = 14,

        /// <summary>
        /// Current author is not the job author so cannot author job.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 15.
        /// </remarks>
        c_Error_NotAuthorSoCannotAuthorJob = 15,

        /// <summary>
        /// Current author is trying to open a closed job.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 16.
        /// </remarks>
        c_Error_JobNotOpenSoNoAuthoringAllowed = 16,

        /// <summary>
        /// Current author has not pulled job from pre-typist queue so no write access to job.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 17.
        /// </remarks>
        c_Error_JobNotWaitingPreTypeReviewSoNoWriteAccess = 17,

        /// <summary>
        /// This system settings does not allow pretypist to author jobs of other pretypists.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 18.
        /// </remarks>
        c_Error_NoAccessToOtherPeoplesJobs = 18,

        /// <summary>
        /// This system settings does not allow pretypist to edit jobs of other pretypists.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 19.
        /// </remarks>
        c_Error_NoWriteAccessToOtherPeoplesJobs = 19,

        /// <summary>
        /// Job has been deleted.  Unable to access audio.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 20.
        /// </remarks>
        c_Error_JobsVoiceDeleted = 20,

        /// <summary>
        /// Unable to find job voice file.  Unable to access audio.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 21.
        /// </remarks>
        c_Error_JobsVoiceNotFound = 21,

        /// <summary>
        /// Exception in speech recognition engine.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 22.
        /// </remarks>
        c_Error_SREngineError = 22,

        /// <summary>
        /// Job is being modified by the manager.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 25.
        /// </remarks>
        c_Error_JobBeingTyped = 25,

        /// <summary>
        ///  Invalid license data (ie access part of tranfer token).
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2000.
        /// </remarks>
        c_Error_InvalidLicenseData = 2000,

        /// <summary>
        /// No typist licenses left.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2001.
        /// </remarks>
        c_Error_NoTypistLicensesAvailable = 2001,

        /// <summary>
        /// Demo license has expired.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2002.
        /// </remarks>
        c_Error_DemoLicenseExpired = 2002,

        /// <summary>
        /// Demo software license has been exceeded.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2003.
        /// </remarks>
        c_Error_DemoSoftwareLicensesExceeded = 2003,

        /// <summary>
        /// Attempting to connect to internet with license thats internal only.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2004.
        /// </remarks>
        c_Error_TypistNotValidForInternetAccess = 2004,

        /// <summary>
        /// Client version too low - connection not allowed.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2005.
        /// </remarks>
        c_Error_ClientVersionToLow = 2005,

        /// <summary>
        /// Client version to high - connection not allowed.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2006.
        /// </remarks>
        c_Error_ClientVersionToHigh = 2006,

        /// <summary>
        /// Major/Minor client version update for typist available.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2007.
        /// </remarks>
        c_Error_ClientVersionUpdateAvailable = 2007,

        /// <summary>
        /// Client version check failed.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2008.
        /// </remarks>
        c_Error_ClientVersionCheckFailed = 2008,

        /// <summary>
        /// Server shutting down, disconnecting client.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2009.
        /// </remarks>
        c_Error_ServerShutdown = 2009,

        /// <summary>
        /// No client registry settings, failed to get them.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 2010.
        /// </remarks>
        c_Error_InvalidLicenseURL = 2010,

        //HARD ERRORS
        //-----------

        /// <summary>
        /// Could not create object context via MTS.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 100.
        /// </remarks>
        c_Error_CannotGetObjectContext = 100,

        /// <summary>
        /// Could not create request context via MTS.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 101.
        /// </remarks>
        c_Error_CannotGetRequestContext = 101,

        /// <summary>
        /// Invalid name on uploaded file.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 102.
        /// </remarks>
        c_Error_InvalidRoleFormParameter = 102,

        /// <summary>
        /// Could not find job with this job number.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 103.
        /// </remarks>
        c_Error_InvalidJobNumber = 103,

        /// <summary>
        /// Could not find workgroup with this username.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 104.
        /// </remarks>
        c_Error_InvalidUser = 104,

        /// <summary>
        /// Count's of bytes sent don't match the form 
        /// header specification.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 105.
        /// </remarks>
        c_Error_InvalidNumberBytesSent = 105,

        /// <summary>
        /// Cannot accept logon from workgroup member that is already logged on.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 106.
        /// </remarks>
        c_Error_AlreadyLoggedOn = 106,

        /// <summary>
        /// Invalid voice header.  Drabetia uploaded file is inaccessible.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 200.
        /// </remarks>
        c_Error_InvalidVOXHeader = 200,

        /// <summary>
        /// Unable to open file for writing upload wav file to.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 201.
        /// </remarks>
        c_Error_ErrorOpeningVOXFile = 201,

        /// <summary>
        /// There was an error reading from the temporary upload wav file in 8k blocks to write out to server filesystem.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 202.
        /// </remarks>
        c_Error_ErrorTransferingVOXFile = 202,

        /// <summary>
        /// Unable to open file for writing upload job file to.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 203.
        /// </remarks>
        c_Error_ErrorOpeningJobFile = 203,

        /// <summary>
        /// There was an error reading from the temporary upload job file in 8k blocks to write out to server filesystem.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 204.
        /// </remarks>
        c_Error_ErrorTransferringJobFile = 204,

        /// <summary>
        /// Header records from uploaded job file don't match the database convertion settings.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 205.
        /// </remarks>
        c_Error_InvalidJobXMLRecordset = 205,

        /// <summary>
        /// Invalid voice recording or format within uploaded job file.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 206.
        /// </remarks>
        c_Error_InvalidJobVoiceRecording = 206,

        /// <summary>
        /// Could not find the file to upload on server.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 207.
        /// </remarks>
        c_Error_UploadFileNotFound = 207,

        /// <summary>
        /// Parameters on upload inconsistent.  This should not happen.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 208.
        /// </remarks>
        c_Error_InvalidJobParameters = 208,

        /// <summary>
        /// Error getting new job number from datbase.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 209.
        /// </remarks>
        c_Error_CannotGetNewJobNumber = 209,

        /// <summary>
        /// Error getting job header info from datbase.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 210.
        /// </remarks>
        c_Error_CannotGetJobHeaderInfo = 210,

        /// <summary>
        /// Generic upload error.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 299.
        /// </remarks>
        c_Error_UnexpectedError = 299,

        /// <summary>
        /// Cannot create new job because its number in the upload package.
        /// has already been used with another job number.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 211.
        /// </remarks>
        c_Error_NewJobNumberAlreadyExists = 211,

        /// <summary>
        /// Main body of http request to server is zero so can not download.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 212.
        /// </remarks>
        c_Error_NoData = 212,

        /// <summary>
        /// Invalid data type parameter passed.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 213.
        /// </remarks>
        c_Error_InvalidDataType = 213,

        /// <summary>
        /// Invalid update type parameter passed to update job header record.
        /// </summary>
        /// <remarks>
        /// This member of the ServerErrors enum has a value of 214.
        /// </remarks>
        c_Error_InvalidUpdateType = 214
    }
}
