using System;
using System.Windows.Forms;
using System.ComponentModel;

using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.ChannelFactory;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Action that handles the executing exit
    /// </summary>
    internal sealed class ExitAction : AbstractBaseAction
    {
        /// <summary>
        /// True while an exit is in progress, so the form's own Closing event lets the close
        /// through.
        /// </summary>
        private bool m_started;

        # region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form</param>
        public ExitAction(MainForm mainForm) : base(mainForm)
        {
            m_started = false;

            // Closing the window through the frame is routed through this action, so pending
            // changes are saved first.
            mainForm.Closing += onMainFormClosing;
        }

        # endregion

        # region Public properties

        /// <summary>
        /// Get the query state
        /// </summary>
        public override bool QueryState
        {
            get
            {
                if (!base.QueryState)
                    return false;

                return true;
            }
        }

        # endregion

        # region Protected methods

        /// <summary>
        /// Called on start execute
        /// </summary>
        protected override void onActionStart()
        {
            try
            {
                // call the base class on action start
                base.onActionStart();

                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // Set before MainForm.Close below, so the Closing handler does not cancel and
                // start the action again.
                m_started = true; // in this moment the action can't be cancelled

                IAction saveAllAction = MainForm.SaveAllAction;
                saveAllAction.execute(true);
                if (saveAllAction.IsCancelled)
                {
                    cancel();
                    return;
                }

                // The service channel is torn down before the form closes and the process ends.
                ChannelFactory.ChannelFactory.destroyChannel(); // always destroy the channel when closing the application

                MainForm.Close();
                endExecute();
                // The process is ended explicitly after the form closes.
                Environment.Exit(0); // exit application
            }
            catch (Exception e)
            {
                EventLogger.writeEntry(e);
                StandardMessageBox.Show(MainForm, Resources.CannotLoadDataMessage,
                                                  Resources.LoadDataErrorCaption,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1);
                cancel();
            }
        }

        /// <summary>
        /// Called by cancel
        /// </summary>
        protected override void onActionCancelled()
        {
            // call the base class
            base.onActionCancelled();

            // A cancelled exit resets the flag, so a later window close starts the action again.
            m_started = false;
        }

        # endregion

        # region Private methods

        /// <summary>
        /// Called by main form closing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void onMainFormClosing(object sender, CancelEventArgs args)
        {
            // A close that this action started goes through unchanged.
            if (m_started)
                return; // go on with the closing, if the exit command has been launched

            // Every other close is stopped here and replaced by the full exit action, which can
            // still be cancelled when saving.
            args.Cancel = true;
            execute();

            return;
        }

        # endregion
    }
}
