// Stand-in for TypistConfiguration of the dictation data library (Drabetia.Dictation.Data.Configuration),
// which is not in the repository: the typist's settings as the client's configuration controller, its
// factory and its mappings set and read them. Defaults come from TypistConfigurationMetadata.
using System;
using System.IO;
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    public class TypistConfiguration : ITypistConfiguration, IUserConfiguration
    {
        // The login record (TypistRecordsetDictionaryMap).
        public int UserId { get; set; }
        public string SecurityCode { get; set; }
        public int Volume { get; set; }
        public int Speed { get; set; }
        public int NormalRewind { get; set; }
        public int FastRewind { get; set; }
        public int PauseRewind { get; set; }
        public string WordProcessor { get; set; }
        public string Language { get; set; }
        public string UserName { get; set; }
        public string FacilityUserName { get; set; }
        public bool AllowedOfflineAccess { get; set; }
        public bool AllowedToAllocateToThemselves { get; set; }
        public bool AllowedToEditJobs { get; set; }
        public bool AllowedToEditSecurityCode { get; set; }
        public bool AllowedToRejectJobs { get; set; }
        public bool AllowedToSelectJobs { get; set; }
        public bool AllowedToSplitJobs { get; set; }
        public string FacilityName { get; set; }
        public bool AllowedToManage { get; set; }
        public int Department { get; set; }
        public string EmailFrom { get; set; }
        public bool AllowedToImportJobs { get; set; }
        public bool ChatEnabled { get; set; }
        public int PasswordHistory { get; set; }
        public int Timeout { get; set; }
        public DateTime StartLockout { get; set; }
        public int FailedLoginAttempts { get; set; }
        public int MinimumSecurityLength { get; set; }
        public bool ComplexSecurity { get; set; }
        public bool MustTypeSecurity { get; set; }
        public int LockOutMinutes { get; set; }
        public int SecurityExpiry { get; set; }
        public DateTime LastSecurityChange { get; set; }
        public DateTime DatabaseTime { get; set; }
        public bool ChangedSecurity { get; set; }
        public bool ConnectionLogin { get; set; }
        public bool AllowedToAllocateToOtherTypists { get; set; }
        public bool AllowedAdvancedAllocation { get; set; }

        // Device buttons (TypistHardwareXmlSerializer).
        public SupportedActions PlayAction { get; set; }
        public ButtonBehavior PlayBehavior { get; set; }
        public SupportedActions PlayComplementaryAction { get; set; }
        public SupportedActions StopAction { get; set; }
        public ButtonBehavior StopBehavior { get; set; }
        public SupportedActions StopComplementaryAction { get; set; }
        public SupportedActions FastForwardAction { get; set; }
        public ButtonBehavior FastForwardBehavior { get; set; }
        public SupportedActions FastForwardComplementaryAction { get; set; }
        public SupportedActions RewindAction { get; set; }
        public ButtonBehavior RewindBehavior { get; set; }
        public SupportedActions RewindComplementaryAction { get; set; }
        public SupportedActions RecordAction { get; set; }
        public ButtonBehavior RecordBehavior { get; set; }
        public SupportedActions RecordComplementaryAction { get; set; }

        // Window places, kept per typist in the registry.
        public int PlaybarTop { get; set; }
        public int PlaybarLeft { get; set; }
        public int PlaybarHeight { get; set; }
        public int PlaybarWidth { get; set; }
        public int MainformTop { get; set; }
        public int MainFormLeft { get; set; }
        public int MainFormHeight { get; set; }
        public int MainFormWidth { get; set; }

        // Folders, scripts and the mobile web service.
        public string WorkingDirectory { get; set; }
        public string TypistScripts { get; set; }
        public bool TypistScriptsOverwrite { get; set; }
        public string MobileWebServiceUrl { get; set; }

        /// <summary>
        /// The typist's own folder: a subfolder named by the user id padded to six digits (as the registry
        /// keys are) of WorkingDirectory, or of Drabetia in the local application data when that is not set.
        /// </summary>
        public string GetUserWorkingDirectory()
        {
            var baseFolder = String.IsNullOrEmpty(WorkingDirectory)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Drabetia")
                : WorkingDirectory;
            return Path.Combine(baseFolder, UserId.ToString("D6"));
        }
    }
}
