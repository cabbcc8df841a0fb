/*
 * Runs a caller-supplied wait operation on a BackgroundWorker while showing a progress dialog. The
 * worker starts when the form loads. It calls the start delegate once, then polls the working
 * delegate every PollRate milliseconds until it returns true or cancellation is requested. The
 * form starts at opacity 0 and only becomes opaque once polling has lasted
 * WaitTimeBeforeFormIsVisible milliseconds, so short waits finish unseen. The outcome is recorded
 * in ActionDialogResult by the worker, the cancel button or BackgroundWorkerError. Calls from
 * other threads are marshalled onto the UI thread with Invoke.
 */
namespace DrabeTia.Client.Modules.WaitForAction.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;

    using DrabeTia.Client.Resources;
    using DrabeTia.Libraries.Diagnostics;

    public class WaitForActionForm : XtraForm
    {
        /// <summary>
        /// Receives the worker's completion arguments, whose Cancelled flag is true when DoWork set
        /// args.Cancel.
        /// </summary>
        private readonly Action<object, RunWorkerCompletedEventArgs> backgroundWorkerOnRunWorkerCompleted;
        /// <summary>
        /// Polled on the worker thread on each loop pass; returning true ends the wait with
        /// Success.
        /// </summary>
        private readonly Func<object, DoWorkEventArgs, bool> backgroundWorkerOnWorking;
        /// <summary>
        /// Called once before polling; returning false skips the loop and goes straight to the
        /// cancelled path.
        /// </summary>
        private readonly Func<object, DoWorkEventArgs, bool> backgroundWorkerOnStart;
        /// <summary>
        /// Invoked on the worker thread whenever DoWork ends without success.
        /// </summary>
        private readonly Action<object, DoWorkEventArgs> backgroundWorkerCanceled;

        /// <summary>
        /// Set to None at the start of DoWork, then to Success, Failed or Cancelled;
        /// SetWaitForActionDialogResult stops writing it after disposal.
        /// </summary>
        private WaitForActionDialogResult _WaitForActionDialogResult;
        /// <summary>
        /// Composite format string whose {0} receives the job number, e.g. "Job {0}" with 3 gives
        /// "Job 3".
        /// </summary>
        private string changeJobCountText;

        private IContainer components;
        private ProgressBarControl progressBarControl;
        private LabelControl WaitingForlabel;
        private SimpleButton btnCancel;
        private BackgroundWorker backgroundWorker;
        private LabelControl lblJobCount;
        private MarqueeProgressBarControl marqueeProgressBarControl;

        public WaitForActionDialogResult ActionDialogResult
        {
            get { return this._WaitForActionDialogResult; }
            set { this._WaitForActionDialogResult = value; }
        }

        /// <summary>
        /// Milliseconds the form stays transparent after the start delegate returns true.
        /// </summary>
        private int _WaitTimeBeforeFormIsVisible = 1000;

        public int WaitTimeBeforeFormIsVisible
        {
            get { return this._WaitTimeBeforeFormIsVisible; }
            set { this._WaitTimeBeforeFormIsVisible = value; }
        }

        /// <summary>
        /// Milliseconds slept between polls, so the default gives at most about 50 polls a second.
        /// </summary>
        private int _PollRate = 20;

        public int PollRate
        {
            get { return this._PollRate; }
            set { this._PollRate = value; }
        }

        /// <summary>
        /// InitializeComponent must run before the texts are set, because it creates the labels.
        /// Opacity 0 keeps the form invisible until DoWork raises it.
        /// </summary>
        public WaitForActionForm(
                                 Action<object, RunWorkerCompletedEventArgs> backgroundWorkerOnRunWorkerCompleted,
                                 Func<object, DoWorkEventArgs, bool> backgroundWorkerOnWorking,
                                 Func<object, DoWorkEventArgs, bool> backgroundWorkerOnStart,
                                 Action<object, DoWorkEventArgs> backgroundWorkerCanceled,
                                 string titleText,
                                 string waitingForText,
                                 string changeJobCountText)
        {
            this.backgroundWorkerOnRunWorkerCompleted = backgroundWorkerOnRunWorkerCompleted;
            this.backgroundWorkerOnWorking = backgroundWorkerOnWorking;
            this.backgroundWorkerOnStart = backgroundWorkerOnStart;
            this.backgroundWorkerCanceled = backgroundWorkerCanceled;

            this.InitializeComponent();
            this.Text = titleText;
            this.WaitingForlabel.Text = waitingForText;
            this.lblJobCount.Text = "";
            this.changeJobCountText = changeJobCountText;

            this.AllowTransparency = true;
            this.MakeOpacity(0);

            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// The worker is only started here, so nothing runs until the form is shown. The handlers
        /// are attached before RunWorkerAsync so that no event is missed.
        /// </summary>
        internal void WaitForActionForm_Load(object sender, EventArgs e)
        {
            this.backgroundWorker.DoWork += this.BackgroundWorkerOnDoWork;
            this.backgroundWorker.ProgressChanged += this.BackgroundWorkerOnProgressChanged;

            this.backgroundWorker.RunWorkerCompleted += this.BackgroundWorkerOnRunWorkerCompleted;

            // Start the asynchronous operation.
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Forwards the completion arguments unchanged to the caller's delegate.
        /// </summary>
        internal void BackgroundWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            Logger.Debug("WaitForActionForm : BackgroundWorkerOnRunWorkerCompleted");
            this.backgroundWorkerOnRunWorkerCompleted.Invoke(sender, args);
        }

        /// <summary>
        /// UserState must be the boxed int that ReportProgress passes as jobNumber; any other type
        /// makes the cast throw.
        /// </summary>
        internal virtual void BackgroundWorkerOnProgressChanged(object sender, ProgressChangedEventArgs args)
        {
            if (this.Visible)
            {
                this.ChangeEditValue(args.ProgressPercentage);
                this.ChangeJobCountText((int)args.UserState);
            }
        }

        /// <summary>
        /// Trace with the defaults: start returns true, then each pass checks elapsed time and,
        /// once 1000 ms have passed, raises the opacity to 1. If working returns true, the result
        /// becomes Success and args.Cancel stays false. Otherwise the thread sleeps 20 ms and
        /// loops.
        /// </summary>
        private void BackgroundWorkerOnDoWork(object sender, DoWorkEventArgs args)
        {
            Logger.Debug("BackgroundWorkerOnDoWork start");

            // Returning here leaves args.Cancel false, so completion looks like a normal finish.
            if (this.IsDisposed)
            {
                return;
            }

            // initial state
            this.SetWaitForActionDialogResult(WaitForActionDialogResult.None);

            bool isDone = this.backgroundWorkerOnStart.Invoke(sender, args);

            if (isDone)
            {
                // The visibility delay is measured from after the start delegate returns, not from
                // Load.
                DateTime startTime = DateTime.Now;

                while (!this.backgroundWorker.CancellationPending)
                {
                    // if it is still opaque, make it visible
                    if (this.Opacity == 0 && DateTime.Now - startTime >= TimeSpan.FromMilliseconds(this.WaitTimeBeforeFormIsVisible))
                    {
                        // The Opacity == 0 test means this runs only once per wait.
                        this.MakeOpacity(1);
                    }

                    if (this.backgroundWorkerOnWorking.Invoke(sender, args))
                    {
                        Logger.Debug("BackgroundWorkerOnDoWork success so close the dialog");
                        this.SetWaitForActionDialogResult(WaitForActionDialogResult.Success);
                        return;
                    }

                    // Wait.
                    System.Threading.Thread.Sleep(this.PollRate);
                }
            }

            // Reached when start returned false or cancellation is pending; the result keeps
            // whatever was last set, such as None or Cancelled.
            args.Cancel = true;
            this.backgroundWorkerCanceled.Invoke(sender, args);
        }

        /// <summary>
        /// From a non-UI thread, this runs ReportProgress on the UI thread via Invoke and blocks
        /// until it finishes. jobNumber is boxed as UserState for
        /// BackgroundWorkerOnProgressChanged.
        /// </summary>
        internal void ReportProgress(ref int percent, ref int jobNumber)
        {
            // Disposed?
            if (this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                // We're not in the UI thread, so we need to call Invoke
                this.Invoke(new Action<int, object>(this.backgroundWorker.ReportProgress), percent, jobNumber);
                return;
            }

            if (!this.backgroundWorker.CancellationPending)
            {
                this.backgroundWorker.ReportProgress(percent, jobNumber);
            }
        }

        #region public: BackgroundWorkerError() ========================================

        /// <summary>
        /// Handles errors.
        /// </summary>
        /// <param name="errorMessage">Error to be reported.</param>

        public void BackgroundWorkerError(string errorMessage)
        {
            Logger.Debug("BackgroundWorkerError = Failed");
            this.SetWaitForActionDialogResult(WaitForActionDialogResult.Failed);

            // Puts the error into the title and relabels the button. Clicking it still runs
            // btnCancel_Click.
            this.Text = String.Format("{0} {1}", LangStrings.Error, errorMessage);
            this.btnCancel.Text = LangStrings.Ok;
        }

        #endregion

        /// <summary>
        /// Also fires on Escape, because the button is the form's CancelButton. The result is set
        /// before CancelAsync, so it is already Cancelled when the loop next sees
        /// CancellationPending.
        /// </summary>
        internal virtual void btnCancel_Click(object sender, EventArgs e)
        {
            Logger.Debug("BackgroundWorkerError = Cancelled");
            this.SetWaitForActionDialogResult(WaitForActionDialogResult.Cancelled);
            this.backgroundWorker.CancelAsync();
        }

        public void ChangeJobCountText(int jobNumber)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.ChangeJobCountText), jobNumber);
                return;
            }

            // Checked after marshalling, so the test runs on the UI thread.
            if (this.IsDisposed)
            {
                return;
            }

            this.lblJobCount.Text = string.Format(this.changeJobCountText, jobNumber);
        }

        public void ChangeEditValue(int progressPercentage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.ChangeEditValue), progressPercentage);
                return;
            }

            if (this.IsDisposed)
            {
                return;
            }

            // In marquee mode the value is used as the animation speed, e.g. 40 sets
            // MarqueeAnimationSpeed to 40, instead of a percentage.
            if (!this.marqueeProgressBarControl.Enabled)
            {
                this.progressBarControl.EditValue = progressPercentage;
            }
            else
            {
                this.marqueeProgressBarControl.Properties.MarqueeAnimationSpeed = progressPercentage;
            }
        }

        /// <summary>
        /// Sets the wait for action dialog result.
        /// </summary>
        /// <param name="result">The result.</param>
        public void SetWaitForActionDialogResult(WaitForActionDialogResult result)
        {
            Logger.Debug("SetWaitForActionDialogResult start");

            if (this.IsDisposed)
            {
                return;
            }

            this._WaitForActionDialogResult = result;
            Logger.Debug("SetWaitForActionDialogResult finish");
        }

        /// <summary>
        /// Values 0 and 1 map to fully transparent and fully opaque. Any exception from setting
        /// Opacity is swallowed.
        /// </summary>
        internal virtual void MakeOpacity(int value)
        {
            if (this.InvokeRequired)
            {
                Action<int> method = this.MakeOpacity;
                this.Invoke(method, value);
                return;
            }

            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                this.Opacity = value;
            }
            catch
            {
            }
        }

        public void MarqueeMode(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.MarqueeMode), enable);
                return;
            }

            // The Enabled flags decide which bar ChangeEditValue updates; Visible only affects
            // display.
            if (enable)
            {
                this.progressBarControl.Enabled = false;
                this.progressBarControl.Visible = false;

                this.marqueeProgressBarControl.Enabled = true;
                this.marqueeProgressBarControl.Visible = true;
            }
            else
            {
                this.progressBarControl.Enabled = true;
                this.progressBarControl.Visible = true;

                this.marqueeProgressBarControl.Enabled = false;
                this.marqueeProgressBarControl.Visible = false;
            }
        }

        public DialogResult ErrorMessageBox(string message)
        {
            // Owned by this form, so the box stays above it.
            return System.Windows.Forms.MessageBox.Show(this, message, LangStrings.Notification, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public DialogResult MessageBox(string message, MessageBoxIcon icon, MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show(this, message, LangStrings.Notification, buttons, icon);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// WorkerReportsProgress and WorkerSupportsCancellation must be true for ReportProgress and
        /// CancelAsync, which otherwise throw InvalidOperationException. Load is wired here, which
        /// is what starts the worker.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WaitForActionForm));
            this.progressBarControl = new ProgressBarControl();
            this.WaitingForlabel = new LabelControl();
            this.btnCancel = new SimpleButton();
            this.backgroundWorker = new BackgroundWorker();
            this.lblJobCount = new LabelControl();
            this.marqueeProgressBarControl = new MarqueeProgressBarControl();
            ((ISupportInitialize)this.progressBarControl.Properties).BeginInit();
            ((ISupportInitialize)this.marqueeProgressBarControl.Properties).BeginInit();
            this.SuspendLayout();

            // progressBarControl
            resources.ApplyResources(this.progressBarControl, "progressBarControl");
            this.progressBarControl.Name = "progressBarControl";

            // WaitingForlabel
            this.WaitingForlabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            resources.ApplyResources(this.WaitingForlabel, "WaitingForlabel");
            this.WaitingForlabel.Name = "WaitingForlabel";

            // btnCancel
            this.btnCancel.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += this.btnCancel_Click;

            // backgroundWorker
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;

            // lblJobCount
            this.lblJobCount.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            resources.ApplyResources(this.lblJobCount, "lblJobCount");
            this.lblJobCount.Name = "lblJobCount";

            // marqueeProgressBarControl
            resources.ApplyResources(this.marqueeProgressBarControl, "marqueeProgressBarControl");
            this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";

            // WaitForActionForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.marqueeProgressBarControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBarControl);
            this.Controls.Add(this.lblJobCount);
            this.Controls.Add(this.WaitingForlabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "WaitForActionForm";
            this.Load += this.WaitForActionForm_Load;
            ((ISupportInitialize)this.progressBarControl.Properties).EndInit();
            ((ISupportInitialize)this.marqueeProgressBarControl.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
