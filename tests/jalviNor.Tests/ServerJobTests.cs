using System;
using System.Data;
using System.IO;
using System.Linq;
using DrabeTia.Client;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.Models;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Services;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Services.Media.Vox;
using Xunit;

namespace jalviNor.Tests
{
    /// <summary>
    /// Jobs of the dictation server (the stand-in's store in a temporary folder) moved, rejected and split
    /// through the typist client's MoveJobHandler, RejectJobHandler and JobSplitter.
    /// </summary>
    public class ServerJobTests : StoreSandbox
    {
        private const int Job = 100, Seconds = 20, BytesPerSecond = 800;
        private readonly byte[] audio;

        public ServerJobTests()
        {
            var data = NewData();
            foreach (DataRow typist in data.Tables["TRANS"].Rows)
            {
                typist["T_JTRANSFE"] = true;
                typist["T_JREJECT"] = (int)typist["T_ID"] == Ann;
                typist["T_SPLIT"] = true;
            }
            data.Tables["DEPTTYPE"].Rows.Add(1, 1, "");
            AddJob(data, Job, null, (int)Constants.JobStatus.Dictation, Seconds, password: 0);
            AddJob(data, Job - 10, Bob, (int)Constants.JobStatus.MyJobs, Seconds, password: 2);
            store.Save(data);

            audio = Enumerable.Range(0, Seconds * BytesPerSecond).Select(i => (byte)(i / BytesPerSecond)).ToArray();
            Directory.CreateDirectory(store.FilesFolder);
            File.WriteAllBytes(store.JobFile(Job, ".vox"), VoxFile(audio, zipKey: 4242, password: 0));
        }

        [Fact]
        public void TypistTakesASharedJobIntoHerQueue()
        {
            var requests = new clsWsiServerRequests();
            var settings = LogOn(requests, "ann");
            var row = requests.GetJobs(0).Select("J_JNUMBER = " + Job).Single();
            var groups = new GroupHelper(requests.GetLookupData().Tables["TGM"].Rows.Cast<DataRow>());

            var handler = new MoveJobHandler("", settings, new JobData(row), groups,
                Constants.TypistChanges.Changed, Constants.TypistGroupChanges.NoChange, Ann, 0);
            Assert.Equal(Constants.JobChangeReturnCode.OK, handler.MoveJob());
            Assert.True(handler.IsMovable);
            Assert.Equal(0, requests.MoveJob(Job, handler.TargetTypistId, handler.TargetGroupId, handler.RetypeRequest));

            var moved = new JobData(requests.GetJobRecordset(Job).Rows[0]);
            Assert.Equal(Ann, moved.TypistId);
            Assert.Equal(Constants.JobStatus.MyJobs, moved.JobStatus);
        }

        [Fact]
        public void AnotherTypistsConfidentialJobStaysWhereItIs()
        {
            var requests = new clsWsiServerRequests();
            var settings = LogOn(requests, "ann");
            var job = new JobData(requests.GetJobRecordset(Job - 10).Rows[0]);

            var handler = new MoveJobHandler("", settings, job, true, true,
                Constants.TypistChanges.Changed, Constants.TypistGroupChanges.NoChange, Ann, 0);
            Assert.Equal(Constants.JobChangeReturnCode.CheckFailed, handler.MoveJob());
            Assert.False(handler.IsMovable);
            Assert.Contains((Job - 10).ToString(), handler.ErrorMessage);
            Assert.Equal(Bob, new JobData(requests.GetJobRecordset(Job - 10).Rows[0]).TypistId);
        }

        [Fact]
        public void TypistRejectsTheJobSheIsTypingBackToThePool()
        {
            var requests = new clsWsiServerRequests();
            var settings = LogOn(requests, "ann");
            int answer = -1;
            requests.CompleteTypingComplete += (number, code) => answer = code;
            Assert.True(requests.CompleteTyping(Job, 0, -2));
            Assert.Equal(0, answer);
            var typing = new JobData(requests.GetJobRecordset(Job).Rows[0]);
            Assert.Equal(Constants.JobStatus.Typing, typing.JobStatus);

            var handler = new RejectJobHandler("", settings, typing, true);
            Assert.Equal(Constants.JobChangeReturnCode.OK, handler.RejectJob());
            Assert.True(handler.IsRejectable);
            Assert.Equal(0, requests.RejectJob(Job));

            var rejected = new JobData(requests.GetJobRecordset(Job).Rows[0]);
            Assert.Null(rejected.TypistId);
            Assert.Equal(Constants.JobStatus.TypistRejected, rejected.JobStatus);
            var bob = new clsWsiServerRequests();
            LogOn(bob, "bob");
            Assert.Single(bob.GetJobs(0).Select("J_JNUMBER = " + Job));
        }

