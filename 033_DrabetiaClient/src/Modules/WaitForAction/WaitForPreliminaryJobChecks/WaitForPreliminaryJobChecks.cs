/*
 * Runs the server's pre-type check for one job behind the shared wait dialog and turns the
 * server's reply into a dialog result. BackgroundWorkerOnStart starts MakePreTypeRequest without
 * awaiting it, so the request runs while BackgroundWorkerOnWorking keeps returning false. The two
 * sides share only currentState and serverReturnCode. Once the reply code is stored and the
 * optional resultHandler has run, the state becomes RequestRecived, and the next
 * BackgroundWorkerOnWorking call hands the code over as a JobCheckResult.
 * BackgroundWorkerOnRunWorkerCompleted then shows a message for each failure code, sets the dialog
 * result and closes the form.
 */
using System;
using System.ComponentModel;
using Drabetia.Client.Services.DataProvider;
using DrabeTia.Client.Modules.WaitForAction.View;
using DrabeTia.Client.Resources;
using Drabetia.Dictation.Data.Services.ADODB;
using DrabeTia.Libraries.Diagnostics;
using Action = System.Action;

namespace DrabeTia.Client.Modules.WaitForAction.WaitForPreliminaryJobChecks
{
    public class WaitForPreliminaryJobChecks : WaitForAction
    {
        /// <summary>
        /// Not readonly because it is passed by ref to view.ReportProgress, and C# forbids taking a
        /// ref to a readonly field outside the constructor.
        /// </summary>
        private int jobNumber;
        private JobCheckState currentState;
        private const int pollRate = 200;
        /// <summary>
        /// Holds -1 until the server replies, then the reply's ErrorCode, which is read as a
        /// JobCheckResult.
        /// </summary>
        private int serverReturnCode;

        private readonly IDataProviderClient serverRequests;
        /// <summary>
        /// May be null; it is invoked with ?. so a missing handler is skipped.
        /// </summary>
        private readonly Action<IDataProviderResult<SafeRecordset>> resultHandler;

        public JobCheckResult CheckResult
        {
            // The raw code is cast without validation. Before any reply this yields
            // (JobCheckResult)-1, because C# allows enum values that no member defines.
            get { return (JobCheckResult) this.serverReturnCode; }
        }

        public WaitForPreliminaryJobChecks(int jobNumber, IDataProviderClient dataProviderClient,
            Action<IDataProviderResult<SafeRecordset>> resultHandler)
        {
            // Initialize has to come first because it creates view, which the PollRate assignment
            // below uses.
            Initialize(LangStrings.WaitForPreliminaryJobChecksTitle, LangStrings.WaitForPreliminaryJobChecksWaitTitle, LangStrings.WaitForPreliminaryJobChecksProgress);

            this.jobNumber = jobNumber;
            this.serverRequests = dataProviderClient;
            this.resultHandler = resultHandler;
            this.currentState = JobCheckState.NoRequestSent;
            this.view.PollRate = pollRate;
            this.serverReturnCode = -1;


            Logger.Debug("WaitForPreliminaryJobChecks : created");
        }

        /// <summary>
        /// Runs as an unawaited async void, so the caller returns before the reply arrives. The
        /// outcome reaches BackgroundWorkerOnWorking only through currentState and
        /// serverReturnCode.
        /// </summary>
        private async void MakePreTypeRequest()
        {
            Logger.Info($"Performing Preliminarily job checks on job {this.jobNumber}");
            this.currentState = JobCheckState.RequestPending;

            // The result is disposed when this block ends, so resultHandler has to finish using it
            // during its call.
            using (var result = await this.serverRequests.GetPreTypeCheckAsync(this.jobNumber))
            {
                this.serverReturnCode = result.ErrorCode;
                int progress = 80;

                this.view.MarqueeMode(false);
                // Passed by ref, so progress must be a local variable rather than a literal. The
                // 80 here and the 100 below follow the 50 reported in BackgroundWorkerOnStart.
                this.view.ReportProgress(ref progress, ref this.jobNumber);

                // Runs before the state changes, so BackgroundWorkerOnWorking cannot report
                // completion while the handler is still running.
                this.resultHandler?.Invoke(result);

                progress = 100;
                this.view.ReportProgress(ref progress, ref this.jobNumber);

                // Set last so the stored code and the handler's work are in place before
                // BackgroundWorkerOnWorking reads them.
                this.currentState = JobCheckState.RequestRecived;
            }
        }

        /// <summary>
        /// Reports 50 in marquee mode and starts the request. It returns false without sending
        /// anything when no data provider client was given.
        /// </summary>
        internal override bool BackgroundWorkerOnStart(object sender, DoWorkEventArgs args)
        {
            Logger.Debug("WaitForPreliminaryJobChecks : BackgroundWorkerOnStart");

            int progress = 50;
            this.view.MarqueeMode(true);
            this.view.ReportProgress(ref progress, ref this.jobNumber);

            if (this.serverRequests == null) return false;
            MakePreTypeRequest();
            return true;
        }

