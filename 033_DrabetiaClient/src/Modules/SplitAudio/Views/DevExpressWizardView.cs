/*
 * Adapts a DevExpress WizardControl to IWizardView, so code that only sees that interface can read
 * and set the wizard's selected page, help text, help visibility and next text. Each property
 * passes straight through to the control given to the constructor, and this class stores no state
 * of its own.
 */
using DevExpress.XtraWizard;

namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    internal class DevExpressWizardView : IWizardView
    {
        /// <summary>
        /// Every property reads or writes this control with no null check, so the constructor must
        /// receive a non-null control.
        /// </summary>
        private readonly WizardControl control;

        public DevExpressWizardView(WizardControl control)
        {
            this.control = control;
        }

        /// <summary>
        /// Setting this changes the page through the control's own setter.
        /// </summary>
        public int SelectedPageIndex
        {
            get
            {
                return control.SelectedPageIndex;
            }
            set
            {
                control.SelectedPageIndex = value;
            }
        }

        public string HelpText
        {
            get
            {
                return control.HelpText;
            }
            set
            {
                control.HelpText = value;
            }
        }

        public bool HelpVisible
        {
            get
            {
                return control.HelpVisible;
            }
            set
            {
                control.HelpVisible = value;
            }
        }

        public void NextPage(bool isCancelled)
        {
        }

        public void PrevPage(bool isCancelled)
        {
        }

        public string NextText
        {
            get
            {
                return control.NextText;
            }
            set
            {
                control.NextText = value;
            }
        }
    }
}