        [Fact]
        public void RejectingOfflineIsRefused()
        {
            var requests = new clsWsiServerRequests();
            var settings = LogOn(requests, "ann");
            requests.CompleteTyping(Job, 0, -2);
            settings.OnLine = false;

            var handler = new RejectJobHandler("", settings, new JobData(requests.GetJobRecordset(Job).Rows[0]), true);
            Assert.Equal(Constants.JobChangeReturnCode.MustBeOnline, handler.RejectJob());
            Assert.False(handler.IsRejectable);
        }

        [Fact]
        public void SplitMakesChildJobsWithTheirPartOfTheAudio()
        {
            var model = new SplitAudioModel(Job, Seconds) { NumberOfChildren = 2, Overlap = 2 };
            var splitter = new JobSplitter("http://server/drabetia/typist/", "North", Ann, model);

            Assert.Equal("101,102", splitter.SplitJobs());

            var data = store.Load();
            Assert.Equal("101,102", JobStore.FindJob(data, Job)["J_SPLIT"]);
            Assert.Equal(10, JobStore.FindJob(data, 101)["J_LENGTH"]);
            Assert.Equal(12, JobStore.FindJob(data, 102)["J_LENGTH"]);
            Assert.Equal(Job.ToString(), JobStore.FindJob(data, 102)["J_SPLIT"]);
            Assert.Equal(DBNull.Value, JobStore.FindJob(data, 101)["J_TRANS"]);
            using (var child = File.OpenRead(store.JobFile(102, ".vox")))
            {
                Assert.Equal(12 * BytesPerSecond, VoxAudioFileReader.ReadHeader(child).TotVoiceLen);
                var part = new byte[12 * BytesPerSecond];
                child.Seek(AudioFileHeader.headerLength, SeekOrigin.Begin);
                child.Read(part, 0, part.Length);
                Assert.Equal(audio.Skip(8 * BytesPerSecond), part);
            }
        }

        [Fact]
        public void SplitIntoMoreChildrenThanTheAudioHasSecondsGivesNothing()
        {
            var model = new SplitAudioModel(Job, Seconds) { NumberOfChildren = Seconds + 1 };
            var splitter = new JobSplitter("http://server/drabetia/typist/", "North", Ann, model);

            Assert.Equal("", splitter.SplitJobs());
            Assert.Equal(2, store.Load().Tables["JOBS"].Rows.Count);
        }

        [Fact]
        public void MobileServiceWithoutLicenceIsNotReadyToSplit()
        {
            var splitter = new JobSplitter("http://server/drabetia/typist/", "North", Ann, new SplitAudioModel(Job, Seconds));

            Assert.NotEqual("Valid Blackberry license, good SQL Connection String and valid Upload Folder entry", splitter.TestMWSAvailability());
        }

        private static TypistSettings LogOn(clsWsiServerRequests requests, string user)
        {
            var settings = new TypistSettings();
            settings.LoadLoginRecord(requests.Logon(user, "pw", out int code));
            Assert.Equal(0, code);
            return settings;
        }

        /// <summary>An audio file in the Vox layout: the header (one segment), then the data.</summary>
        private static byte[] VoxFile(byte[] data, int zipKey, int password)
        {
            var file = new byte[AudioFileHeader.headerLength + data.Length];
            BitConverter.GetBytes(data.Length).CopyTo(file, 0);
            BitConverter.GetBytes(1).CopyTo(file, 8);
            BitConverter.GetBytes(AudioFileHeader.headerLength).CopyTo(file, 12);
            BitConverter.GetBytes(zipKey).CopyTo(file, 10052);
            BitConverter.GetBytes(password).CopyTo(file, 10060);
            data.CopyTo(file, AudioFileHeader.headerLength);
            return file;
        }
    }
}
