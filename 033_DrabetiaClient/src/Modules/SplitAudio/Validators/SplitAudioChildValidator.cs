/*
 * Validation rule for the number-of-children editor. A disabled editor passes; otherwise the value
 * must be an integer from 2 to the job length minus 2, and text that cannot be read as a number
 * gets the format message.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    internal class SplitAudioChildValidator : ValidationRule
    {
        readonly int jobLength;

        public SplitAudioChildValidator(int jobLength)
        {
            this.jobLength = jobLength;
        }

        public override bool Validate(Control control, object value)
        {
            try
            {
                //basic validation only
                if (!control.Enabled) return true;
                int val = Convert.ToInt32(value);
                var isValidated = true;
                // For a 10-unit job the accepted range is 2 to 8; a job shorter than 4 leaves no
                // valid count.
                if (val < 2)
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.ValueLessThanTwo;
                }
                else if (val > (jobLength-2))
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.NumberOfChildrenTooManyForLength;
                }
                return isValidated;
            }
            catch (FormatException)
            {
                ErrorText = Properties.Resources.TextIncorrectFormat;
                return false;
            }           
        }
    }
}
