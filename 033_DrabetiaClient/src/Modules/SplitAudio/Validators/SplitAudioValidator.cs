/*
 * One validation rule shared by the overlap, start-position, child-count and child-length editors.
 * Validate finds which editor is being checked and runs that editor's own rule against the
 * matching model property. For the three split-shape editors it then runs the cross-field page
 * check. The first failure copies its sub-rule's message into ErrorText, and success clears it.
 * The passed value is not used, so the model must already hold the edited value when validation
 * runs.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Validators
{
    public class SplitAudioValidator : ValidationRule
    {
        SplitAudioSplitFromPositionTimeValidator splitAudioSplitFromPositionTimeValidator;
        SplitAudioChildLengthValidator splitAudioChildLengthValidator;
        SplitAudioOverlapValidator splitAudioOverlapValidator;
        SplitAudioChildValidator splitAudioChildValidator;
        SplitAudioPageValidator splitAudioPageValidator;
        readonly ISplitAudioModel model;
        readonly TimeEdit txtFromPosition, txtChildLength;
        readonly SpinEdit txtNumChildren, txtOverlapSec;

        /// <summary>
        /// The field rules receive a copy of model.JobLength taken now, while the page rule keeps
        /// the model itself and sees its current values.
        /// </summary>
        public SplitAudioValidator(ISplitAudioModel model, TimeEdit txtFromPosition, TimeEdit txtChildLength, SpinEdit txtNumChildren, SpinEdit txtOverlapSec)
        {
            splitAudioOverlapValidator =new SplitAudioOverlapValidator(model.JobLength);
            splitAudioSplitFromPositionTimeValidator = new SplitAudioSplitFromPositionTimeValidator(model.JobLength);
            splitAudioChildValidator = new SplitAudioChildValidator(model.JobLength);
            splitAudioChildLengthValidator = new SplitAudioChildLengthValidator(model.JobLength);
            splitAudioPageValidator = new SplitAudioPageValidator(model,txtFromPosition,txtChildLength,txtNumChildren);
            this.model = model;
            this.txtFromPosition = txtFromPosition;
            this.txtChildLength = txtChildLength;
            this.txtNumChildren = txtNumChildren;
            this.txtOverlapSec = txtOverlapSec;
        }

        public override bool Validate(Control control, object value)
        {
            // Equals on these controls matches the exact editor instance, so only the branch for
            // the editor under validation can fire.
            if (control.Equals(txtOverlapSec) && !splitAudioOverlapValidator.Validate(txtOverlapSec, model.Overlap))
            {
                ErrorText = splitAudioOverlapValidator.ErrorText;
                return false;
            }
            if (control.Equals(txtFromPosition) &&
                !splitAudioSplitFromPositionTimeValidator.Validate(txtFromPosition, model.NewStartSplitPositionDateTimeFormat))
            {
                ErrorText = splitAudioSplitFromPositionTimeValidator.ErrorText;
                return false;
            }
            if (control.Equals(txtNumChildren) && !splitAudioChildValidator.Validate(txtNumChildren, model.NumberOfChildren))
            {
                ErrorText = splitAudioChildValidator.ErrorText;
                return false;
            }
            if (control.Equals(txtChildLength) &&
                !splitAudioChildLengthValidator.Validate(txtChildLength, model.ChildLengthDateTimeFormat))
            {
                ErrorText = splitAudioChildLengthValidator.ErrorText;
                return false;
            }
            // Overlap is left out because it does not enter the page rule's sums; the page rule
            // runs only after the editor's own rule has passed.
            if (control.Equals(txtChildLength) || control.Equals(txtNumChildren) || control.Equals(txtFromPosition))
            {
                if (!splitAudioPageValidator.Validate())
                {
                    ErrorText = splitAudioPageValidator.ErrorText;
                    return false;
                }
            }
            // Also reached for a control that matches none of the four editors, so such a control
            // always validates.
            ErrorText = "";
            return true;
        }
    }
}
