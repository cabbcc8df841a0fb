// Stand-in for TypistSettings and ITypistSettings of the typist's server client (Drabetia.Dictation.Client.Client2),
// which is not in the repository: the logged-on typist's settings and rights as the server's login record gives
// them (LoadLoginRecord), the client's own settings (the client keeps what its option pages set under
// HKCU\SOFTWARE\DrabeTia\Users\<id D6>; the six notification sounds as NotifySoundPaths), and the notification
// filters the options pane writes to the same key (NotifyDepartments, NotifyAuthors: ids joined by commas,
// "disabled" appended when the filter is off).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drabetia.Dictation.Core.Services.Registry;

namespace Drabetia.Dictation.Client.Client2
{
    /// <summary>The settings the job-moving rules and the notifications read.</summary>
    public interface ITypistSettings
    {
        int UserId { get; }
        bool OnLine { get; }
        int AllowedToManage { get; }
        bool AllowedToRejectJobs { get; }
        bool AllowedToAllocateToThemselves { get; }
        bool AllowedToAllocateToOtherTypists { get; }
        bool AllowedAdvancedAllocation { get; }
        string EmailFrom { get; }
        bool NotifyMyJobs { get; }
        bool NotifyMyPriorityJobs { get; }
        bool NotifyMyOverdueJobs { get; }
        bool NotifyOtherJobs { get; }
        bool NotifyOtherPriorityJobs { get; }
        bool NotifyOtherOverdueJobs { get; }
        int NotifyMyJobsMethod { get; }
        int NotifyMyPriorityJobsMethod { get; }
        int NotifyMyOverdueJobsMethod { get; }
        int NotifyOtherJobsMethod { get; }
        int NotifyOtherPriorityJobsMethod { get; }
        int NotifyOtherOverdueJobsMethod { get; }
        string GetNotifysoundpath(int index);
    }

    public class TypistSettings : ITypistSettings
    {
        private readonly string[] notifySoundPaths = new string[6];
        private bool? notificationDeptsEnabled;
        private bool? notificationAuthorsEnabled;

        // The typist and the rights (the login record).
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string FacilityUserName { get; set; }
        public string InternetUserName { get; set; }
        public string EmailFrom { get; set; }
        public string GetFacilityName { get; set; }
        public int AllowedToManage { get; set; }
        public bool AllowedToRejectJobs { get; set; }
        public bool AllowedToAllocateToThemselves { get; set; }
        public bool AllowedToAllocateToOtherTypists { get; set; }
        public bool AllowedAdvancedAllocation { get; set; }
        public bool AllowedToEditJobs { get; set; }
        public bool AllowedToEditSecurityCode { get; set; }
        public bool AllowedToSelectJobs { get; set; }
        public bool AllowedToImportJobs { get; set; }
        public bool AllowedOfflineAccess { get; set; }
        public int Timeout { get; set; }

        // The connection.
        public bool OnLine { get; set; }
        public string DrabeTiaURL { get; set; }
        public string UploadURL { get; set; }
        public int hWnd { get; set; }

        // Playback.
        public int Volume { get; set; }
        public int Speed { get; set; }
        public int NormalRewind { get; set; }
        public int FastRewind { get; set; }
        public int PauseRewind { get; set; }
        public int PreviewSeconds { get; set; }
        public bool CountdownTimer { get; set; }

        // The client's own settings.
        public string Language { get; set; }
        public string WordProcessor { get; set; }
        public string WordTemplate { get; set; }
        public string ImporterAddIn { get; set; }
        public string TypistSkin { get; set; }
        public string WorkingDirectory { get; set; }
        public bool ConfirmEndJobCommands { get; set; }
        public bool AutoRefresh { get; set; }
        public int RefreshInterval { get; set; }
        public int JobRecordsDownloadDays { get; set; }
        public int InactivityMins { get; set; }
        public bool UseJobScrollbar { get; set; }
        public bool ReadingPaneDisplayed { get; set; }
        public bool DisplaySRForm { get; set; }
        public bool MinimizeToTaskbar { get; set; }
        public bool AutoHideProperties { get; set; }
        public bool NewWorkNotification { get; set; }

        // Window places.
        public int PlaybarTop { get; set; }
        public int PlaybarLeft { get; set; }
        public int PlaybarHeight { get; set; }
        public int PlaybarWidth { get; set; }
        public int MainformTop { get; set; }
        public int MainFormLeft { get; set; }
        public int MainFormHeight { get; set; }
        public int MainFormWidth { get; set; }

        // Notifications.
        public bool NotifyMyJobs { get; set; }
        public bool NotifyMyPriorityJobs { get; set; }
        public bool NotifyMyOverdueJobs { get; set; }
        public bool NotifyOtherJobs { get; set; }
        public bool NotifyOtherPriorityJobs { get; set; }
        public bool NotifyOtherOverdueJobs { get; set; }
        public int NotifyMyJobsMethod { get; set; }
        public int NotifyMyPriorityJobsMethod { get; set; }
        public int NotifyMyOverdueJobsMethod { get; set; }
        public int NotifyOtherJobsMethod { get; set; }
        public int NotifyOtherPriorityJobsMethod { get; set; }
        public int NotifyOtherOverdueJobsMethod { get; set; }
        public bool NotifyReminder { get; set; }
        public string NotifyReminderInterval { get; set; }

