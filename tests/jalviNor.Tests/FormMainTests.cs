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
            var data = NewData();
            AddJob(data, 101, Ann, (int)Constants.JobStatus.MyJobs, 20);
            AddJob(data, 102, Ann, (int)Constants.JobStatus.Typing, 20);
            AddJob(data, 103, null, (int)Constants.JobStatus.Dictation, 20);
            AddJob(data, 104, Bob, (int)Constants.JobStatus.MyJobs, 20);
            store.Save(data);
        }

        [Fact]
        public void AfterLogonTheMainWindowListsTheTypistsJobsFromTheServer()
        {
            var mainForm = new FormMain();
            List<int> listed = null;
            EventHandler answer = (sender, e) =>
            {
                var logon = Application.OpenForms.OfType<LogonView>().FirstOrDefault(view => view.Visible);
                if (logon != null)
                {
                    Find<TextEdit>(logon, "textEditUsername").Text = "ann";
                    Find<TextEdit>(logon, "textEditPassword").Text = "pw";
                    Find<SimpleButton>(logon, "simpleButtonOK").PerformClick();
                }
                else if (listed == null && mainForm.Visible && mainForm.hasLogonSucceeded())
                {
                    var view = (DataView)Find<GridControl>(mainForm, "gridControlJobs").DataSource;
                    listed = view.Cast<DataRowView>().Select(row => (int)row["J_JNUMBER"]).OrderBy(job => job).ToList();
                    mainForm.Close();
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

            var annsJobs = store.Load().Tables["JOBS"].Select("J_TRANS = " + Ann)
                .Select(row => (int)row["J_JNUMBER"]).OrderBy(job => job);
            Assert.Equal(annsJobs, listed);
        }

        [Fact]
        public void AWrongSecurityCodeIsRefusedAndTheProgramEnds()
        {
            var mainForm = new FormMain();
            string errorShown = null;
            EventHandler answer = (sender, e) =>
            {
                var logon = Application.OpenForms.OfType<LogonView>().FirstOrDefault(view => view.Visible);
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
            Assert.True(mainForm.IsDisposed);
        }
    }
}
