//------------------------------------------------------------------------------
// Strongly typed access to the strings of Resources/LangStrings.resx (a format method for each string that takes arguments), in the form the resource code generator writes.
//------------------------------------------------------------------------------

namespace DrabeTia.Client.Resources {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LangStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LangStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DrabeTia.Client.Resources.LangStrings", typeof(LangStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Behaviour.
        /// </summary>
        internal static string Behaviour {
            get {
                return ResourceManager.GetString("Behaviour", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Momentary.
        /// </summary>
        internal static string ButtonBehaviorMomentary {
            get {
                return ResourceManager.GetString("ButtonBehaviorMomentary", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Toggle.
        /// </summary>
        internal static string ButtonBehaviorToggle {
            get {
                return ResourceManager.GetString("ButtonBehaviorToggle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Trigger.
        /// </summary>
        internal static string ButtonBehaviorTrigger {
            get {
                return ResourceManager.GetString("ButtonBehaviorTrigger", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        internal static string ButtonPlayDisplayName {
            get {
                return ResourceManager.GetString("ButtonPlayDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play voice note.
        /// </summary>
        internal static string ButtonPlayVoiceNote {
            get {
                return ResourceManager.GetString("ButtonPlayVoiceNote", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        internal static string ButtonStopDisplayName {
            get {
                return ResourceManager.GetString("ButtonStopDisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop voice note.
        /// </summary>
        internal static string ButtonStopVoiceNote {
            get {
                return ResourceManager.GetString("ButtonStopVoiceNote", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Job {0} cannot be started: it is not in your queue or the shared queue..
        /// </summary>
        internal static string CannotStartJobNotInYourQueueOrSharedQueueError {
            get {
                return ResourceManager.GetString("CannotStartJobNotInYourQueueOrSharedQueueError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A completed job can only move back to its original typist and typing group..
        /// </summary>
        internal static string CompletedJobsCanOnlyMoveBackToOriginalTypistAndGroup {
            get {
                return ResourceManager.GetString("CompletedJobsCanOnlyMoveBackToOriginalTypistAndGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The job is confidential..
        /// </summary>
        internal static string ConfidentialJobError {
            get {
                return ResourceManager.GetString("ConfidentialJobError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to complete this job?.
        /// </summary>
        internal static string ConfirmCompleteJob {
            get {
                return ResourceManager.GetString("ConfirmCompleteJob", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete this attachment?.
        /// </summary>
        internal static string ConfirmDeleteAttachment {
            get {
                return ResourceManager.GetString("ConfirmDeleteAttachment", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to mark this document as incomplete?.
        /// </summary>
        internal static string ConfirmDocumentIncomplete {
            get {
                return ResourceManager.GetString("ConfirmDocumentIncomplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected shortcuts?.
        /// </summary>
        internal static string ConfirmShortcutDeletion {
            get {
                return ResourceManager.GetString("ConfirmShortcutDeletion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirmation.
        /// </summary>
        internal static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The attachment could not be deleted..
        /// </summary>
        internal static string CouldNotDeleteAttachmentError {
            get {
                return ResourceManager.GetString("CouldNotDeleteAttachmentError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected mappings?.
        /// </summary>
        internal static string DeviceMappingConfirmDeleteSelectedMappings {
            get {
                return ResourceManager.GetString("DeviceMappingConfirmDeleteSelectedMappings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string DeviceMappingCustomColumnDefault {
            get {
                return ResourceManager.GetString("DeviceMappingCustomColumnDefault", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The bookmark could not be added..
        /// </summary>
        internal static string ErrorAddingBookmark {
            get {
                return ResourceManager.GetString("ErrorAddingBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The bookmark could not be deleted..
        /// </summary>
        internal static string ErrorDeletingBookmark {
            get {
                return ResourceManager.GetString("ErrorDeletingBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The bookmark could not be changed..
        /// </summary>
        internal static string ErrorEditingBookmark {
            get {
                return ResourceManager.GetString("ErrorEditingBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The options could not be saved..
        /// </summary>
        internal static string ErrorSavingOptions {
            get {
                return ResourceManager.GetString("ErrorSavingOptions", resourceCulture);
            }
        }

        /// <summary>
        ///   Formats the localized string "FileOpenWhileJobIncompleteWarningFormat" with its arguments.
        /// </summary>
        internal static string FileOpenWhileJobIncompleteWarningFormat(object arg0) {
            return string.Format(resourceCulture, ResourceManager.GetString("FileOpenWhileJobIncompleteWarningFormat", resourceCulture), arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to My jobs.
        /// </summary>
        internal static string FolderMyJobs {
            get {
                return ResourceManager.GetString("FolderMyJobs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shared jobs.
        /// </summary>
        internal static string FolderSharedJobs {
            get {
                return ResourceManager.GetString("FolderSharedJobs", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You do not have the rights for this..
        /// </summary>
        internal static string InsufficientUserRightsError {
            get {
                return ResourceManager.GetString("InsufficientUserRightsError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An internal error occurred..
        /// </summary>
        internal static string InternalError {
            get {
                return ResourceManager.GetString("InternalError", resourceCulture);
            }
        }

        /// <summary>
        ///   Formats the localized string "JobCannotBeChangedErrorFormat" with its arguments.
        /// </summary>
        internal static string JobCannotBeChangedErrorFormat(object arg0) {
            return string.Format(resourceCulture, ResourceManager.GetString("JobCannotBeChangedErrorFormat", resourceCulture), arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to The job cannot be moved..
        /// </summary>
        internal static string JobCannotBeMovedError {
            get {
                return ResourceManager.GetString("JobCannotBeMovedError", resourceCulture);
            }
        }

        /// <summary>
        ///   Formats the localized string "JobCannotBeMovedErrorFormat" with its arguments.
        /// </summary>
        internal static string JobCannotBeMovedErrorFormat(object arg0) {
            return string.Format(resourceCulture, ResourceManager.GetString("JobCannotBeMovedErrorFormat", resourceCulture), arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to The job data was not found..
        /// </summary>
        internal static string JobDataNotFoundError {
            get {
                return ResourceManager.GetString("JobDataNotFoundError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The job is not in the right status..
        /// </summary>
        internal static string JobInIncorrectStatusError {
            get {
                return ResourceManager.GetString("JobInIncorrectStatusError", resourceCulture);
            }
        }

        /// <summary>
        ///   Formats the localized string "JobInfoCaptionFormat" with its arguments.
        /// </summary>
        internal static string JobInfoCaptionFormat(object arg0, object arg1) {
            return string.Format(resourceCulture, ResourceManager.GetString("JobInfoCaptionFormat", resourceCulture), arg0, arg1);
        }

        /// <summary>
        ///   Looks up a localized string similar to The job was not found..
        /// </summary>
        internal static string JobNotFoundError {
            get {
                return ResourceManager.GetString("JobNotFoundError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New jobs.
        /// </summary>
        internal static string JobNotificationEmailSubject {
            get {
                return ResourceManager.GetString("JobNotificationEmailSubject", resourceCulture);
            }
        }

        /// <summary>
        ///   Formats the localized string "MaximumNumberOfBookmarksReachedFormat" with its arguments.
        /// </summary>
        internal static string MaximumNumberOfBookmarksReachedFormat(object arg0) {
            return string.Format(resourceCulture, ResourceManager.GetString("MaximumNumberOfBookmarksReachedFormat", resourceCulture), arg0);
        }

        /// <summary>
        ///   Looks up a localized string similar to You must be online to do this..
        /// </summary>
        internal static string MustBeOnlineToPerformThisActionError {
            get {
                return ResourceManager.GetString("MustBeOnlineToPerformThisActionError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (None).
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notification.
        /// </summary>
        internal static string Notification {
            get {
                return ResourceManager.GetString("Notification", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overdue: .
        /// </summary>
        internal static string NotifyOverdue {
            get {
                return ResourceManager.GetString("NotifyOverdue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Priority: .
        /// </summary>
        internal static string NotifyPriority {
            get {
                return ResourceManager.GetString("NotifyPriority", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to My jobs:.
        /// </summary>
        internal static string NotifyPrivate {
            get {
                return ResourceManager.GetString("NotifyPrivate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shared jobs:.
        /// </summary>
        internal static string NotifyPublic {
            get {
                return ResourceManager.GetString("NotifyPublic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Total: .
        /// </summary>
        internal static string NotifyTotal {
            get {
                return ResourceManager.GetString("NotifyTotal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select a sound file.
        /// </summary>
        internal static string OptionsSelectSoundFileDialogTitle {
            get {
                return ResourceManager.GetString("OptionsSelectSoundFileDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        internal static string PauseCaption {
            get {
                return ResourceManager.GetString("PauseCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        internal static string PlayCaption {
            get {
                return ResourceManager.GetString("PlayCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add bookmark.
        /// </summary>
        internal static string PlaybarAddBookmark {
            get {
                return ResourceManager.GetString("PlaybarAddBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Audio.
        /// </summary>
        internal static string PlaybarAudio {
            get {
                return ResourceManager.GetString("PlaybarAudio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Complete.
        /// </summary>
        internal static string PlaybarComplete {
            get {
                return ResourceManager.GetString("PlaybarComplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Corrected text.
        /// </summary>
        internal static string PlaybarCorrectedText {
            get {
                return ResourceManager.GetString("PlaybarCorrectedText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Correction complete.
        /// </summary>
        internal static string PlaybarCorrectionComplete {
            get {
                return ResourceManager.GetString("PlaybarCorrectionComplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        internal static string PlaybarEnd {
            get {
                return ResourceManager.GetString("PlaybarEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Forward.
        /// </summary>
        internal static string PlaybarForward {
            get {
                return ResourceManager.GetString("PlaybarForward", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incomplete.
        /// </summary>
        internal static string PlaybarIncomplete {
            get {
                return ResourceManager.GetString("PlaybarIncomplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next bookmark.
        /// </summary>
        internal static string PlaybarNextBookmark {
            get {
                return ResourceManager.GetString("PlaybarNextBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next job.
        /// </summary>
        internal static string PlaybarNextJob {
            get {
                return ResourceManager.GetString("PlaybarNextJob", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        internal static string PlaybarPlay {
            get {
                return ResourceManager.GetString("PlaybarPlay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        internal static string PlaybarPosition {
            get {
                return ResourceManager.GetString("PlaybarPosition", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Previous bookmark.
        /// </summary>
        internal static string PlaybarPreviousBookmark {
            get {
                return ResourceManager.GetString("PlaybarPreviousBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        internal static string PlaybarProperties {
            get {
                return ResourceManager.GetString("PlaybarProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove bookmark.
        /// </summary>
        internal static string PlaybarRemoveBookmark {
            get {
                return ResourceManager.GetString("PlaybarRemoveBookmark", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rewind.
        /// </summary>
        internal static string PlaybarRewind {
            get {
                return ResourceManager.GetString("PlaybarRewind", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string PlaybarStart {
            get {
                return ResourceManager.GetString("PlaybarStart", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The text has changed. Do you want to save it?.
        /// </summary>
        internal static string PromptToSaveAlteredFile {
            get {
                return ResourceManager.GetString("PromptToSaveAlteredFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The job has been reallocated to another typist..
        /// </summary>
        internal static string ReallocatedToAnotherTypist {
            get {
                return ResourceManager.GetString("ReallocatedToAnotherTypist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The recognised text file was not found..
        /// </summary>
        internal static string RecognisedTextXmlFileNotFound {
            get {
                return ResourceManager.GetString("RecognisedTextXmlFileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The access rights of job {0} have been changed..
        /// </summary>
        internal static string ServerErrorsJobAccessRightHaveBeenChanged {
            get {
                return ResourceManager.GetString("ServerErrorsJobAccessRightHaveBeenChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Job {0} is not in the right status..
        /// </summary>
        internal static string ServerErrorsJobInWrongStatus {
            get {
                return ResourceManager.GetString("ServerErrorsJobInWrongStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Job {0} has been moved to a different typing group..
        /// </summary>
        internal static string ServerErrorsJobMovedToADifferentTypingGroup {
            get {
                return ResourceManager.GetString("ServerErrorsJobMovedToADifferentTypingGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The voice data of job {0} was not found..
        /// </summary>
        internal static string ServerErrorsJobVoiceDataNotFound {
            get {
                return ResourceManager.GetString("ServerErrorsJobVoiceDataNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to server error.
        /// </summary>
        internal static string ServerErrorsServerTypeError {
            get {
                return ResourceManager.GetString("ServerErrorsServerTypeError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The server returned error {0} ({1})..
        /// </summary>
        internal static string ServerErrorsUnhandledError {
            get {
                return ResourceManager.GetString("ServerErrorsUnhandledError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This shortcut already exists..
        /// </summary>
        internal static string ShortcutAlreadyExists {
            get {
                return ResourceManager.GetString("ShortcutAlreadyExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The shortcut was not found..
        /// </summary>
        internal static string ShortcutNotFoundInGrid {
            get {
                return ResourceManager.GetString("ShortcutNotFoundInGrid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are the corrections complete?.
        /// </summary>
        internal static string SpeechRecConfirmCorrectionsComplete {
            get {
                return ResourceManager.GetString("SpeechRecConfirmCorrectionsComplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file could not be saved..
        /// </summary>
        internal static string SpeechRecErrorSavingFile {
            get {
                return ResourceManager.GetString("SpeechRecErrorSavingFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Corrected text.
        /// </summary>
        internal static string SpeechRecognitionCorrectedText {
            get {
                return ResourceManager.GetString("SpeechRecognitionCorrectedText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The program must be restarted for this change to take effect..
        /// </summary>
        internal static string SpeechRecognitionRestartRequired {
            get {
                return ResourceManager.GetString("SpeechRecognitionRestartRequired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The template manager is not configured..
        /// </summary>
        internal static string TemplateManagerNotConfiguredError {
            get {
                return ResourceManager.GetString("TemplateManagerNotConfiguredError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The template path is not configured. Do you want to set it now?.
        /// </summary>
        internal static string TemplatePathNotConfiguredPrompt {
            get {
                return ResourceManager.GetString("TemplatePathNotConfiguredPrompt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The typist settings could not be loaded..
        /// </summary>
        internal static string UnableToLoadTypistSettingsError {
            get {
                return ResourceManager.GetString("UnableToLoadTypistSettingsError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ValidEndpoint.
        /// </summary>
        internal static string ValidEndpoint {
            get {
                return ResourceManager.GetString("ValidEndpoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading job {0}....
        /// </summary>
        internal static string WaitForDownloadingJobsProgress {
            get {
                return ResourceManager.GetString("WaitForDownloadingJobsProgress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading jobs.
        /// </summary>
        internal static string WaitForDownloadingJobsTitle {
            get {
                return ResourceManager.GetString("WaitForDownloadingJobsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Waiting for the jobs to download.
        /// </summary>
        internal static string WaitForDownloadingJobsWaitTitle {
            get {
                return ResourceManager.GetString("WaitForDownloadingJobsWaitTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checking job {0}....
        /// </summary>
        internal static string WaitForPreliminaryJobChecksProgress {
            get {
                return ResourceManager.GetString("WaitForPreliminaryJobChecksProgress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checking the job.
        /// </summary>
        internal static string WaitForPreliminaryJobChecksTitle {
            get {
                return ResourceManager.GetString("WaitForPreliminaryJobChecksTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Waiting for the job checks.
        /// </summary>
        internal static string WaitForPreliminaryJobChecksWaitTitle {
            get {
                return ResourceManager.GetString("WaitForPreliminaryJobChecksWaitTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file name is not valid..
        /// </summary>
        internal static string WordExpanderExportBadFilename {
            get {
                return ResourceManager.GetString("WordExpanderExportBadFilename", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The shortcuts could not be exported..
        /// </summary>
        internal static string WordExpanderExportInternalError {
            get {
                return ResourceManager.GetString("WordExpanderExportInternalError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There are no shortcuts to export..
        /// </summary>
        internal static string WordExpanderExportNothingToExport {
            get {
                return ResourceManager.GetString("WordExpanderExportNothingToExport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file is not in the correct format..
        /// </summary>
        internal static string WordExpanderImportFileIncorrectFormatError {
            get {
                return ResourceManager.GetString("WordExpanderImportFileIncorrectFormatError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file is empty..
        /// </summary>
        internal static string WordExpanderImportFileIsEmpty {
            get {
                return ResourceManager.GetString("WordExpanderImportFileIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some shortcuts already exist and were not imported..
        /// </summary>
        internal static string WordExpanderImportFileSomeShortcutsAlreadyExist {
            get {
                return ResourceManager.GetString("WordExpanderImportFileSomeShortcutsAlreadyExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The shortcuts could not be imported..
        /// </summary>
        internal static string WordExpanderImportInternalError {
            get {
                return ResourceManager.GetString("WordExpanderImportInternalError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some of the data is not valid and was not imported..
        /// </summary>
        internal static string WordExpanderImportSomeDataInvalid {
            get {
                return ResourceManager.GetString("WordExpanderImportSomeDataInvalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file was not found..
        /// </summary>
        internal static string WordExpanderImporterFileNotFound {
            get {
                return ResourceManager.GetString("WordExpanderImporterFileNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shortcut.
        /// </summary>
        internal static string WordExpanderShortcut {
            get {
                return ResourceManager.GetString("WordExpanderShortcut", resourceCulture);
            }
        }
    }
}
