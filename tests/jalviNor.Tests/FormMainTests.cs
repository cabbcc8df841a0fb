using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DrabeTia.Client;
using DrabeTia.Client.Modules.Logon.Views;
using Drabetia.Dictation.Client.Client2;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// The program's main window started as Program.Main starts it, logged on against the server stand-in's store.
    /// </summary>
    [Collection("Windows Forms")]
    public class FormMainTests : StoreSandbox
    {
        public FormMainTests()
        {
            // Only 101 and 102 are ann's jobs for the list. 103 is unassigned and 104 is bob's.
            var data = NewData();
            AddJob(data, 101, Ann, (int)Constants.JobStatus.MyJobs, 20);
            AddJob(data, 102, Ann, (int)Constants.JobStatus.Typing, 20);
            AddJob(data, 103, null, (int)Constants.JobStatus.Dictation, 20);
            AddJob(data, 104, Bob, (int)Constants.JobStatus.MyJobs, 20);
            store.Save(data);
        }

        /// <summary>Runs the main window as Program.Main does, logs ann on and hands the window, her jobs listed, to <paramref name="loggedOn"/> (which closes it).</summary>
        private static void RunAsAnn(Action<FormMain> loggedOn)
        {
            var mainForm = new FormMain();
            bool handedOn = false;
            // The logon view is shown inside Application.Run, so it is answered from Idle. Each
            // pass either fills in the logon or hands the window on once.
            EventHandler answer = (sender, e) =>
            {
                var logon = Application.OpenForms.OfType<LogonView>().FirstOrDefault(view => view.Visible);
                if (logon != null)
                {
                    Find<TextEdit>(logon, "textEditUsername").Text = "ann";
                    Find<TextEdit>(logon, "textEditPassword").Text = "pw";
                    Find<SimpleButton>(logon, "simpleButtonOK").PerformClick();
                }
                else if (!handedOn && mainForm.Visible && mainForm.hasLogonSucceeded())
                {
                    // Set before the call, because loggedOn's own modal loops raise Idle again and
                    // the window must not be handed on twice.
                    handedOn = true;
                    loggedOn(mainForm);
                }
            };

            Application.Idle += answer;
            try
            {
                Application.Run(mainForm);
            }
            finally
            {
                // Unhooked so the handler, which holds this window, does not answer Idle in later
                // tests.
                Application.Idle -= answer;
            }
        }

        [Fact]
        public void AfterLogonTheMainWindowListsTheTypistsJobsFromTheServer()
        {
            List<int> listed = null;
            string totalAfterRefresh = null;
            RunAsAnn(mainForm =>
            {
                var view = (DataView)Find<GridControl>(mainForm, "gridControlJobs").DataSource;
                listed = view.Cast<DataRowView>().Select(row => (int)row["J_JNUMBER"]).OrderBy(job => job).ToList();
                // The store changes under the open window, so the status total shown is the one
                // the refresh reads.
                store.Change(data => { JobStore.FindJob(data, 101).Delete(); return 0; });
                Find<ToolStrip>(mainForm, "toolStrip").Items["toolStripButtonRefresh"].PerformClick();
                totalAfterRefresh = Find<StatusStrip>(mainForm, "statusStrip").Items["toolStripStatusLabelJobs"].Text;
                mainForm.Close();
            });

            Assert.Equal(new[] { 101, 102 }, listed);
            // The status label is the resource prefix followed by the count.
            Assert.Equal(DrabeTia.Client.Resources.LangStrings.NotifyTotal + "2", totalAfterRefresh);
        }

        [Fact]
        public void OptionsSetInTheOptionsDialogAreReadBackAfterARestart()
        {
            TypistSettings restarted = null;
            try
            {
                RunAsAnn(mainForm =>
                {
                    // Declared before it is assigned so the lambda can remove itself. It unhooks
                    // the first time it sees the dialog, so the values are entered once.
                    EventHandler setOptions = null;
                    setOptions = (sender, e) =>
                    {
                        var options = Application.OpenForms.OfType<OptionsDialog>().SingleOrDefault(dialog => dialog.Visible);
                        if (options == null)
                            return;
                        Application.Idle -= setOptions;
                        var general = Find<Control>(options, "MiscSettings");
                        Find<SpinEdit>(options, "spinEditVolume").EditValue = 9;
                        Find<SpinEdit>(general, "spinEdit2").Text = "7";
                        Find<CheckEdit>(general, "checkEdit1").Checked = true;
                        Find<SimpleButton>(options, "btnOK").PerformClick();
                    };
                    Application.Idle += setOptions;
                    // The Options dialog opens modally here. It is answered from Idle inside that
                    // loop, and the window closes once the click returns.
                    Find<ToolStrip>(mainForm, "toolStrip").Items["toolStripButtonOptions"].PerformClick();
                    mainForm.Close();
                });
                // A second run of the main window reads the settings again, as a restart would.
                RunAsAnn(mainForm =>
                {
                    restarted = mainForm.clsTypistSettings;
                    mainForm.Close();
                });
            }
            finally
            {
                // Mono reads HKCU's folder once per process, so the other tests would see ann's options.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\DrabeTia\Users\" + Ann.ToString("D6"), false);
            }
            // Asserted after the finally block, so the registry key is removed even when a run
            // throws.
            Assert.Equal(new object[] { 9, 7, true }, new object[] { restarted.Volume, restarted.JobRecordsDownloadDays, restarted.ConfirmEndJobCommands });
        }

        [Fact]
        public void AWrongSecurityCodeIsRefusedAndTheProgramEnds()
        {
            var mainForm = new FormMain();
            string errorShown = null;
            EventHandler answer = (sender, e) =>
            {
                var logon = Application.OpenForms.OfType<LogonView>().FirstOrDefault(view => view.Visible);
                // Any other visible form that is neither the main window nor the logon is taken as
                // the error box.
                var error = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form != mainForm && !(form is LogonView));
                if (logon != null)
                {
                    Find<TextEdit>(logon, "textEditUsername").Text = "ann";
                    Find<TextEdit>(logon, "textEditPassword").Text = "wrong";
                    Find<SimpleButton>(logon, "simpleButtonOK").PerformClick();
                }
                else if (error != null)
                {
                    errorShown = error.Text;
                    error.Close();
                }
            };

            Application.Idle += answer;
            try
            {
                Application.Run(mainForm);
            }
            finally
            {
                Application.Idle -= answer;
            }

            Assert.Equal(DrabeTia.Client.Resources.LangStrings.Error, errorShown);
            Assert.False(mainForm.hasLogonSucceeded());
            // The refused logon ends Application.Run with the main window disposed.
            Assert.True(mainForm.IsDisposed);
        }
    }
}
