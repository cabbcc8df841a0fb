using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.Scripts.Overrides;

namespace DrabeTia.Client.Modules.WaitForAction.WaitForDownloadingJob
{
    /// <summary>
    /// Waits until the job's audio file passes a minimum size, or until the full download completes
    /// when the job status needs it.
    /// </summary>
    public class WaitForDownloadingJob : WaitForAction
    {
        private int jobNumber;

        //The audio file containing the partial audio and thus the file this form is forced to wait for
        private readonly string audioFileName;
        private readonly DataRow jobRow;

        /// <remarks>
        //The Action that checks if there are any errors in downloading a job, returns true if it is okay and false if there is an error
        ///<remarks>
        /// 
        private readonly Func<int, bool> checkJobDownloadError;
        private readonly clsWsiServerRequests clsServerRequests;

        //Contains a list of job numbers for which the partial audio download timed out and is probably not going to start up again and the user has the option to cancel the download
        //THe String value in this dictionary contains the message shown to the user according to the problem with the download
        private readonly IDictionary<int, string> jobNumbersOfBadDownloads;
        private readonly TypistSettings clsTypistSettings;

        //Has the entire file been downlaoded
        private bool HaveDownloadedOneHundredPercent;

        //Do we need to wait for it to 100% download according to the server re the type of audio that this job references (remote recordings need to download 100% before starting).
        private bool? needOneHundredPercent;

        public WaitForDownloadingJob(string audioFileName, DataRow jobRow, Func<int, bool> checkJobDownloadError, clsWsiServerRequests clsServerRequests, IDictionary<int, string> jobNumbersOfBadDownloads, TypistSettings clsTypistSettings)
        {
            Initialize(LangStrings.WaitForDownloadingJobsTitle, LangStrings.WaitForDownloadingJobsWaitTitle, LangStrings.WaitForDownloadingJobsProgress);

            this.audioFileName = audioFileName;
            this.jobRow = jobRow;
            // J_JNUMBER must be a boxed int; any other type throws an InvalidCastException in the
            // constructor.
            this.jobNumber = (int)jobRow["J_JNUMBER"];
            this.checkJobDownloadError = checkJobDownloadError;
            this.clsServerRequests = clsServerRequests;
            this.jobNumbersOfBadDownloads = jobNumbersOfBadDownloads;
            this.clsTypistSettings = clsTypistSettings;
            this.HaveDownloadedOneHundredPercent = false;
        }


        internal override void BackgroundWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            Logger.Debug("WaitForDownloadingJob : BackgroundWorkerOnRunWorkerCompleted");

            //The form has been cancelled
            if (args.Cancelled)
            {
                Close();
                return;
            }

            // Cancelled is checked first because Result then comes from BackgroundWorkerCanceled
            // instead of the poll.
            var result = (JobDownloadCheckResult)args.Result;

