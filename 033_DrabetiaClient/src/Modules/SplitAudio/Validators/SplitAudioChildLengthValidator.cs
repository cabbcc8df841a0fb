/*
 * DevExpress validation rule for the child-length time editor. It converts the entered time with
 * GetSecondsFromDateTime and accepts values from 1 up to the job length minus 2, while disabled
 * editors pass unchecked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    internal class SplitAudioChildLengthValidator : ValidationRule
    {
        readonly int jobLength;

        public SplitAudioChildLengthValidator(int jobLength)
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
                int childLength = TimeHelperMethods.GetSecondsFromDateTime(Convert.ToDateTime(value));
                // A negative result is reported as a format error; zero falls to the next branch
                // and gets the less-than-one message.
                if (childLength < 0)
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.TimeTextIncorrectFormat;
                }
                else if (childLength < 1)
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.ChildLengthLessThanOne;
                }
                else if (childLength > (jobLength - 2))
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
