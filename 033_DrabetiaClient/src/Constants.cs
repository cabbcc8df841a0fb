namespace DrabeTia.Client
{
    /// <summary>
    /// The typist client's enumerations. The numbers of the values kept in the job tables (J_STATUS,
    /// J_SRSTATUS, J_SOURCE, the job type's user-field codes) are the ones the server stand-in
    /// stores; the reasons carried between the playbar, the current job and the main form are the
    /// playbar's own. Names of two generations of the playbar (pr…, pbr…) that stand for the same
    /// reason are the same value.
    /// </summary>
    public static class Constants
    {
        /// <summary>J_STATUS of a job.</summary>
        public enum JobStatus
        {
            Dictation = 1,
            MyJobs = 2,
            Typing = 3,
            TypistRejected = 4,
            Verified = 5
        }

        /// <summary>J_SRSTATUS as a job's speech-recognition state: 1 to 4 are the remote-typing states.</summary>
        public enum JobSRStatus
        {
            SRStatusNone = 0,
            SRStatusPaused = 5
        }

        /// <summary>J_SRSTATUS as the speech-recognition check reads it.</summary>
        public enum jobSRStatusEnum
        {
            srTranComplete = 5,
            srMgrDone = 6,
            srInetdone = 7,
            srPhoneDone = 8,
            srDoneUploaded = 9,
            srClientAdapt = 10
        }

        /// <summary>J_SOURCE: how the job came in (0 = dictated).</summary>
        public enum jobSourceType
        {
            srManual = 1
        }

        /// <summary>The job type's user-field codes (T, A, V in JT_UTYPEn).</summary>
        public enum jobtypeUserFieldType
        {
            Undefined = 0,
            Text = 1,
            Auto = 2,
            Validate = 3
        }

        public enum JobChangeReturnCode
        {
            OK = 0,
            CheckFailed = 1,
            MustBeOnline = 2
        }

        public enum TypistChanges
        {
            NoChange = 0,
            Changed = 1,
            Removed = 2,
            NotApplicable = 3,
            chgApproveJob = 4
        }

        public enum TypistGroupChanges
        {
            NoChange = 0,
            ToDefaultGroup = 1,
            NotApplicable = 2
        }

        /// <summary>The moments at which the typist's scripts run.</summary>
        public enum ScriptEvent
        {
            WhenJobIsLoaded = 1,
            BeforeJobCompletedIsUpdated = 2,
            WhenJobCompletedIsUpdated = 3,
            BeforeJobIncompletedIsUpdated = 4,
            WhenJobIncompletedIsUpdated = 5,
            WhenSRFormIsDisplayed = 6,
            WhenSRFormIsClosed = 7
        }

        /// <summary>The typist log's entries.</summary>
        public enum TranLogEventType
        {
            Logon = 1,
            Logoff = 2,
            BreakStart = 3,
            BreakEnd = 4,
            End = 5
        }

        /// <summary>Kinds of the files in a job's zip folder.</summary>
        public enum fileTypeEnum
        {
            OtherFile = 0,
            MSWord = 1,
            MSWord2007 = 2,
            RTF = 3,
            XML = 4,
            PDF = 5,
            ZipFile = 6,
            TXT = 7,
            PowerPoint = 8,
            AudioFile = 9,
            Excel = 10,
            Html = 11,
            Image = 12
        }

        /// <summary>Why the current job ended, as the job tells the main form.</summary>
        public enum playbarCloseReason
        {
            prsCompleted = 1,
            prsInCompleted = 2,
            prsLoadFailed = 3,
            prsPasswordFailed = 4,
            prsMoveFailed = 5,
            prsJobStatusChange = 6
        }

        /// <summary>What the playbar (and the correction form) tells the current job.</summary>
        public enum playbarEventReason
        {
            JobStarted = 1,
            pbrEngaged = JobStarted,

            JobCompleted = 2,
            prJOBDONE = JobCompleted,
            pbrComplete = JobCompleted,

            JobCompletedLoadNext = 3,
            prNEXTJOB = JobCompletedLoadNext,
            pbrNextJob = JobCompletedLoadNext,

            JobIncomplete = 4,
            prJOBINCOMPLETE = JobIncomplete,

            JobRejected = 5,
            prSAVEREJECTJOB = JobRejected,
            pbrSaveReject = JobRejected,

            /// <summary>The typist closed the playbar window: the job is left without asking.</summary>
            JobCancelled = 6,
            pbrCloseDocument = JobCancelled,

            JobLoadFailed = 7,
            JobInvalidatedReconnect = 8,

            prsSREditComplete = 9,
            pbrCorrectionComplete = prsSREditComplete,

            pbrEndRequest = 10,
            SpeechCorrectionComplete = 11,
            SpeechCorrectionIncomplete = 12,

            /// <summary>The finish requests of the integration API (RemoteControl).</summary>
            reason_FINISHCOMPLETE = 13,
            reason_FINISHCOMPLETEANDSTARTNEXT = 14,
            reason_FINISHLEAVE = 15
        }
    }
}
