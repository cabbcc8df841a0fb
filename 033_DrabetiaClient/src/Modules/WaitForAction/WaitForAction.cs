/*
 * Shows a modal wait dialog and reports how the wait ended, leaving the actual work to subclasses.
 * A subclass calls Initialize, which hands its four abstract handlers to a new WaitForActionForm
 * as callbacks. ShowDialog blocks until the form closes and then returns the form's
 * ActionDialogResult.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DrabeTia.Client.Modules.WaitForAction.View;

namespace DrabeTia.Client.Modules.WaitForAction
{
    public abstract class WaitForAction
    {
        internal WaitForActionForm view;

        internal abstract void BackgroundWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args);
        internal abstract bool BackgroundWorkerOnWorking(object sender, DoWorkEventArgs args);
        internal abstract bool BackgroundWorkerOnStart(object sender, DoWorkEventArgs args);
        internal abstract void BackgroundWorkerCanceled(object sender, DoWorkEventArgs args);

        /// <summary>
        /// Must run before ShowDialog or Close, because view stays null until it does. Each call
        /// replaces the form with a new one.
        /// </summary>
        internal void Initialize(string titleText, string waitingForText, string changeJobCountText)
        {
            this.view = new WaitForActionForm(BackgroundWorkerOnRunWorkerCompleted,
                                              BackgroundWorkerOnWorking, BackgroundWorkerOnStart,
                                              BackgroundWorkerCanceled, titleText,
                                              waitingForText, changeJobCountText);
        }

        /// <summary>
        /// Form.ShowDialog is modal, so ActionDialogResult is read only after the form has closed.
        /// </summary>
        public WaitForActionDialogResult ShowDialog()
        {
            this.view.ShowDialog();
            return this.view.ActionDialogResult;
        }

        public WaitForActionDialogResult ShowDialog(IWin32Window owner)
        {
            this.view.ShowDialog(owner);
            return this.view.ActionDialogResult;
        }

        public void Close()
        {
            this.view.Close();
        }
    }
}
