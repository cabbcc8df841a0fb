using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Services.Serialization;

namespace DrabeTia.Client.Modules.Configuration.Mappings
{
    /// <summary>
    /// The values the option pages set in TypistSettings, kept per typist in the registry beside the window
    /// places (HKEY_CURRENT_USER\SOFTWARE\DrabeTia\Users\&lt;user id padded to six digits&gt;).
    /// </summary>
    internal class TypistSettingsRegistryMap : RegistryMap<TypistSettings>
    {
        public TypistSettingsRegistryMap(int userId)
            : base(@"SOFTWARE\DrabeTia\Users\" + userId.ToString("D6"), false, ConfigurationSource.User)
        {
            // Misc
            Map(x => x.InactivityMins);
            Map(x => x.JobRecordsDownloadDays);
            Map(x => x.RefreshInterval);
            Map(x => x.WordTemplate);
            Map(x => x.WordProcessor);
            Map(x => x.ImporterAddIn);
            Map(x => x.Language);
            Map(x => x.ConfirmEndJobCommands);
            Map(x => x.AutoRefresh);
            Map(x => x.UseJobScrollbar);
            Map(x => x.ReadingPaneDisplayed);
            Map(x => x.DisplaySRForm);
            Map(x => x.MinimizeToTaskbar);
            Map(x => x.AutoHideProperties);
            // Notifications (the department and author filters are written by the page itself)
            Map(x => x.NotifyReminderInterval);
            Map(x => x.NotifyMyJobs);
            Map(x => x.NotifyMyPriorityJobs);
            Map(x => x.NotifyMyOverdueJobs);
            Map(x => x.NotifyOtherJobs);
            Map(x => x.NotifyOtherPriorityJobs);
            Map(x => x.NotifyOtherOverdueJobs);
            Map(x => x.NotifyMyJobsMethod);
            Map(x => x.NotifyMyPriorityJobsMethod);
            Map(x => x.NotifyMyOverdueJobsMethod);
            Map(x => x.NotifyOtherJobsMethod);
            Map(x => x.NotifyOtherPriorityJobsMethod);
            Map(x => x.NotifyOtherOverdueJobsMethod);
            Map(x => x.NotifyReminder);
            Map(x => x.NotifySoundPaths);
            // Playback
            Map(x => x.Volume);
            Map(x => x.Speed);
            Map(x => x.NormalRewind);
            Map(x => x.FastRewind);
            Map(x => x.PauseRewind);
            Map(x => x.PreviewSeconds);
            Map(x => x.CountdownTimer);
            // Server (its address is the server's own, given at each logon) and appearance
            Map(x => x.UploadURL);
            Map(x => x.TypistSkin);
        }
    }
}
