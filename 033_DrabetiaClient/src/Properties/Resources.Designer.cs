//------------------------------------------------------------------------------
// Strongly typed access to the resources of Properties/Resources.resx, in the form the resource code generator writes.
//------------------------------------------------------------------------------

namespace DrabeTia.Client.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DrabeTia.Client.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        internal static string Advanced {
            get {
                return ResourceManager.GetString("Advanced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The split could not get its finish event..
        /// </summary>
        internal static string CannotGetFinishEvent {
            get {
                return ResourceManager.GetString("CannotGetFinishEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A speech recognition job cannot be split..
        /// </summary>
        internal static string CantSplitSpeechRecJob {
            get {
                return ResourceManager.GetString("CantSplitSpeechRecJob", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The length of each part must be at least one second..
        /// </summary>
        internal static string ChildLengthLessThanOne {
            get {
                return ResourceManager.GetString("ChildLengthLessThanOne", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A confidential job cannot be split..
        /// </summary>
        internal static string ConfidentialJobSplitError {
            get {
                return ResourceManager.GetString("ConfidentialJobSplitError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This hot key is already registered by another program..
        /// </summary>
        internal static string HotKeyValidationAlreadyRegistered {
            get {
                return ResourceManager.GetString("HotKeyValidationAlreadyRegistered", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This hot key is already used for another command..
        /// </summary>
        internal static string HotKeyValidationClashes {
            get {
                return ResourceManager.GetString("HotKeyValidationClashes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This is not a valid hot key..
        /// </summary>
        internal static string HotKeyValidationInvalid {
            get {
                return ResourceManager.GetString("HotKeyValidationInvalid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This key combination cannot be used as a hot key..
        /// </summary>
        internal static string HotKeyValidationInvalidCombination {
            get {
                return ResourceManager.GetString("HotKeyValidationInvalidCombination", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A job shorter than 10 seconds cannot be split..
        /// </summary>
        internal static string JobLessThan10Seconds {
            get {
                return ResourceManager.GetString("JobLessThan10Seconds", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Only a job in your queue or waiting for a typist can be split..
        /// </summary>
        internal static string JobNotInQueueOrWaitingTypist {
            get {
                return ResourceManager.GetString("JobNotInQueueOrWaitingTypist", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Job {0} was split into {1} parts..
        /// </summary>
        internal static string JobWasSplitInParts {
            get {
                return ResourceManager.GetString("JobWasSplitInParts", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The new jobs {0} are in {1}..
        /// </summary>
        internal static string LocationOfChildren {
            get {
                return ResourceManager.GetString("LocationOfChildren", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An error occurred on the server while splitting the job..
        /// </summary>
        internal static string MWSErrorWhileSplitting {
            get {
                return ResourceManager.GetString("MWSErrorWhileSplitting", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap MinusBox {
            get {
                object obj = ResourceManager.GetObject("MinusBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The split audio view has no model..
        /// </summary>
        internal static string ModelNullError {
            get {
                return ResourceManager.GetString("ModelNullError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There are too many parts for the length of the job..
        /// </summary>
        internal static string NumberOfChildrenTooManyForLength {
            get {
                return ResourceManager.GetString("NumberOfChildrenTooManyForLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A job that is a part of a split job cannot be split again..
        /// </summary>
        internal static string ParentChildCantSplit {
            get {
                return ResourceManager.GetString("ParentChildCantSplit", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap PauseNormal {
            get {
                object obj = ResourceManager.GetObject("PauseNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Play1Normal {
            get {
                object obj = ResourceManager.GetObject("Play1Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Play2Normal {
            get {
                object obj = ResourceManager.GetObject("Play2Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap RejectJob_16x16 {
            get {
                object obj = ResourceManager.GetObject("RejectJob_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SeekBackNormal_16x16 {
            get {
                object obj = ResourceManager.GetObject("SeekBackNormal_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SeekForwardNormal_16x16 {
            get {
                object obj = ResourceManager.GetObject("SeekForwardNormal_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SkanBackNormal_16x16 {
            get {
                object obj = ResourceManager.GetObject("SkanBackNormal_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SkanForwardNormal_16x16 {
            get {
                object obj = ResourceManager.GetObject("SkanForwardNormal_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SplashScreen {
            get {
                object obj = ResourceManager.GetObject("SplashScreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Split.
        /// </summary>
        internal static string Split {
            get {
                return ResourceManager.GetString("Split", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Split complete.
        /// </summary>
        internal static string SplitAudioController_SplitComplete {
            get {
                return ResourceManager.GetString("SplitAudioController_SplitComplete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Split audio.
        /// </summary>
        internal static string SplitAudioTitle {
            get {
                return ResourceManager.GetString("SplitAudioTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Split audio (advanced).
        /// </summary>
        internal static string SplitAudioTitleAdvanced {
            get {
                return ResourceManager.GetString("SplitAudioTitleAdvanced", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Split job {0} ({1}).
        /// </summary>
        internal static string SplitAudioViewFormTitle {
            get {
                return ResourceManager.GetString("SplitAudioViewFormTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to These settings would create only one job..
        /// </summary>
        internal static string SplitJobOnlyOneJobCreatedError {
            get {
                return ResourceManager.GetString("SplitJobOnlyOneJobCreatedError", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap TextEditor_01_16x16 {
            get {
                object obj = ResourceManager.GetObject("TextEditor_01_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TextEditor_02_16x16 {
            get {
                object obj = ResourceManager.GetObject("TextEditor_02_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value is not in the correct format..
        /// </summary>
        internal static string TextIncorrectFormat {
            get {
                return ResourceManager.GetString("TextIncorrectFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The time is not in the correct format (hh:mm:ss)..
        /// </summary>
        internal static string TimeTextIncorrectFormat {
            get {
                return ResourceManager.GetString("TimeTextIncorrectFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value cannot be less than two..
        /// </summary>
        internal static string ValueLessThanTwo {
            get {
                return ResourceManager.GetString("ValueLessThanTwo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value cannot be greater than 30..
        /// </summary>
        internal static string ValueNotGreaterThan30 {
            get {
                return ResourceManager.GetString("ValueNotGreaterThan30", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value cannot be greater than the length of the job..
        /// </summary>
        internal static string ValueNotGreaterThanJobLength {
            get {
                return ResourceManager.GetString("ValueNotGreaterThanJobLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value cannot be negative..
        /// </summary>
        internal static string ValueNotNegative {
            get {
                return ResourceManager.GetString("ValueNotNegative", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value is too high..
        /// </summary>
        internal static string ValueTooHigh {
            get {
                return ResourceManager.GetString("ValueTooHigh", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The split audio controller has no view..
        /// </summary>
        internal static string ViewNullError {
            get {
                return ResourceManager.GetString("ViewNullError", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap arrow_right_green_16x16 {
            get {
                object obj = ResourceManager.GetObject("arrow_right_green_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bookmark_add {
            get {
                object obj = ResourceManager.GetObject("bookmark_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bookmark_delete {
            get {
                object obj = ResourceManager.GetObject("bookmark_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bookmark_delete_all {
            get {
                object obj = ResourceManager.GetObject("bookmark_delete_all", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bookmark_down {
            get {
                object obj = ResourceManager.GetObject("bookmark_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bookmark_up {
            get {
                object obj = ResourceManager.GetObject("bookmark_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap delete_16x16 {
            get {
                object obj = ResourceManager.GetObject("delete_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap document_exchange {
            get {
                object obj = ResourceManager.GetObject("document_exchange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap document_ok_16x16 {
            get {
                object obj = ResourceManager.GetObject("document_ok_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap folder_add_16x16 {
            get {
                object obj = ResourceManager.GetObject("folder_add_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap folder_delete_16x16 {
            get {
                object obj = ResourceManager.GetObject("folder_delete_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap folder_document_16x16 {
            get {
                object obj = ResourceManager.GetObject("folder_document_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap form_blue_16x16 {
            get {
                object obj = ResourceManager.GetObject("form_blue_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap text_loudspeaker {
            get {
                object obj = ResourceManager.GetObject("text_loudspeaker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
