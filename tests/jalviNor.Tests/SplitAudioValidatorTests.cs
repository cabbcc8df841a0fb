using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Validators;
using Resources = DrabeTia.Client.Properties.Resources;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// The split-audio field rules, called the way SplitAudioValidator calls them: with the dialog's
    /// editor and the model's value.
    /// </summary>
    public class SplitAudioValidatorTests
    {
        /// <summary>
        /// Validate takes the editor for its Enabled state and the value separately. Fresh editors
        /// are therefore enough.
        /// </summary>
        private readonly SpinEdit numberOfChildren = new SpinEdit();
        private readonly SpinEdit overlap = new SpinEdit();
        private readonly TimeEdit childLength = new TimeEdit();

        [Fact]
        public void TheModelsDefaultsPassForAnHourLongJob()
        {
            // The defaults are checked against a job 3600 s long.
            var model = new SplitAudioModel(4711, 3600);
            Assert.True(new SplitAudioChildValidator(model.JobLength).Validate(numberOfChildren, model.NumberOfChildren));
            Assert.True(new SplitAudioOverlapValidator(model.JobLength).Validate(overlap, model.Overlap));
            Assert.True(new SplitAudioChildLengthValidator(model.JobLength).Validate(childLength, model.ChildLengthDateTimeFormat));
        }

        [Fact]
        public void ChildCountMustBeTwoAndLeaveASecondEach()
        {
            var rule = new SplitAudioChildValidator(10);
            Assert.False(rule.Validate(numberOfChildren, 1));
            Assert.Equal(Resources.ValueLessThanTwo, rule.ErrorText);
            // Nine children for a 10 s job are already too many.
            Assert.False(rule.Validate(numberOfChildren, 9));
            Assert.Equal(Resources.NumberOfChildrenTooManyForLength, rule.ErrorText);
            // Text that is not a number is reported as a format error rather than thrown.
            Assert.False(rule.Validate(numberOfChildren, "two"));
            Assert.Equal(Resources.TextIncorrectFormat, rule.ErrorText);
        }

        [Fact]
        public void OverlapIsAtMostThirtySecondsAndShorterThanTheJob()
        {
            // 31 s is over the limit even when the job is an hour long.
            Assert.False(new SplitAudioOverlapValidator(3600).Validate(overlap, 31));
            var rule = new SplitAudioOverlapValidator(20);
            // An overlap equal to the job length is refused.
            Assert.False(rule.Validate(overlap, 20));
            Assert.Equal(Resources.ValueNotGreaterThanJobLength, rule.ErrorText);
        }

        [Fact]
        public void ADisabledFieldIsNotChecked()
        {
            overlap.Enabled = false;
            // A disabled editor passes even a negative overlap.
            Assert.True(new SplitAudioOverlapValidator(3600).Validate(overlap, -1));
        }
    }
}