        internal override void BackgroundWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            Logger.Debug("WaitForPreliminaryJobChecks : BackgroundWorkerOnRunWorkerCompleted");

            // Error is tested before Cancelled and before Result, because BackgroundWorker's
            // RunWorkerCompletedEventArgs throws on reading Result after an error or a
            // cancellation.
            if (args.Error != null)
            {
                this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Error);
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in preliminary checks", args.Error);
                Close();
                return;
            }

            if (args.Cancelled)
            {
                Logger.Info("User cancelled job preliminarily checks");
                Close();
                return;
            }

            // Result comes from BackgroundWorkerOnWorking. For example, a server ErrorCode that
            // matches no case below lands in the default branch.
            var jobCheckResult = (JobCheckResult) args.Result;
            switch (jobCheckResult)
            {
                // Each failure case shows a localized message with the job number, logs the raw
                // server code and ends with Failed, except RequestFailed, which ends with Error.
                case JobCheckResult.JobNotWaitingForTypingOrInPersonalQueue:
                    this.view.ErrorMessageBox(string.Format(LangStrings.ServerErrorsJobInWrongStatus, this.jobNumber));
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - Job Not Waiting For Typing Or In Personal Queue", this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
                    Close();
                    break;
                case JobCheckResult.JobNotInYourPersonalQueue:
                    this.view.ErrorMessageBox(string.Format(LangStrings.CannotStartJobNotInYourQueueOrSharedQueueError, this.jobNumber));
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - Job Not In Your Personal Queue", this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
                    Close();
                    break;
                case JobCheckResult.JobInWrongStatus:
                    this.view.ErrorMessageBox(string.Format(LangStrings.ServerErrorsJobInWrongStatus, this.jobNumber));
                    Logger.Debug(
                        string.Format(
                            "Preliminarily job checks failed for the following reason: Server Error {0} - Job In Wrong Status",
                            this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
                    Close();
                    break;
                case JobCheckResult.NotInTypistGroupForJob:
                    this.view.ErrorMessageBox(string.Format(LangStrings.ServerErrorsJobMovedToADifferentTypingGroup,this.jobNumber));
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - Job In Wrong Status", this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
                    Close();
                    break;
                case JobCheckResult.NoAccessRightsToJob:
                    this.view.ErrorMessageBox(string.Format(LangStrings.ServerErrorsJobAccessRightHaveBeenChanged, this.jobNumber));
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - No Access Rights To Job", this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
                    Close();
                    break;
                case JobCheckResult.JobsVoiceNotFound:
                    this.view.ErrorMessageBox(string.Format(LangStrings.ServerErrorsJobVoiceDataNotFound, this.jobNumber));
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - Job audio data was not found on the server", this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);
                    Close();
                    break;
                case JobCheckResult.RequestFailed:
                    this.view.ErrorMessageBox(string.Format(LangStrings.ServerErrorsUnhandledError, this.serverReturnCode, LangStrings.ServerErrorsServerTypeError));
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - Request to server Failed", this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Error);
                    Close();
                    break;
                case JobCheckResult.CheckPassed:
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Success);
                    Logger.Debug("Preliminarily job checks passed");
                    Close();
                    break;
                case JobCheckResult.UserCancelledCheck:
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Check was aborted prematurely "
                        , this.serverReturnCode));
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Cancelled);
                    Close();
                    break;
                // Treated as a pass: the dialog result is Success and no message is shown.
                case JobCheckResult.LocalJobDataStale:
                    Logger.Debug("Preliminarily job checks passed but detected stale data, attempting to merge latest data");
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Success);
                    Close();
                    break;
                // Any code without its own case shows the raw code as "Server Error: n", but the
                // dialog result is still set to Success.
                default:
                    Logger.Debug(string.Format("Preliminarily job checks failed for the following reason: Server Error {0} - Unhandled error", this.serverReturnCode));
                    this.view.BackgroundWorkerError("Server Error: " + this.serverReturnCode);
                    this.view.SetWaitForActionDialogResult(WaitForActionDialogResult.Success);
                    this.view.BackgroundWorkerError("Server Error: " + this.serverReturnCode);
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Returns false while the request is unsent or pending. Once the state changes it sets
        /// Result, using RequestFailed for a failed state and otherwise the stored server code cast
        /// to JobCheckResult.
        /// </summary>
        internal override bool BackgroundWorkerOnWorking(object sender, DoWorkEventArgs args)
        {
            if (this.currentState == JobCheckState.RequestPending ||
                this.currentState == JobCheckState.NoRequestSent) return false;
            if (this.currentState == JobCheckState.RequestFailed)
                args.Result = JobCheckResult.RequestFailed;
            else
                args.Result = (JobCheckResult) this.serverReturnCode;
            return true;
        }

        internal override void BackgroundWorkerCanceled(object sender, DoWorkEventArgs args)
        {
            // Uses the same -1 that serverReturnCode holds before any reply.
            args.Result = -1;
        }
    }
}
