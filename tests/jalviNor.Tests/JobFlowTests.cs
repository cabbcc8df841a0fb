using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrabeTia.Client;
using DrabeTia.Client.Modules.Logon.Views;
using DrabeTia.Client.Modules.WaitForAction.View;
using DrabeTia.Client.Shared.AddIns;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Services.Media.Vox;
using Drabetia.Dictation.Core.Services.Registry;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// Jobs started from the main window as the typist starts them, against the server stand-in's store.
    /// </summary>
    [Collection("Windows Forms")]
    public class JobFlowTests : StoreSandbox
    {
        private const int Seconds = 20, BytesPerSecond = 4000;
        private const int Own = 101, Shared = 103, Protected = 105, JobPassword = 4321;

        public JobFlowTests()
        {
            var data = NewData();
            AddJob(data, Own, Ann, (int)Constants.JobStatus.MyJobs, Seconds, 0);
            AddJob(data, Shared, null, (int)Constants.JobStatus.Dictation, Seconds, 0);
            AddJob(data, Protected, Ann, (int)Constants.JobStatus.MyJobs, Seconds, 1);
            store.Save(data);
            Directory.CreateDirectory(Path.GetDirectoryName(store.JobFile(Own, ".vox")));
            var audio = new byte[Seconds * BytesPerSecond];
            new Random(11).NextBytes(audio);
            File.WriteAllBytes(store.JobFile(Own, ".vox"), VoxFile(audio, 0));
            File.WriteAllBytes(store.JobFile(Shared, ".vox"), VoxFile(audio, 0));
            File.WriteAllBytes(store.JobFile(Protected, ".vox"), VoxFile(audio, JobPassword));
        }

        [Fact]
        public void StartingAJobFetchesItsAudioAndOpensItForTheTypist()
        {
            bool started = false;
            string audioFile = null;
            RunMainWindow(mainForm =>
            {
                if (!started)
                {
                    started = true;
                    audioFile = mainForm.AudioFileName(Own);
                    Start(mainForm, Own);
                    return false;
                }
                return !Application.OpenForms.OfType<WaitForActionForm>().Any(form => form.Visible) && JobState(Own).Item1 == (int)Constants.JobStatus.Typing;
            }, null);

            // The server's pre-type check passed, the audio came down into the working folder and the current job
            // opened the job on the server: it is being typed by ann.
            Assert.Equal(File.ReadAllBytes(store.JobFile(Own, ".vox")), File.ReadAllBytes(audioFile));
            Assert.Equal(Tuple.Create((int)Constants.JobStatus.Typing, (object)Ann), JobState(Own));
        }

        [Fact]
        public void AJobAnotherTypistOpenedMeanwhileIsNotStarted()
        {
            bool started = false;
            string audioFile = null;
            var shown = new List<string>();
            RunMainWindow(mainForm =>
            {
                if (!started)
                {
                    started = true;
                    audioFile = mainForm.AudioFileName(Shared);
                    Find<ToolStrip>(mainForm, "toolStrip").Items["toolStripButtonSharedJobs"].PerformClick();
                    // The job is in ann's shared list; bob opens it before she starts it.
                    int code;
                    var bob = new clsWsiServerRequests();
                    bob.Logon("bob", "pw", out code);
                    Assert.True(bob.CompleteTyping(Shared, 0, -2));
                    Start(mainForm, Shared);
                    return false;
                }
                return shown.Count > 0 && !Application.OpenForms.OfType<WaitForActionForm>().Any(form => form.Visible);
            }, shown);

            // The server's check refuses it (not in her queue any more): the wait form's error box, no download,
            // the job stays bob's.
            Assert.Equal(new[] { DrabeTia.Client.Resources.LangStrings.Notification }, shown);
            Assert.False(File.Exists(audioFile));
            Assert.Equal(Tuple.Create((int)Constants.JobStatus.Typing, (object)Bob), JobState(Shared));
        }

        [Fact]
        public void AWrongJobPasswordKeepsTheJobClosed()
        {
            bool? previewed = null;
            bool refusedOnce = false;
            RunMainWindow(mainForm =>
            {
                var passwordForm = Application.OpenForms.OfType<JobPasswordForm>().FirstOrDefault(form => form.Visible);
                if (passwordForm != null)
                {
                    if (!refusedOnce)
                    {
                        Find<TextEdit>(passwordForm, "textEditPassword").Text = "1234";
                        Find<SimpleButton>(passwordForm, "simpleButtonOK").PerformClick();
                        refusedOnce = passwordForm.Visible && Find<LabelControl>(passwordForm, "labelControlWrongPassword").Visible;
                    }
                    else
                    {
                        Find<SimpleButton>(passwordForm, "simpleButtonCancel").PerformClick();
                    }
                    return false;
                }
                if (previewed == null)
                {
                    previewed = false;
                    // The job's audio fetched into the working folder as a start fetches it, then the current job
                    // (made as the main window makes it) asked to play it.
                    var requests = new clsWsiServerRequests();
                    Assert.Equal(0, requests.DownloadFile(Protected, ".vox", mainForm.AudioFileName(Protected)));
                    var currentJob = new TypistCurrentJob(mainForm.clsTypistSettings, requests, mainForm, new AddInsManager());
                    previewed = currentJob.PreviewJob(Protected);
                    return true;
                }
                return false;
            }, null);

            // The password in the job's audio header is asked for; a wrong number is refused and the job not played.
            Assert.True(refusedOnce);
            Assert.False(previewed);
        }

        [Fact]
        public void NewJobsInTheStoreAreAlertedWithTheirCountsUnlessTheirAuthorIsFilteredOut()
        {
            store.Change(data => data.Tables["JOBS"].Select("J_JNUMBER = " + Shared)[0]["J_REDATE"] = DateTime.Now.AddDays(-1));
            var texts = new List<string>();
            RunMainWindow(mainForm =>
            {
                // As the notification options set them: totals of my and of shared jobs, only author 1's jobs.
                mainForm.clsTypistSettings.NotifyMyJobs = mainForm.clsTypistSettings.NotifyOtherJobs = true;
                new RegistryService().WriteRegistryValue("1", "NotifyAuthors", @"SOFTWARE\DrabeTia\Users\" + Ann.ToString("D6"), false);
                store.Change(data => { AddJob(data, 201, null, (int)Constants.JobStatus.Dictation, Seconds); return JobStore.FindJob(data, 201)["J_AUTHOR"] = 2; });
                Find<ToolStrip>(mainForm, "toolStrip").Items["toolStripButtonRefresh"].PerformClick();
                store.Change(data =>
                {
                    AddJob(data, 202, Ann, (int)Constants.JobStatus.MyJobs, Seconds);
                    JobStore.FindJob(data, 202)["J_PRIORITY"] = 1;
                    return JobStore.FindJob(data, 202)["J_REDATE"] = DateTime.Now.AddDays(-1);
                });
                Find<ToolStrip>(mainForm, "toolStrip").Items["toolStripButtonRefresh"].PerformClick();
                return true;
            }, null, texts);

            Assert.Equal(new[] { "My jobs: Priority: 1 Overdue: 1 Total: 3" + Environment.NewLine + "Shared jobs: Priority: 0 Overdue: 1 Total: 1" }, texts);
        }

        [Fact]
        public void AnAlertWithNoSoundToPlayLeavesTheNextAlertsSoundsFree()
        {
            // No sound files set: each alert's sounds end as soon as they start, and the next alert may play again.
            var notification = new Notification(new TypistSettings(), new clsWsiServerRequests());
            FieldInfo playing = typeof(Notification).GetField("playingFiles", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int alert = 0; alert < 200; alert++)
            {
                notification.PlaySoundNotifications(1, 0, 0, 1, 0, 0);
                var deadline = DateTime.Now.AddSeconds(5);
                while ((bool)playing.GetValue(notification) && DateTime.Now < deadline)
                    System.Threading.Thread.Sleep(1);
                Assert.False((bool)playing.GetValue(notification), "alert " + alert);
            }
        }

        [Fact]
        public void TheChatWritesToEachTypistAtTheMachineOfTheTypistsLogon()
        {
            // ann may chat; bob last logged on from his machine, bobs-pc.
            store.Change(data => { data.Tables["TRANS"].Rows[0]["T_CHAT"] = true; return data.Tables["TRANS"].Rows[1]["T_HOST"] = "bobs-pc"; });
            SortedList<string, string> users = null;
            RunMainWindow(mainForm =>
            {
                Find<ToolStrip>(mainForm, "toolStrip").Items["toolStripButtonChat"].PerformClick();
                users = Application.OpenForms.OfType<DrabeTia.Client.Chat.FormChat>().Single().Users;
                return true;
            }, null);

            Assert.Equal(new[] { "ann", "bob" }, users.Keys);
            Assert.Equal(new[] { Environment.MachineName, "bobs-pc" }, users.Values);
        }

        [Fact]
        public void TheSplitOfAFiveSecondJobIsRefused()
        {
            store.Change(data => { AddJob(data, 301, Ann, (int)Constants.JobStatus.MyJobs, 5); return data.Tables["TRANS"].Rows[0]["T_SPLIT"] = true; });
            var texts = new List<string>();
            RunMainWindow(mainForm =>
            {
                Start(mainForm, 301, "toolStripButtonSplit");
                return true;
            }, null, texts);

            Assert.Equal(new[] { DrabeTia.Client.Properties.Resources.JobLessThan10Seconds }, texts);
        }

        /// <summary>
        /// Program.Main's way: the main window run, the logon answered as ann; then <paramref name="step"/> on each
        /// tick until it answers true, and the window closed. Message boxes are closed, their captions and texts kept.
        /// </summary>
        private static void RunMainWindow(Func<FormMain, bool> step, List<string> messageBoxes, List<string> messageTexts = null)
        {
            var mainForm = new FormMain();
            var deadline = DateTime.Now.AddSeconds(60);
            bool busy = false, finished = false;
            // Application.Idle, not a timer: it comes again inside the modal loops the step opens.
            EventHandler answer = (sender, e) =>
            {
                if (finished)
                    return;
                var logon = Application.OpenForms.OfType<LogonView>().FirstOrDefault(view => view.Visible);
                if (logon != null)
                {
                    Find<TextEdit>(logon, "textEditUsername").Text = "ann";
                    Find<TextEdit>(logon, "textEditPassword").Text = "pw";
                    Find<SimpleButton>(logon, "simpleButtonOK").PerformClick();
                    return;
                }
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    messageBoxes?.Add(box.Text);
                    messageTexts?.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                    return;
                }
                if (DateTime.Now > deadline)
                {
                    finished = true;
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form != mainForm).ToList())
                        form.Close();
                    mainForm.Close();
                    return;
                }
                if (busy && !Application.OpenForms.OfType<JobPasswordForm>().Any(form => form.Visible))
                    return;
                if (mainForm.Visible && mainForm.hasLogonSucceeded())
                {
                    bool outer = !busy;
                    busy = true;
                    bool done = step(mainForm);
                    if (outer)
                        busy = false;
                    if (done)
                    {
                        finished = true;
                        mainForm.Close();
                    }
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
        }

        private static void Start(FormMain mainForm, int jobNumber, string button = "toolStripButtonStart")
        {
            var view = (GridView)Find<GridControl>(mainForm, "gridControlJobs").MainView;
            for (int row = 0; view.GetRow(row) != null; row++)
                if ((int)((DataRowView)view.GetRow(row))["J_JNUMBER"] == jobNumber)
                    view.FocusedRowHandle = row;
            Assert.Equal(jobNumber, (int)((DataRowView)view.GetRow(view.FocusedRowHandle))["J_JNUMBER"]);
            Find<ToolStrip>(mainForm, "toolStrip").Items[button].PerformClick();
        }

        private Tuple<int, object> JobState(int jobNumber)
        {
            var job = store.Load().Tables["JOBS"].Select("J_JNUMBER = " + jobNumber)[0];
            return Tuple.Create((int)job["J_STATUS"], job["J_TRANS"]);
        }

        /// <summary>An audio file in the Vox layout: the header (one segment, the job password at 10060), then the data.</summary>
        private static byte[] VoxFile(byte[] data, int password)
        {
            var file = new byte[AudioFileHeader.headerLength + data.Length];
            BitConverter.GetBytes(data.Length).CopyTo(file, 0);
            BitConverter.GetBytes(1).CopyTo(file, 8);
            BitConverter.GetBytes(AudioFileHeader.headerLength).CopyTo(file, 12);
            BitConverter.GetBytes(password).CopyTo(file, 10060);
            data.CopyTo(file, AudioFileHeader.headerLength);
            return file;
        }
    }
}
