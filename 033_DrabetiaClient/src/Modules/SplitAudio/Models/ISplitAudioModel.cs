/*
 * Describes the state of the split-audio form: job length, split position, child count and length,
 * overlap, title and confirmation text, together with six option enums. Each enum property has a
 * matching int property, and several lengths and positions also have DateTime or string forms.
 * InitializeDefaults is the only method.
 */
using System;

namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    public interface ISplitAudioModel
    {
        int JobLength { get; set; }
        /// <summary>
        /// NewStartSplitPosition and ChildLength are get-only, so callers cannot assign them
        /// through this interface.
        /// </summary>
        int NewStartSplitPosition { get; }
        int NumberOfChildren { get; set; }
        int ChildLength { get; }
        int Overlap { get; set; }
        string FormTitle { get; set; }

        SplittingMethodEnum SplittingMethod { get; set; }
        SplittingPositionEnum SplittingPosition { get; set; }
        CompleteParentJobOptionEnum CompleteParentJobOption { get; set; }
        MoveParentJobOptionEnum MoveParentJobOption { get; set; }
        ChildJobLocationEnum ChildJobLocation { get; set; }
        SimpleSplitOptionEnum SimpleSplitOption { get; set; }
        DateTime NewStartSplitPositionDateTimeFormat { get; set; }
        string JobLengthTimeFormat { get; set; }
        DateTime ChildLengthDateTimeFormat { get; set; }
        int JobNumber { get; set; }
        string ConfirmationMessage { get; set; }

        void InitializeDefaults();

        /// <summary>
        /// An enum's underlying value is an int. For example, CompleteParentJobOptionEnum.Never
        /// converts to 3, not 2.
        /// </summary>
        int SplittingMethodInt { get; set; }
        int SplittingPositionInt { get; set; }
        int CompleteParentJobOptionInt { get; set; }
        int MoveParentJobOptionInt { get; set; }
        int ChildJobLocationInt { get; set; }
        int SimpleSplitOptionInt { get; set; }
        bool PoReview { get; set; }
    }

    public enum SplittingMethodEnum
    {
        NumberOfChildren,
        ChildLength
    }

    public enum SplittingPositionEnum
    {
        WholeJob,
        FromPosition
    }

    public enum CompleteParentJobOptionEnum
    {
        Now,
        WhenChildrenComplete,
        /// <summary>
        /// Never is fixed at 3, so the values are 0, 1 and 3. Casting 2 to this enum gives a value
        /// with no name.
        /// </summary>
        Never = 3
    }

    /// <summary>
    /// This enum has the same members as ChildJobLocationEnum, but the two are distinct types, so
    /// moving a value between them needs an explicit cast.
    /// </summary>
    public enum MoveParentJobOptionEnum
    {
        MyJobs,
        SharedJobs
    }

    public enum ChildJobLocationEnum
    {
        MyJobs,
        SharedJobs
    }

    public enum SimpleSplitOptionEnum
    {
        SimpleSplitIntoTwo,
        SimpleSplitIntoThree
    }
}