            switch (result)
            {
                case JobDownloadCheckResult.FileDownloadedOkay:
                case JobDownloadCheckResult.UserCancelledCheck:
                    OnAudioFileSizeCheckCompleted(new AudioFileSizeCheckCompletedEventArgs(jobRow, audioFileName, result));
                    Close();
                    break;

                case JobDownloadCheckResult.JobDownloadError:
                    // Result is an enum here, so this gives null; a message comes only from
                    // jobNumbersOfBadDownloads.
                    var errorMessage = args.Result as string;
                    if (jobNumbersOfBadDownloads != null && jobNumbersOfBadDownloads.ContainsKey(jobNumber))
                    {
                        errorMessage = jobNumbersOfBadDownloads[jobNumber];
                    }
                    if (checkJobDownloadError != null)
                    {
                        // Its return value is ignored; it runs again only for its side effects on
                        // this job.
                        checkJobDownloadError(jobNumber);
                    }

                    view.BackgroundWorkerError(errorMessage);

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal override bool BackgroundWorkerOnStart(object sender, DoWorkEventArgs args)
        {
            return true;
        }

        internal override bool BackgroundWorkerOnWorking(object sender, DoWorkEventArgs args)
        {
            var file = new FileInfo(this.audioFileName);

            // Download errors are checked before the file, so a failed job ends the wait even if
            // no file exists.
            if (checkJobDownloadError(jobNumber))
            {
                args.Result = JobDownloadCheckResult.JobDownloadError;
                return true;
            }

            if (!File.Exists(this.audioFileName)) return false;
            // if the file has been made, but isn't at the minium, return false and carry on waiting;
            if (file.Length < 10748) return false;

            Logger.Debug("BackgroundWorkerOnWorking file > 10748");

            // if we haven't checked yet
            if (!needOneHundredPercent.HasValue)
            {
                needOneHundredPercent = UserMustWaitForOneHundredPercent();
            }

            // For remote-type jobs the wait holds until JobDownloadRequestComplete is called,
            // however large the file gets.
            if (needOneHundredPercent == true && (HaveDownloadedOneHundredPercent == false))
            {
                return false;
            }

            args.Result = JobDownloadCheckResult.FileDownloadedOkay;

            Logger.Debug("BackgroundWorkerOnWorking enough audio downloaded");

            return true;
        }

        internal override void BackgroundWorkerCanceled(object sender, DoWorkEventArgs args)
        {
            args.Result = JobDownloadCheckResult.UserCancelledCheck;
        }


        /// <summary>
        /// Called when the job download checks are completed.
        /// </summary>
        public event AudioFileSizeCheckCompletedEventHandler AudioFileCheckCompleted;

        //This class should rasie this event when it has covered all checks for this file and determined whether it's downloading okey or not
        private void OnAudioFileSizeCheckCompleted(AudioFileSizeCheckCompletedEventArgs args)
        {
            if (this.AudioFileCheckCompleted != null)
                this.AudioFileCheckCompleted(this, args);
        }

        /// <summary>
        /// Called by the downloader when the whole file has arrived; it releases the wait for jobs
        /// that need all the audio.
        /// </summary>
        public void JobDownloadRequestComplete()
        {
            HaveDownloadedOneHundredPercent = true;
        }

        /// <summary>
        /// True only for the four remote-type statuses when a companion .xml exists whose root is
        /// not DRABETIA.
        /// </summary>
        private bool UserMustWaitForOneHundredPercent()
        {

            //Check if we know for certain that we'll need the full download (remote recordings)
            try
            {
                switch (Utility.GetSafeInt(jobRow["J_SRSTATUS"]))
                {
                    case (int)JobStatus.WaitingForRemoteType:
                    case (int)JobStatus.RemoteTypeSystemFailed:
                    case (int)JobStatus.RemoteTypeSystemFatalFailure:
                    case (int)JobStatus.RemoteTypeNoConnection:
                        break;
                    default:
                        return false;
                }

                //First check if it is a wsi job already parsed, if so then the entire file is downlaoded

                var info = new System.IO.FileInfo(Path.ChangeExtension(this.audioFileName, "xml"));

                // With no .xml beside the audio, the full download is not waited for.
                if (!info.Exists) return false;

                if (IsDrabetiaXml(info.FullName)) return false;

                Logger.Debug("UserMustWaitForOneHundredPercent");
                return true;
            }
            catch (FileNotFoundException ex)
            {
                Logger.Debug("FileNotFoundException in WaitForDownloadJobForm.  " + ex.Message);
                return false;
            }

        }

        private bool IsDrabetiaXml(string xmlPath)
        {
            var doc = new XmlDocument();
            try
            {
                // A null resolver stops the load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                var root = doc.DocumentElement;
                if (root != null && root.Name.Equals("DRABETIA", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.Warning("Failed to parse the file found at " + xmlPath + "will attempt to load as idx, Exception was " + e);
                return false;
            }
        }
    }
}