        /// <summary>The typist's folder: &lt;WorkingDirectory, else LocalAppData\Drabetia&gt;\&lt;UserId D6&gt;\ (with the separator at its end).</summary>
        public string UserWorkingDirectory
        {
            get
            {
                string root = String.IsNullOrEmpty(WorkingDirectory)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Drabetia")
                    : WorkingDirectory;
                return Path.Combine(root, UserId.ToString("D6")) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>Takes the typist, the rights and the server's settings from the login record of the logon.</summary>
        public void LoadLoginRecord(ADODB.Recordset loginRecord)
        {
            var f = loginRecord.Fields;
            Func<string, object> value = name => f.Cast<ADODB.Field>().Any(x => x.Name == name) ? f[name].Value : DBNull.Value;
            Func<string, int> number = name => value(name) == DBNull.Value ? 0 : Convert.ToInt32(value(name));
            Func<string, bool> flag = name => value(name) != DBNull.Value && Convert.ToBoolean(value(name));
            Func<string, string> text = name => value(name) == DBNull.Value ? "" : Convert.ToString(value(name));

            DrabeTiaURL = JobStore.Address();
            UserId = number("T_ID");
            UserName = (text("T_FNAME") + " " + text("T_SURNAME")).Trim();
            FacilityUserName = text("FU_USERNAME");
            InternetUserName = text("FU_USERNAME");
            EmailFrom = text("T_EMAIL");
            GetFacilityName = Path.GetFileNameWithoutExtension(text("filename"));
            AllowedToManage = number("T_MANAGER");
            AllowedToRejectJobs = flag("T_JREJECT");
            AllowedToAllocateToThemselves = flag("T_JTRANSFE");
            AllowedToAllocateToOtherTypists = number("T_JALLOC") != 0;
            AllowedAdvancedAllocation = number("T_JALLOC") == 2;
            AllowedToEditJobs = flag("T_JCHANGE");
            AllowedToEditSecurityCode = flag("T_CSECCODE");
            AllowedToSelectJobs = flag("T_JSELECT");
            AllowedToImportJobs = flag("T_JIMPORT");
            AllowedOfflineAccess = flag("T_IENABLED");
            Timeout = number("SS_TIMEOUT");
            Volume = number("T_VOLUME");
            Speed = number("T_SPEED");
            NormalRewind = number("T_NREWIND");
            FastRewind = number("T_FREWIND");
            PauseRewind = number("T_PAUSETM");
            WordProcessor = text("T_WP");
            Language = text("T_LANGUAGE");
            OnLine = true;
        }

        /// <summary>The licensee the server names: the stand-in server holds no licence, so none.</summary>
        public string LicensedTo()
        {
            return String.Empty;
        }

        /// <summary>The version of this client library.</summary>
        public string Version()
        {
            return typeof(TypistSettings).Assembly.GetName().Version.ToString();
        }

        public string GetNotifysoundpath(int index)
        {
            return notifySoundPaths[index];
        }

        public void SetNotifysoundpath(int index, string path)
        {
            notifySoundPaths[index] = path;
        }

        /// <summary>The six notification sounds' paths joined by '|', as the client keeps them.</summary>
        public string NotifySoundPaths
        {
            get { return String.Join("|", notifySoundPaths); }
            set { value.Split('|').CopyTo(notifySoundPaths, 0); }
        }

        public bool NotificationDepts_enabled
        {
            get { return notificationDeptsEnabled ?? ReadFilter("NotifyDepartments", out _).Item2; }
            set { notificationDeptsEnabled = value; }
        }

        public bool NotificationAuthors_enabled
        {
            get { return notificationAuthorsEnabled ?? ReadFilter("NotifyAuthors", out _).Item2; }
            set { notificationAuthorsEnabled = value; }
        }

        /// <summary>The departments whose jobs are notified, and whether that filter is on (as last written).</summary>
        public List<int> NotificationDepts_get(out bool enabled)
        {
            return ReadFilter("NotifyDepartments", out enabled).Item1;
        }

        public List<int> NotificationDepts_get()
        {
            return NotificationDepts_get(out _);
        }

        public List<int> NotificationAuthors_get(out bool enabled)
        {
            return ReadFilter("NotifyAuthors", out enabled).Item1;
        }

        public List<int> NotificationAuthors_get()
        {
            return NotificationAuthors_get(out _);
        }

        private Tuple<List<int>, bool> ReadFilter(string valueName, out bool enabled)
        {
            var stored = new RegistryService().ReadRegistryValue(valueName, @"SOFTWARE\DrabeTia\Users\" + UserId.ToString("D6"), false) as string ?? "";
            var parts = stored.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
            enabled = !parts.Contains("disabled");
            var ids = new List<int>();
            foreach (var part in parts)
            {
                int id;
                if (Int32.TryParse(part, out id)) ids.Add(id);
            }
            return Tuple.Create(ids, enabled);
        }
    }
}
