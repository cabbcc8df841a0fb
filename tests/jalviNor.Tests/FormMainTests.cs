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
    public class FormMainTests : IDisposable
    {
        private const int Ann = 7, Bob = 8, Pool = 1;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "e10-store-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, string> previous = new Dictionary<string, string>();

        public FormMainTests()
        {
            SetVariable(JobStore.FolderVariable, folder);
            SetVariable("XDG_DATA_HOME", Path.Combine(folder, "home", "data"));
            SetVariable("XDG_CONFIG_HOME", Path.Combine(folder, "home", "config"));
            // The typist's configuration writes to the registry, which Mono keeps in files.
            SetVariable("HOME", Path.Combine(folder, "home"));
            SetVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "home", "registry"));

            var data = JobStore.NewDataSet();
            data.Tables["SERVER"].Rows.Add("North");
            AddTypist(data, Ann, "ann");
            AddTypist(data, Bob, "bob");
            data.Tables["TRANGRP"].Rows.Add(Pool, "Typing pool");
            data.Tables["TGM"].Rows.Add(Ann, Pool);
            data.Tables["TGM"].Rows.Add(Bob, Pool);
            data.Tables["AUTHOR"].Rows.Add(1, "Dr Grey");
            data.Tables["DEPT"].Rows.Add(1, "Clinic");
            var jobType = data.Tables["JOBTYPE"].NewRow();
            jobType["JT_ID"] = 1;
            jobType["JT_DESC"] = "Letter";
            data.Tables["JOBTYPE"].Rows.Add(jobType);
            AddJob(data, 101, Ann, (int)Constants.JobStatus.MyJobs);
            AddJob(data, 102, Ann, (int)Constants.JobStatus.Typing);
            AddJob(data, 103, null, (int)Constants.JobStatus.Dictation);
            AddJob(data, 104, Bob, (int)Constants.JobStatus.MyJobs);
            new JobStore(folder).Save(data);
        }

        public void Dispose()
        {
            foreach (var variable in previous)
                Environment.SetEnvironmentVariable(variable.Key, variable.Value);
            Directory.Delete(folder, true);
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

            var annsJobs = new JobStore(folder).Load().Tables["JOBS"].Select("J_TRANS = " + Ann)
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

        private void SetVariable(string name, string value)
        {
            previous[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        private static void AddTypist(DataSet data, int id, string logon)
        {
            var typist = data.Tables["TRANS"].NewRow();
            typist["T_ID"] = id;
            typist["FU_USERNAME"] = logon;
            typist["T_SECCODE"] = "pw";
            data.Tables["TRANS"].Rows.Add(typist);
        }

        private static void AddJob(DataSet data, int number, int? typist, int state)
        {
            var job = data.Tables["JOBS"].NewRow();
            job["J_JNUMBER"] = number;
            job["J_AUTHOR"] = 1;
            job["J_DEPT"] = 1;
            job["J_JOBTYPE"] = 1;
            job["J_STATUS"] = state;
            job["J_TRANS"] = (object)typist ?? DBNull.Value;
            job["J_TGROUP"] = Pool;
            job["J_LENGTH"] = 20;
            data.Tables["JOBS"].Rows.Add(job);
        }
    }
}
