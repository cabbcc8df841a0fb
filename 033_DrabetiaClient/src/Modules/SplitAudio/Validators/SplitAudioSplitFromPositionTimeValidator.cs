/*
 * Validation rule for the split start-time editor: disabled editors pass, and an enabled one must
 * convert to a value from 0 up to the job length minus 2. A negative result or unparseable text
 * gets the time-format message.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    internal class SplitAudioSplitFromPositionTimeValidator : ValidationRule
    {
        readonly int jobLength;

        public SplitAudioSplitFromPositionTimeValidator(int jobLength)
        {
            this.jobLength = jobLength;
        }

        public override bool Validate(Control control, object value)
        {
            try
            {
                var isValidated = true;
                //basic validation only
                if (!control.Enabled) return true;
                int startPosition = TimeHelperMethods.GetSecondsFromDateTime(Convert.ToDateTime(value));
                // Unlike the child length, zero is accepted here; for a 60-unit job the start may
                // be anywhere from 0 to 58.
                if (startPosition < 0)
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.TimeTextIncorrectFormat;
                }
                else if (startPosition > (jobLength - 2))
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.ValueTooHigh;
                }
                return isValidated;
            }
            catch (FormatException)
            {
                ErrorText = Properties.Resources.TimeTextIncorrectFormat;
                return false;
            }           
        }
    }
}
