/*
 * Base class for playbar commands. Execute checks CanExecute, then runs the subclass's
 * InnerExecute, and turns any exception from either into an error message box and a log entry
 * instead of letting it reach the caller. CanExecute needs a shared PlaybarJob whose current job
 * is in the Typing state.
 */
using System;
using System.Windows.Forms;

using Drabetia.Dictation.Core.Commands;

using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Commands.Playbar
{
    public abstract class PlaybarCommandBase : CommandBase
    {
        protected abstract void InnerExecute();

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing this computed property, which only forwards
        /// to the static ApplicationCommands.PlaybarJob.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public PlaybarJob PlaybarJob
        {
            get { return ApplicationCommands.PlaybarJob; }
        }

        public override bool CanExecute()
        {
            // The && stops at a null PlaybarJob and returns false before currentJob is read.
            return PlaybarJob != null && PlaybarJob.currentJob.TypingStatus == TypingStatusEnum.Typing;
        }

        public override void Execute()
        {
            try
            {
                // Checked again here so that a command called directly, without the caller testing
                // CanExecute, does nothing outside the Typing state.
                if (!CanExecute())
                    return;

                InnerExecute();
            }
            catch (Exception exception)
            {
                ShowErrorMessage(exception.Message, MessageBoxButtons.OK);
                Logger.Error("Error in command " + GetType().Name, exception);
            }
        }

        static DialogResult ShowErrorMessage(string message, MessageBoxButtons messageBoxButtons)
        {
            // Replaces the literal four-character text \r\n in the message with real line breaks.
            string toOutput = message.Replace(@"\r\n", Environment.NewLine);
            DialogResult buttonClicked = MessageBox.Show(toOutput, "Drabetia", messageBoxButtons, MessageBoxIcon.Error);

            return buttonClicked;
        }
    }
}
