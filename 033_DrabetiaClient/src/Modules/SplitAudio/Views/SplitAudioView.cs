/*
 * Runs a three-page wizard dialog for splitting an audio job, with its controls bound through a
 * binding source to an ISplitAudioModel. The first page offers a simple two-or-three-child choice,
 * and pressing Next there publishes a SplitAudioFinishEvent and closes the form. The Help button
 * jumps to the detailed page and enlarges the form. Radio handlers enable or disable dependent
 * inputs, and a validation provider checks the time and count editors, rechecking related editors
 * when one of them is validated. Set Model before calling SetupValidators, because the validator
 * is built from the current Model.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Modules.SplitAudio.Events;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Validators;
using DrabeTia.Client.Properties;
using DrabeTia.Libraries.Diagnostics;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    public partial class SplitAudioView : XtraForm, ISplitAudioView
    {
        #region Private Fields

        /// <summary>
        /// Created only in SetupValidators, so it stays null until that is called.
        /// </summary>
        private SplitAudioValidator splitAudioValidator;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Handles page navigation and button text; the test constructor injects it, while the
        /// other constructor wraps wizardControl1.
        /// </summary>
        private readonly IWizardView wizardView;
        /// <summary>
        /// Form heights for the simple first page and the larger advanced page.
        /// </summary>
        private const int SimpleUIHeight = 280;
        private const int AdvancedUIHeight = 435;
        /// <summary>
        /// The simple radio's index 0 maps to TwoChildren; any other index maps to ThreeChildren.
        /// </summary>
        private const int TwoChildren = 2;
        private const int ThreeChildren = 3;
        #endregion

        #region Interface (ISplitAudioView) Implementation

        public ISplitAudioModel Model
        {
            // The designer sets DataSource to a Type, so this returns null until a model instance
            // is assigned.
            get { return splitAudioModelBindingSource.DataSource as ISplitAudioModel; }
            set { splitAudioModelBindingSource.DataSource = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Events are published on this new aggregator, not on one passed in from outside.
        /// </summary>
        public SplitAudioView() : this(new EventAggregator()) {}

        public SplitAudioView(IEventAggregator eventAggregator, IWizardView wizardView)     //Need this for testing
        {
            InitializeComponent();
            this.eventAggregator = eventAggregator;
            this.wizardView = wizardView;
        }

        public SplitAudioView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            this.eventAggregator = eventAggregator;
            wizardView = new DevExpressWizardView(wizardControl1);
        }

        #endregion

        #region Event Handlers

        internal void CompleteParentRadio_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //First item is 'donothing'
            MoveParentRadio.Properties.Items[0].Enabled = (CompleteParentRadio.SelectedIndex != 0);
            // The move options and their label are usable only when the completion choice is not
            // index 0.
            MoveParentRadio.Properties.Items[1].Enabled = (CompleteParentRadio.SelectedIndex != 0);
            lblMoveParentJob.Enabled = (CompleteParentRadio.SelectedIndex != 0);
        }

        public void Initialize()
        {
        }

        internal void SplitPositionChooserRadio_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtFromPosition.Enabled = (SplitPositionChooserRadio.SelectedIndex != 0);

            if (txtFromPosition.Enabled)
            {
                // A custom split position forces completion index 2 and leaves only that item
                // selectable.
                CompleteParentRadio.SelectedIndex = 2;
                //don't allow completion of job for custom positions (they need to do it manually)
                foreach (RadioGroupItem radioGroupItem in CompleteParentRadio.Properties.Items)
                {
                    radioGroupItem.Enabled = false;
                }
                CompleteParentRadio.Properties.Items[2].Enabled = true;
            }
            else
            {
                // Switching back resets completion to index 0 and re-enables every item.
                CompleteParentRadio.SelectedIndex = 0;
                foreach (RadioGroupItem radioGroupItem in CompleteParentRadio.Properties.Items)
                {
                    radioGroupItem.Enabled = true;
                }
            }
        }

        internal void SplitMethodRadio_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //First item is 'make two equal jobs'
            txtNumChildren.Enabled = (SplitMethodRadio.SelectedIndex == 0);
            // Index 0 enables the child count and index 1 enables the child length, so only one of
            // the two is editable.
            txtChildLength.Enabled = (SplitMethodRadio.SelectedIndex != 0);
        }

        internal void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            Close();
        }

        internal void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            // The page index decides whether PublishFinishEvent resets the model to defaults
            // first.
            PublishFinishEvent(wizardControl1.SelectedPageIndex);
            Logger.Debug("Fired the finish event on the aggregator");
            Close();
        }

        internal void PublishFinishEvent(int selectedPageIndex)
        {
            Logger.Debug("About to publish the finish event.  Selected index of the page was " + selectedPageIndex);
            if (selectedPageIndex == 0)
            {
                Logger.Debug("Simple split selected, going back to defaults");
                // Defaults are applied before NumberOfChildren, so the simple choice survives:
                // SimpleSplitOptionInt 1 gives 3 children.
                Model.InitializeDefaults();
                Model.NumberOfChildren = Model.SimpleSplitOptionInt == 0 ? TwoChildren : ThreeChildren;
            }
            SplitAudioFinishEvent finishEvent = eventAggregator.GetEvent<SplitAudioFinishEvent>();
            if (finishEvent == null)
            {
                // A null event from the aggregator is reported as a SplitAudioException rather
                // than a null dereference.
                throw new SplitAudioException("Could not get FinishEvent from the aggregator");
            }
            finishEvent.Publish(new SplitAudioFinishEventArgs(Model));
        }

        internal void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            //Put in here to allow the wizard to be testable
            //(send the event if we're on the simple one)
            if (wizardView.SelectedPageIndex == 0)
            {
                // On the simple page, Next acts as the final action: it publishes the simple split
                // and closes the form.
                PublishFinishEvent(wizardControl1.SelectedPageIndex);
                e.Handled = true;
                Close();
            }

            // A failed validation marks the click handled and stops before the page changes.
            if (!ValidationProvider.Validate())
            {
                e.Handled = true;
                return;
            }

            // Page movement goes through wizardView, so tests can observe it without the real
            // control.
            wizardView.NextPage(e.Handled);
        }

        internal void SplitAudioView_Load(object sender, System.EventArgs e)
        {
            // The form opens on the simple page, so it uses the small height and the simple-page
            // button texts.
            Height = SimpleUIHeight;
            wizardView.NextText = Properties.Resources.Split;
            wizardView.HelpText = Properties.Resources.Advanced;
        }

        internal void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            // Going back from the advanced page restores the simple page's height, button texts,
            // Help button and title.
            if (wizardView.SelectedPageIndex == 1)
            {
                wizardView.NextText = Properties.Resources.Split;
                wizardView.HelpText = Properties.Resources.Advanced;
                wizardView.HelpVisible = true;
                Height = SimpleUIHeight;
                wizardControl1.Text = Properties.Resources.SplitAudioTitle;
            }
            wizardView.PrevPage(e.Handled);
        }

        internal void wizardControl1_HelpClick(object sender, WizardButtonClickEventArgs e)
        {
            // The count is taken from the simple radio before switching pages, so the advanced
            // page starts with it: index 0 gives 2.
            Model.NumberOfChildren = SimpleSplitRadio.SelectedIndex == 0 ? TwoChildren : ThreeChildren;
            wizardView.SelectedPageIndex = 1;
            wizardView.NextText = Properties.Resources.Next;
            wizardView.HelpVisible = false;
            Height = AdvancedUIHeight;
            wizardControl1.Text = Properties.Resources.SplitAudioTitleAdvanced;
        }
        #endregion

        #region Methods
        void ISplitAudioView.ShowDialog()
        {
            ShowDialog();
        }

        #region Validation
        public void SetupValidators()
        {
            // Each of the four editors gets the same validator instance, which reads the Model
            // that is current when this method runs.
            splitAudioValidator = new SplitAudioValidator(Model, txtFromPosition, txtChildLength, txtNumChildren,
                                                          txtOverlapSec);
            ValidationProvider.SetValidationRule(txtChildLength, splitAudioValidator);
            ValidationProvider.SetValidationRule(txtFromPosition, splitAudioValidator);
            ValidationProvider.SetValidationRule(txtOverlapSec, splitAudioValidator);
            ValidationProvider.SetValidationRule(txtNumChildren, splitAudioValidator);
        }

        private void ValidateControl(object sender, CancelEventArgs e)
        {
            Control control = sender as Control;
            var validationResult = ValidationProvider.Validate(control);
            ValidateControls(control);
        }

        private void ValidateControls(Control sentControl)
        {
            if (sentControl == null)
            {
                return;
            }
            // The position is checked against the count or length, so a change on either side
            // rechecks the other. A position change rechecks whichever of count or length is
            // enabled.
            if (sentControl.Equals(txtNumChildren) || sentControl.Equals(txtChildLength))
            {
                ValidationProvider.Validate(txtFromPosition);
            }
            else if (sentControl.Equals(txtFromPosition))
            {
                if (txtNumChildren.Enabled)
                {
                    ValidationProvider.Validate(txtNumChildren);
                }
                else
                {
                    ValidationProvider.Validate(txtChildLength);
                }
            }
        }
        #endregion
        #endregion
    }
}
