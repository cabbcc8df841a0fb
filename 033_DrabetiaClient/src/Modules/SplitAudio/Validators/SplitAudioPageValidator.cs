/*
 * Cross-field check for the split page: the start position plus either the child length or the
 * number of children must stay below the job length. Which sum is used depends on which editor is
 * enabled. The check is skipped while the start editor is disabled, or while both child editors
 * are.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Models;
using DrabeTia.Client.Properties;
using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    public class SplitAudioPageValidator
    {
        readonly ISplitAudioModel splitAudioModel;
        readonly Control startPositionControl, childLengthControl, numberOfChildrenControl;
        /// <summary>
        /// Set only on failure and never cleared, so it means something only after Validate returns
        /// false.
        /// </summary>
        public string ErrorText;

        public SplitAudioPageValidator(ISplitAudioModel splitAudioModel,
                                       Control startPositionControl, Control childLengthControl,
                                       Control numberOfChildrenControl)
        {
            this.splitAudioModel = splitAudioModel;
            this.startPositionControl = startPositionControl;
            this.childLengthControl = childLengthControl;
            this.numberOfChildrenControl = numberOfChildrenControl;
            ErrorText = "";
        }

        public bool Validate()
        {
            try
            {
                if (!startPositionControl.Enabled) return true;
                if (!childLengthControl.Enabled && !numberOfChildrenControl.Enabled) return true;
                //cannot audio split and only creating 1 job!!!!
                if (childLengthControl.Enabled)
                {
                    // Example: a 60-unit job starting at 30 with a child length of 30 sums to 60
                    // and fails; a child length of 29 passes.
                    if ((splitAudioModel.NewStartSplitPosition + splitAudioModel.ChildLength) >= splitAudioModel.JobLength)
                    {
                        ErrorText = Properties.Resources.SplitJobOnlyOneJobCreatedError;
                        return false;
                    }
                }
                else
                {
                    // Here the child count is added to the start position, so a 60-unit job
                    // starting at 55 allows at most 4 children.
                    if ((splitAudioModel.NewStartSplitPosition + splitAudioModel.NumberOfChildren) >= splitAudioModel.JobLength)
                    {
                        ErrorText = Properties.Resources.NumberOfChildrenTooManyForLength;
                        return false;
                    }
                }
                return true;
            }
            catch (FormatException)
            {
                ErrorText = Properties.Resources.TextIncorrectFormat;
                return false;
            }           
        }
    }
}
