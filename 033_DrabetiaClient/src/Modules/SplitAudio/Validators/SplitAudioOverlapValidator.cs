/*
 * Validation rule for the overlap editor: disabled editors pass, and an enabled one needs an
 * integer from 0 to 30 that is also below the job length.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Properties;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    public class SplitAudioOverlapValidator : ValidationRule
    {
        /// <summary>
        /// Captured once in the constructor, so later changes to the model's job length do not
        /// reach this rule.
        /// </summary>
        private int jobLength;
        public SplitAudioOverlapValidator(int jobLength)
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
                if (val < 0)
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.ValueNotNegative;
                }
                else if (val > 30)
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.ValueNotGreaterThan30;
                }
                else if (val > (jobLength - 1))
                {
                    isValidated = false;
                    ErrorText = Properties.Resources.ValueNotGreaterThanJobLength;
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
