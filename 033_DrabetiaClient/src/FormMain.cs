using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Core.Windows;
using Drabetia.Dictation.Data.Services.ADODB;
using Drabetia.Client.Services.DataProvider;
using DrabeTia.Client.Events.HotKeys;
using DrabeTia.Client.HelperMethods;
using DrabeTia.Client.InputDevice;
using DrabeTia.Client.Models;
using DrabeTia.Client.Modules.AutoUpdate.Controllers;
using DrabeTia.Client.Modules.AutoUpdate.Views;
using DrabeTia.Client.Modules.Configuration;
using DrabeTia.Client.Modules.Configuration.Mappings;
using DrabeTia.Client.Modules.Logon.Controllers;
using DrabeTia.Client.Modules.Logon.Models;
using DrabeTia.Client.Modules.Logon.Views;
using DrabeTia.Client.Modules.SplitAudio.Controllers;
using DrabeTia.Client.Modules.SplitAudio.Models;
using DrabeTia.Client.Modules.SplitAudio.Validators;
using DrabeTia.Client.Modules.WaitForAction.View;
using DrabeTia.Client.Modules.WaitForAction.WaitForDownloadingJob;
using DrabeTia.Client.Modules.WaitForAction.WaitForPreliminaryJobChecks;
using DrabeTia.Client.Resources;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.Windows.InputDevice;
using DrabeTia.Libraries.Diagnostics;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client
{
    /// <summary>
    /// The typist's main window: logs the typist on, lists the jobs of the typist's queue and shared
    /// queue from the server, starts a job in the current-job object (which opens the playbar), and
    /// answers the calls of the job, the playbar, the options and the integration API.
    /// </summary>
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The settings the typist's scripts see when they run.</summary>
        public class TypistScripts
        {
            public TypistSettings ScriptTypistInfo { get; set; }
            public clswsiTypistCurrentJob ScriptTypistJobInfo { get; set; }
        }

        private static bool waitForDownloadJobForm = true;

        public TypistSettings clsTypistSettings = new TypistSettings();
        public TypistScripts clsScripts = new TypistScripts();
        public HotKeyCommands hotKeyCommands;
        public List<string> rejectedJobs = new List<string>();
        public bool gridLoaded;

        private readonly IEventAggregator mainEventAggregator = new EventAggregator();
        private clsWsiServerRequests clsServerRequests;
        private ConfigurationController configurationController;
        private ConfigurationRegistrySerializer optionsSerializer;
        private AddInsManager addInsManager;
        private TypistCurrentJob currentJob;
        private RemoteControl remoteControl;
        private HardwareEvents hardwareEvents;
        private DeviceActionMappingSet deviceMappings;
        private Notification notification;
        private Chat.Chat chat;
        private CitrixSession citrixSession;
        private DataTable jobs;
        private DataSet lookupData;
        private TimeSpan serverTimeOffset = TimeSpan.Zero;
        private bool logonSucceeded;
        private bool showingMyJobs = true;
        private int lastNotifiedJobCount = -1;
        private readonly Dictionary<int, string> badDownloads = new Dictionary<int, string>();

        public FormMain()
        {
            InitializeComponent();
            InitializeWordExpander();
            remoteControl = new RemoteControl(this);
        }

        /// <summary>Adds the word expander's command (FormMain.WordExpander.cs, built with the word expander).</summary>
        partial void InitializeWordExpander();

        #region Members the job, the playbar and the integration API call

        public IEventAggregator MainEventAggregator { get { return mainEventAggregator; } }

        public bool IsQueueRefreshed { get; private set; }

        public bool IsCompleteJobRequestComplete { get; set; }

        public bool IgnoreHardwareEvents
        {
            // With no job object, this reads false and a set is ignored.
            get { return currentJob != null && currentJob.IgnoreHardwareEvents; }
            set { if (currentJob != null) currentJob.IgnoreHardwareEvents = value; }
        }

        public static bool GetWaitForDownloadJobFormValue()
        {
            return waitForDownloadJobForm;
        }

        public bool hasLogonSucceeded()
        {
            return logonSucceeded;
        }

        public bool IsDataSourceNull()
        {
            return gridControlJobs.DataSource == null;
        }

        /// <summary>A file of the job in the typist's working folder: &lt;folder&gt;&lt;job&gt;&lt;extension&gt;.</summary>
        public string JobAssociatedFilename(int jobNumber, string extension)
        {
            // No separator is inserted, so UserWorkingDirectory must end with one. For example,
            // "folder\" + 123 + ".vox" gives "folder\123.vox".
            return clsTypistSettings.UserWorkingDirectory + jobNumber + extension;
        }

        public string AudioFileName(int jobNumber)
        {
            return JobAssociatedFilename(jobNumber, ".vox");
        }

        public bool AudioFileExists(int jobNumber)
        {
            return File.Exists(AudioFileName(jobNumber));
        }

        /// <summary>Seconds as the number hhmmss, which the callers show with the format "##0:00:00".</summary>
        public int FormatLengthToHHMMSS(int seconds)
        {
            // Packs seconds into the decimal digits hhmmss, so the format "##0:00:00" puts colons
            // in. For example, 3725 s gives 1*10000 + 2*100 + 5 = 10205, shown as "1:02:05". Hours
            // are not capped: 360000 s gives 1000000, shown as "100:00:00".
            return seconds / 3600 * 10000 + seconds / 60 % 60 * 100 + seconds % 60;
        }

        public DateTime ServerTimeToLocalTime(DateTime serverTime)
        {
            // Job times such as J_REDATE are in server time. This subtracts the offset taken at
            // logon. It is zero until the logon sets it.
            return serverTime - serverTimeOffset;
        }

        public DateTime LocalTimeToServerTime(DateTime localTime)
        {
            // This is the inverse of ServerTimeToLocalTime. It is used to compare local "now" with
            // the server times in the job rows.
            return localTime + serverTimeOffset;
        }

        public void FireIntegrationEvent(eTypistEvents eventId, string info)
        {
            remoteControl.FireIntegrationEvent(eventId, info);
        }

        /// <summary>The typist's scripts (TypistScripts.vbs in the working folder) run in the Windows
        /// script host, which is not on this machine: the event is logged.</summary>
        public void scripts_RunScript(Constants.ScriptEvent scriptEvent)
        {
            Logger.Debug("Script event " + scriptEvent);
        }

        public DialogResult ShowErrorMessage(string message)
        {
            return ShowErrorMessage(message, MessageBoxButtons.OK, this);
        }

        public DialogResult ShowErrorMessage(string message, MessageBoxButtons buttons, IWin32Window owner)
        {
            // A null owner falls back to this window.
            return MessageBox.Show(owner ?? this, message, LangStrings.Error, buttons, MessageBoxIcon.Error);
        }

        public DialogResult ShowErrorPrompt(string message, IWin32Window owner)
        {
            return ShowErrorMessage(message, MessageBoxButtons.YesNo, owner);
        }

        public DialogResult ShowQuestionMessage(string message, IWin32Window owner)
        {
            return MessageBox.Show(owner ?? this, message, LangStrings.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public DialogResult ShowWarningMessageWithOkButton(string message)
        {
            // This offers OK and Cancel under the confirmation title.
            return MessageBox.Show(this, message, LangStrings.Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        public void ShowWsInetError(int returnCode)
        {
            // With no current job, the message names job 0.
            if (returnCode == (int)ServerErrors.c_Error_DownloadFileNotFound)
                ShowErrorMessage(string.Format(LangStrings.ServerErrorsJobVoiceDataNotFound, currentJob == null ? 0 : currentJob.JobNumber));
            else
                ShowErrorMessage(string.Format(LangStrings.ServerErrorsUnhandledError, returnCode, (ServerErrors)returnCode));
        }

        /// <summary>The server's job messages by their number.</summary>
        public string GetResourceString(int id, int jobNumber)
        {
            // Any id other than the two listed gets the access-rights message.
            switch (id)
            {
                case 1338: return string.Format(LangStrings.ServerErrorsJobInWrongStatus, jobNumber);
                case 1339: return string.Format(LangStrings.ServerErrorsJobMovedToADifferentTypingGroup, jobNumber);
                default: return string.Format(LangStrings.ServerErrorsJobAccessRightHaveBeenChanged, jobNumber);
            }
        }

        public FormWindowState Minimize()
        {
            FormWindowState state = WindowState;
            // The previous state is returned so that the caller can restore it with
            // SetWindowState.
            WindowState = FormWindowState.Minimized;
            return state;
        }

        public void SetWindowState(FormWindowState state)
        {
            WindowState = state;
        }

        public void CreateHardwareEvents()
        {
            if (hardwareEvents == null)
                hardwareEvents = new HardwareEvents(new DeviceManager(), deviceMappings);
        }

        public void CloseHardwareEvents()
        {
            if (hardwareEvents != null)
            {
                // The field is cleared so that CreateHardwareEvents can make a new object later.
                hardwareEvents.Dispose();
                hardwareEvents = null;
            }
        }

        public void StopPlayingJob()
        {
            if (currentJob != null && currentJob.IsJobLoaded)
                currentJob.AudioMethods(audioFunction.PlayStop);
        }

        /// <summary>Reads the job's record from the server again into the job list.</summary>
        public void GetJobRecordset(int jobNumber)
        {
            DataTable record = clsServerRequests.GetJobRecordset(jobNumber);
            // J_JNUMBER is the table's primary key. The old row must go before ImportRow, or a
            // second row with the same key would break the constraint. If the server returns no
            // record, the job simply drops out of the list.
            DataRow row = jobs == null ? null : jobs.Rows.Find(jobNumber);
            if (row != null)
                jobs.Rows.Remove(row);
            if (jobs != null && record.Rows.Count > 0)
                jobs.ImportRow(record.Rows[0]);
        }

        /// <summary>Reloads the job list: from the server when online (kept in the working folder as
        /// Jobs.xml), else from that local copy.</summary>
        public void LoadLocalJobsData(bool fromServer, bool refreshGrid)
        {
            string localFile = Path.Combine(clsTypistSettings.UserWorkingDirectory, "Jobs.xml");
            if (fromServer && clsTypistSettings.OnLine)
            {
                jobs = clsServerRequests.GetJobs(clsTypistSettings.JobRecordsDownloadDays);
                jobs.PrimaryKey = new[] { jobs.Columns["J_JNUMBER"] };
                Directory.CreateDirectory(clsTypistSettings.UserWorkingDirectory);
                // The schema is written so that ReadXml into an empty DataTable can rebuild the
                // columns and their types when offline.
                jobs.WriteXml(localFile, XmlWriteMode.WriteSchema);
            }
            else if (File.Exists(localFile))
            {
                jobs = new DataTable();
                jobs.ReadXml(localFile);
                // The key is set again after reading, so that Rows.Find works on the local copy as
                // it does on the server's table.
                jobs.PrimaryKey = new[] { jobs.Columns["J_JNUMBER"] };
            }
            // Offline with no Jobs.xml, the previous list (possibly null) stays and still counts
            // as refreshed.
            IsQueueRefreshed = true;
            if (refreshGrid)
                ShowJobs();
            UpdateStatus();
            NotifyNewJobs();
        }

        public Constants.JobChangeReturnCode MoveJob(int jobNumber, Constants.TypistChanges typistChange,
            Constants.TypistGroupChanges groupChange, int targetTypistId, int targetGroupId, ref string error)
        {
            DataTable record = clsServerRequests.GetJobRecordset(jobNumber);
            // A job the server no longer returns is passed as an empty JobData, and the handler
            // decides the outcome.
            var handler = new MoveJobHandler(error, clsTypistSettings, record.Rows.Count > 0 ? new JobData(record.Rows[0]) : new JobData(),
                new GroupHelper(lookupData.Tables["TGM"].Rows.Cast<DataRow>()),
                typistChange, groupChange, targetTypistId, targetGroupId);
            Constants.JobChangeReturnCode code = handler.MoveJob();
            // The wait cursor is cleared before any server call and whatever the handler decided.
            Application.UseWaitCursor = false;
            error = handler.ErrorMessage;
            // The server move runs only when the handler's check passed and the job is movable.
            // The returned code stays the handler's even if the server call fails. That failure
            // shows only in error, so callers should check error as well as the code.
            if (code == Constants.JobChangeReturnCode.OK && handler.IsMovable)
            {
                int returnCode = clsServerRequests.MoveJob(jobNumber, handler.TargetTypistId, handler.TargetGroupId, handler.RetypeRequest);
                if (returnCode != 0)
                    error = string.Format(LangStrings.ServerErrorsUnhandledError, returnCode, (ServerErrors)returnCode);
            }
            return code;
        }

        public Constants.JobChangeReturnCode RejectJob(int jobNumber, ref string error)
        {
            DataTable record = clsServerRequests.GetJobRecordset(jobNumber);
            // A job that the server no longer returns is never rejected and reports CheckFailed.
            if (record.Rows.Count == 0)
            {
                error = LangStrings.JobNotFoundError;
                return Constants.JobChangeReturnCode.CheckFailed;
            }
            var jobData = new JobData(record.Rows[0]);
            var groups = new GroupHelper(lookupData.Tables["TGM"].Rows.Cast<DataRow>());
            var handler = new RejectJobHandler(error, clsTypistSettings, jobData, groups.IsInGroup(clsTypistSettings.UserId, jobData.TypistGroup));
            Constants.JobChangeReturnCode code = handler.RejectJob();
            error = handler.ErrorMessage;
            if (code == Constants.JobChangeReturnCode.OK && handler.IsRejectable)
            {
                int returnCode = clsServerRequests.RejectJob(jobNumber);
                // The job number is remembered as a string, and only once the server has accepted
                // the rejection.
                if (returnCode == 0)
                    rejectedJobs.Add(jobNumber.ToString());
                else
                    error = string.Format(LangStrings.ServerErrorsUnhandledError, returnCode, (ServerErrors)returnCode);
            }
            return code;
        }

        /// <summary>Deletes the job's local files once it is completed: the audio and the files uploaded.</summary>
        public void DeleteLocalJobFiles(int jobNumber, List<string> filesUploaded)
        {
            // The audio is always deleted as well. A missing file or a repeated extension is
            // skipped by the existence check.
            foreach (string extension in filesUploaded.Concat(new[] { ".vox" }))
            {
                string file = JobAssociatedFilename(jobNumber, extension);
                if (File.Exists(file))
                    File.Delete(file);
            }
        }

        public void StartNextJob()
        {
            if (jobs == null)
                return;
            // This takes only the typist's own jobs in the MyJobs or Typing status. The highest
            // priority comes first, then the earliest J_REDATE. If there is no such job, nothing
            // starts.
            DataRow next = jobs.Select(MyJobsFilter(), "J_PRIORITY DESC, J_REDATE ASC").FirstOrDefault();
            if (next != null)
                StartJob(next);
        }

        public void StartNextJobByRemote()
        {
            // The call is posted to the window's thread and returns before the job starts.
            BeginInvoke(new MethodInvoker(StartNextJob));
        }

        public void startSelectedJobByRemote(RemoteApiEventArgs args)
        {
            // strInfo must be a job number: Convert.ToInt32 throws on other text. A job not in the
            // list is ignored.
            DataRow row = jobs == null ? null : jobs.Rows.Find(Convert.ToInt32(args.strInfo));
            if (row != null)
                BeginInvoke(new MethodInvoker(() => StartJob(row)));
        }

        public void GoOffLineByRemote()
        {
            // Going offline only changes the flag and the status bar. The current list stays as it
            // is.
            clsTypistSettings.OnLine = false;
            UpdateStatus();
        }

        public void GoOnLineByRemote()
        {
            clsTypistSettings.OnLine = true;
            LoadLocalJobsData(true, true);
            UpdateStatus();
        }

        public void CompleteJobByRemote(Constants.playbarEventReason reason)
        {
            if (currentJob != null && currentJob.IsJobLoaded)
                currentJob.TypistPlaybar.CloseJob(reason);
        }

        /// <summary>Called by the report wizard with the jobs it filtered: the list shows them.</summary>
        public void NewReport(DataTable reportJobs, string tableName, string filter)
        {
            // The report's jobs replace the list until the next ShowJobs sets the queue view
            // again.
            gridControlJobs.DataSource = reportJobs.DefaultView;
        }

        #endregion

        #region Logon and the job list

        private void FormMain_Load(object sender, EventArgs e)
        {
            clsServerRequests = new clsWsiServerRequests();
            addInsManager = new AddInsManager();

            var logonView = new LogonView();
            new LogonController(logonView).Run();
            LogonModel model = logonView.Model;
            if (model.DialogResult != DialogResult.OK)
            {
                Close();
                return;
            }

            int returnCode;
            ADODB.Recordset loginRecord = clsServerRequests.Logon(model.Username, model.Password, out returnCode);
            if (loginRecord == null)
            {
                ShowWsInetError(returnCode);
                Close();
                return;
            }
            logonSucceeded = true;
            clsTypistSettings.LoadLoginRecord(loginRecord);
            // What the option pages set is kept per typist beside the window places (saved when the options close).
            optionsSerializer = new ConfigurationRegistrySerializer(new TypistSettingsRegistryMap(clsTypistSettings.UserId).GetMapModel(), new RegistryMapSerializer());
            optionsSerializer.Deserialize(clsTypistSettings);
            // This is set after the saved options are read, so the choice made at logon wins over
            // any saved value.
            clsTypistSettings.OnLine = !model.WorkOffline;
            // The offset is the server's clock minus this machine's clock at logon. If the server
            // reads 10:05 when the local clock reads 10:00, the offset is +5 minutes. A server
            // time of 11:00 then shows as 10:55 locally.
            serverTimeOffset = (DateTime)loginRecord.Fields["ServerTime"].Value - DateTime.Now;
            // With no URL in the settings, the server store's folder is used as a URI.
            if (string.IsNullOrEmpty(clsTypistSettings.DrabeTiaURL))
                clsTypistSettings.DrabeTiaURL = new Uri(clsServerRequests.Store.Folder).AbsoluteUri;
            configurationController = ConfigurationController.Factory(new SafeRecordset(loginRecord), clsServerRequests);
            configurationController.Deserialize();
            var configuration = configurationController.Settings;
            clsTypistSettings.WorkingDirectory = configuration.WorkingDirectory;
            clsTypistSettings.PlaybarTop = configuration.PlaybarTop;
            clsTypistSettings.PlaybarLeft = configuration.PlaybarLeft;
            clsTypistSettings.PlaybarHeight = configuration.PlaybarHeight;
            clsTypistSettings.PlaybarWidth = configuration.PlaybarWidth;
            // A saved size of zero or less keeps the designer's bounds.
            if (configuration.MainFormWidth > 0 && configuration.MainFormHeight > 0)
                Bounds = new System.Drawing.Rectangle(configuration.MainFormLeft, configuration.MainformTop, configuration.MainFormWidth, configuration.MainFormHeight);
            // The working folder must exist before the hot keys, the job list and the job files
            // are read or written there.
            Directory.CreateDirectory(clsTypistSettings.UserWorkingDirectory);
            FileAudit.FileLog(AppDomain.CurrentDomain.BaseDirectory);

            lookupData = clsServerRequests.GetLookupData();
            // There is no job object yet. The CurrentJob getter passes the job object when it
            // first makes it.
            remoteControl.SetClassVariables(clsTypistSettings, null);

            // The hot keys: the bindings the options saved in the working folder.
            hotKeyCommands = new HotKeyCommands(mainEventAggregator);
            // Adding it to components ties its lifetime to the form's container.
            components.Add(hotKeyCommands, "HotKeyBinder");
            string hotKeysFile = Path.Combine(clsTypistSettings.UserWorkingDirectory, "HotKeys.xml");
            try
            {
                hotKeyCommands.Initialize();
                if (File.Exists(hotKeysFile))
                    hotKeyCommands.AddMappings(new HotKeyBindingsSerializer<HotKeyBindings>().Deserialize(File.ReadAllText(hotKeysFile)));
            }
            catch (Exception ex)
            {
                // Global hot keys are registered with the Windows API; without it the client runs without them.
                Logger.Warning("The global hot keys could not be set up", ex);
            }

            // The device buttons: the server's settings merged into the local mapping file.
            var hardwareSettings = new ServerHardwareSettingsManagement(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Drabetia", "DeviceMapping.xml"));
            // The server's settings win. The local mapping file is read only when they yield
            // nothing.
            deviceMappings = hardwareSettings.setServerHardwareSettings() ?? hardwareSettings.readXmlSettings();
            // The mappings must be loaded first. The object is made only once until
            // CloseHardwareEvents.
            CreateHardwareEvents();

            notification = new Notification(clsTypistSettings, clsServerRequests);
            citrixSession = new CitrixSession(this);

            if (configurationController.Settings.ChatEnabled)
            {
                chat = new Chat.Chat();
                var users = new SortedList<string, string>();
                foreach (DataRow typist in lookupData.Tables["TRANS"].Rows)
                    users[typist["FU_USERNAME"].ToString()] = typist["T_HOST"].ToString();
                chat.Initialize(Chat.Chat.ServerStatus.Available, users, clsTypistSettings.FacilityUserName, clsTypistSettings.TypistSkin);
            }

            // A failed update check is logged and does not stop the logon.
            try
            {
                new AutoUpdateController(new WindowsAuthorizationService(), clsTypistSettings.DrabeTiaURL, new UpdateAvailableView()).CheckForUpdates();
            }
            catch (Exception ex)
            {
                Logger.Warning("The update check failed", ex);
            }

            toolStripButtonChat.Visible = chat != null;
            LoadLocalJobsData(true, true);
            gridLoaded = true;
            UpdateStatus();
            // RefreshInterval is in seconds. A zero or negative value leaves the timer off,
            // because Interval must be positive.
            timerRefresh.Enabled = clsTypistSettings.AutoRefresh && clsTypistSettings.RefreshInterval > 0;
            if (timerRefresh.Enabled)
                timerRefresh.Interval = clsTypistSettings.RefreshInterval * 1000;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the playbar refuses to close the loaded job, the window stays open and nothing is
            // saved or released.
            if (currentJob != null && currentJob.IsJobLoaded && !currentJob.TypistPlaybar.CloseJob(Constants.playbarEventReason.JobIncomplete))
            {
                e.Cancel = true;
                return;
            }
            timerRefresh.Enabled = false;
            if (configurationController != null)
                configurationController.Serialize();
            if (chat != null)
                chat.Dispose();
            if (notification != null)
                notification.StopPlayingSoundNotifications();
            CloseHardwareEvents();
            if (currentJob != null)
                currentJob.Dispose();
            remoteControl.CloseEvents();
        }

        protected override void WndProc(ref Message m)
        {
            // Every message is shown to the session check before normal handling.
            if (citrixSession != null)
                citrixSession.CheckMessage(m);
            base.WndProc(ref m);
        }

        private string MyJobsFilter()
        {
            return "J_TRANS = " + clsTypistSettings.UserId + " AND J_STATUS IN (" + (int)Constants.JobStatus.MyJobs + ", " + (int)Constants.JobStatus.Typing + ")";
        }

        private void ShowJobs()
        {
            if (jobs == null)
                return;
            var view = new DataView(jobs);
            // Unlike MyJobsFilter, the "my jobs" view does not filter on status. Shared jobs are
            // the ones with no typist.
            view.RowFilter = showingMyJobs ? "J_TRANS = " + clsTypistSettings.UserId : "J_TRANS IS NULL";
            gridControlJobs.DataSource = view;
            toolStripButtonMyJobs.Checked = showingMyJobs;
            toolStripButtonSharedJobs.Checked = !showingMyJobs;
        }

        private void UpdateStatus()
        {
            toolStripStatusLabelUser.Text = clsTypistSettings.UserName + " (" + clsTypistSettings.FacilityUserName + ")";
            toolStripStatusLabelOnline.Text = clsTypistSettings.OnLine ? "Online" : "Offline";
            toolStripStatusLabelJobs.Text = jobs == null ? string.Empty : LangStrings.NotifyTotal + jobs.Rows.Count;
        }

        /// <summary>Tells of the jobs new in the typist's queue since the last refresh, as the
        /// notification options ask.</summary>
        private void NotifyNewJobs()
        {
            if (jobs == null || notification == null)
                return;
            // The author and department filters of the notification options, where on and naming any.
            List<int> authors = clsTypistSettings.NotificationAuthors_get(out bool authorsOn);
            List<int> depts = clsTypistSettings.NotificationDepts_get(out bool deptsOn);
            // A filter applies only when it is on and names at least one id. An empty list lets
            // every author or department through.
            Func<DataRow, bool> notified = r => (!authorsOn || authors.Count == 0 || authors.Contains(Convert.ToInt32(r["J_AUTHOR"])))
                && (!deptsOn || depts.Count == 0 || depts.Contains(Convert.ToInt32(r["J_DEPT"])));
            DataRow[] mine = jobs.Select(MyJobsFilter()).Where(notified).ToArray();
            DataRow[] others = jobs.Select("J_TRANS IS NULL").Where(notified).ToArray();
            // The -1 start means the first load after logon never alerts. Only a rise in the total
            // count alerts. If one job arrives while another leaves, the count is unchanged and no
            // alert is raised.
            if (lastNotifiedJobCount >= 0 && mine.Length + others.Length > lastNotifiedJobCount)
            {
                DateTime serverNow = LocalTimeToServerTime(DateTime.Now);
                int myPriority = mine.Count(r => Convert.ToInt32(r["J_PRIORITY"]) > 0);
                int otherPriority = others.Count(r => Convert.ToInt32(r["J_PRIORITY"]) > 0);
                // J_REDATE is in server time, so it is compared with "now" converted to server
                // time. Rows with no date never count as overdue.
                int myOverdue = mine.Count(r => r["J_REDATE"] != DBNull.Value && (DateTime)r["J_REDATE"] < serverNow);
                int otherOverdue = others.Count(r => r["J_REDATE"] != DBNull.Value && (DateTime)r["J_REDATE"] < serverNow);
                string alert = notification.CreateDesktopAlertString(mine.Length, myPriority, myOverdue, others.Length, otherPriority, otherOverdue);
                string email = notification.CreateEmailAlertString(mine.Length, myPriority, myOverdue, others.Length, otherPriority, otherOverdue);
                if (email.Length > 0)
                    notification.SendEmail(email);
                // The sound plays only with a desktop alert. The e-mail is sent on its own when
                // its text is not empty.
                if (alert.Length > 0)
                {
                    notification.PlaySoundNotifications(mine.Length, myPriority, myOverdue, others.Length, otherPriority, otherOverdue);
                    MessageBox.Show(this, alert, LangStrings.Notification);
                }
            }
            lastNotifiedJobCount = mine.Length + others.Length;
        }

        /// <summary>The current-job object (with its playbar), made when a job or the options first need it.</summary>
        private TypistCurrentJob CurrentJob
        {
            get
            {
                if (currentJob == null)
                {
                    currentJob = new TypistCurrentJob(clsTypistSettings, clsServerRequests, this, addInsManager);
                    currentJob.LookupData = lookupData;
                    remoteControl.SetClassVariables(clsTypistSettings, currentJob);
                }
                return currentJob;
            }
        }

        private DataRow SelectedJob()
        {
            // A negative handle means no data row is focused, such as none at all or a group row.
            return gridViewJobs.FocusedRowHandle < 0 ? null : (gridViewJobs.GetRow(gridViewJobs.FocusedRowHandle) as DataRowView)?.Row;
        }

        #endregion

        #region Starting a job

        /// <summary>Starts the job: its audio is fetched from the server into the working folder (the
        /// wait form shows until enough of it is there), then the current job loads it and opens the playbar.</summary>
        private void StartJob(DataRow jobRow)
        {
            // Only one job is open at a time. The getter also creates the job object on first use.
            if (CurrentJob.IsJobLoaded)
                return;
            int jobNumber = (int)jobRow["J_JNUMBER"];
            if (clsTypistSettings.OnLine)
            {
                // The server's check that the job may be typed now; then the row is read again from the server.
                var checks = new WaitForPreliminaryJobChecks(jobNumber, new DataProviderClient(clsServerRequests), null);
                if (checks.ShowDialog(this) != WaitForActionDialogResult.Success)
                    return;
                GetJobRecordset(jobNumber);
                // If the server no longer returns the row, the row from the list is used.
                jobRow = jobs.Rows.Find(jobNumber) ?? jobRow;
            }
            string audioFile = AudioFileName(jobNumber);
            // The download starts only when the audio is not already in the folder. Offline, the
            // wait form still checks the local file.
            if (!File.Exists(audioFile) && clsTypistSettings.OnLine)
            {
                // An earlier failure is cleared so that this attempt is not reported as failed at
                // once.
                badDownloads.Remove(jobNumber);
                // The job is registered before the thread starts. The thread's finally always
                // unregisters it, even if a download throws.
                WaitForDownloadJobs.AddJob(jobNumber, true);
                // As a background thread, it does not keep the process alive when the window
                // closes.
                new Thread(() => DownloadJob(jobNumber)) { IsBackground = true }.Start();
            }
            // The wait form learns of a failed download through badDownloads, which the download
            // thread fills.
            var wait = new WaitForDownloadingJob(audioFile, jobRow, badDownloads.ContainsKey, clsServerRequests, badDownloads, clsTypistSettings);
            wait.AudioFileCheckCompleted += (sender, args) =>
            {
                if (args.Result == JobDownloadCheckResult.FileDownloadedOkay)
                    BeginInvoke(new MethodInvoker(() => currentJob.CurrentJobRow = args.JobRow));
            };
            wait.ShowDialog(this);
        }

        private void DownloadJob(int jobNumber)
        {
            try
            {
                while (!WaitForDownloadJobs.SemaphoreWait(jobNumber))
                    Thread.Sleep(100);
                // The result of the .zip download is not checked. Only a failed .vox download is
                // recorded.
                clsServerRequests.DownloadFile(jobNumber, ".zip", JobAssociatedFilename(jobNumber, ".zip"));
                int returnCode = clsServerRequests.DownloadFile(jobNumber, ".vox", AudioFileName(jobNumber));
                if (returnCode != 0)
                    badDownloads[jobNumber] = string.Format(LangStrings.ServerErrorsJobVoiceDataNotFound, jobNumber);
            }
            finally
            {
                WaitForDownloadJobs.RemoveJob(jobNumber);
            }
        }

        #endregion

        #region Commands

        private void gridViewJobs_DoubleClick(object sender, EventArgs e)
        {
            StaticClassMembers.hitInfo = gridViewJobs.CalcHitInfo(gridControlJobs.PointToClient(MousePosition));
            DataRow row = SelectedJob();
            if (row != null)
                StartJob(row);
        }

        private void gridViewJobs_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Empty values and the time before the lookup tables load keep the grid's own text.
            if (e.Value == null || e.Value == DBNull.Value || lookupData == null)
                return;
            switch (e.Column.FieldName)
            {
                case "J_AUTHOR": e.DisplayText = Lookup("AUTHOR", "A_ID", "A_NAME", e.Value); break;
                case "J_DEPT": e.DisplayText = Lookup("DEPT", "D_ID", "D_DESC", e.Value); break;
                case "J_JOBTYPE": e.DisplayText = Lookup("JOBTYPE", "JT_ID", "JT_DESC", e.Value); break;
                case "J_STATUS": e.DisplayText = ((Constants.JobStatus)(int)e.Value).ToString(); break;
                // J_LENGTH holds seconds.
                case "J_LENGTH": e.DisplayText = FormatLengthToHHMMSS((int)e.Value).ToString("##0:00:00"); break;
                // The server time is shown in the local clock, in the short date and time pattern.
                case "J_REDATE": e.DisplayText = ServerTimeToLocalTime((DateTime)e.Value).ToString("g"); break;
            }
        }

        private string Lookup(string table, string idColumn, string textColumn, object id)
        {
            DataRow row = lookupData.Tables[table].Select(idColumn + " = " + Convert.ToInt32(id)).FirstOrDefault();
            // An id missing from the lookup table is shown as the raw id.
            return row == null ? id.ToString() : row[textColumn].ToString();
        }

        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedJob();
            if (row != null)
                StartJob(row);
        }

        private void toolStripButtonNext_Click(object sender, EventArgs e)
        {
            StartNextJob();
        }

        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            LoadLocalJobsData(true, true);
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // The refresh is skipped offline and while a job is open, so the list is not replaced
            // under a loaded job.
            if (clsTypistSettings.OnLine && (currentJob == null || !currentJob.IsJobLoaded))
                LoadLocalJobsData(true, true);
        }

        private void toolStripButtonMyJobs_Click(object sender, EventArgs e)
        {
            showingMyJobs = true;
            ShowJobs();
        }

        private void toolStripButtonSharedJobs_Click(object sender, EventArgs e)
        {
            showingMyJobs = false;
            ShowJobs();
        }

        private void toolStripButtonAccept_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedJob();
            if (row == null)
                return;
            string error = string.Empty;
            // Accepting moves the job to this typist in the default group, and the group id 0 is
            // passed with that choice.
            MoveJob((int)row["J_JNUMBER"], Constants.TypistChanges.chgApproveJob, Constants.TypistGroupChanges.ToDefaultGroup, clsTypistSettings.UserId, 0, ref error);
            if (!string.IsNullOrEmpty(error))
                ShowErrorMessage(error);
            // The list is reloaded whether or not the move succeeded.
            LoadLocalJobsData(true, true);
        }

        private void toolStripButtonReject_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedJob();
            if (row == null)
                return;
            string error = string.Empty;
            RejectJob((int)row["J_JNUMBER"], ref error);
            if (!string.IsNullOrEmpty(error))
                ShowErrorMessage(error);
            LoadLocalJobsData(true, true);
        }

        private void toolStripButtonSplit_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedJob();
            if (row == null)
                return;
            var jobData = new JobData(row);
            var permission = new SplitAudioPermissionValidator(jobData, clsTypistSettings.UserId);
            if (!configurationController.Settings.AllowedToSplitJobs || !permission.ValidatePermissions())
            {
                // Without the split right, the rights message is shown. Otherwise the validator's
                // own text is shown.
                ShowErrorMessage(configurationController.Settings.AllowedToSplitJobs ? permission.ErrorText : LangStrings.InsufficientUserRightsError);
                return;
            }
            var controller = new SplitAudioController(null, mainEventAggregator);
            controller.Initialize();
            controller.Run(new SplitAudioSplitJobDetails(jobData.JobNumber, jobData.JobLength, clsTypistSettings.DrabeTiaURL,
                clsTypistSettings.GetFacilityName, clsTypistSettings.UserId, Lookup("AUTHOR", "A_ID", "A_NAME", jobData.AuthorId),
                jobData.POReview, jobData.JobPlayPosition));
            controller.Dispose();
            LoadLocalJobsData(true, true);
        }

        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            // ToDictionary throws if a lookup table repeats an id.
            var depts = lookupData.Tables["DEPT"].Rows.Cast<DataRow>().ToDictionary(r => Convert.ToInt32(r["D_ID"]), r => r["D_DESC"].ToString());
            var authors = lookupData.Tables["AUTHOR"].Rows.Cast<DataRow>().ToDictionary(r => Convert.ToInt32(r["A_ID"]), r => r["A_NAME"].ToString());
            using (var options = new OptionsDialog(components, clsTypistSettings, defaultLookAndFeel, CurrentJob, hardwareEvents,
                new Importer.Manager.ImporterManager(addInsManager, clsTypistSettings.ImporterAddIn), addInsManager, depts, authors))
            {
                options.ShowDialog(this);
            }
            // The settings are saved however the dialog was closed.
            optionsSerializer.Serialize(clsTypistSettings);
        }

        private void toolStripButtonReport_Click(object sender, EventArgs e)
        {
            // The wizard gets a copy, so its filtering leaves the queue's table untouched.
            using (var report = new ReportWizardForm(jobs.Copy(), lookupData, this))
            {
                report.ShowDialog(this);
            }
        }

        private void toolStripButtonChat_Click(object sender, EventArgs e)
        {
            if (chat != null)
                chat.Show();
        }

        private void toolStripButtonOnline_Click(object sender, EventArgs e)
        {
            if (clsTypistSettings.OnLine)
            {
                // Going offline is refused silently unless offline access is allowed.
                if (clsTypistSettings.AllowedOfflineAccess)
                    GoOffLineByRemote();
            }
            else
            {
                GoOnLineByRemote();
            }
        }

        #endregion
    }
}
