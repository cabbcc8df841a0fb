// Stand-in for the registry mappings of the dictation data library
// (Drabetia.Dictation.Data.Configuration.Mappings), which is not in the repository. The typist's own settings
// of this machine (the window places; the login record brings the rest) are kept per user under
// HKEY_CURRENT_USER\SOFTWARE\DrabeTia\Users\<user id padded to six digits> (the controller adds the user's
// key; the options pane writes its notification lists to the same key); the machine-wide ones under
// HKEY_LOCAL_MACHINE\SOFTWARE\DrabeTia\Typist.
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class TypistConfigurationRegistryMap : RegistryMap<TypistConfiguration>
    {
        public TypistConfigurationRegistryMap()
            : base(@"SOFTWARE\DrabeTia\Users", false, ConfigurationSource.User)
        {
            Map(x => x.PlaybarTop);
            Map(x => x.PlaybarLeft);
            Map(x => x.PlaybarHeight);
            Map(x => x.PlaybarWidth);
            Map(x => x.MainformTop);
            Map(x => x.MainFormLeft);
            Map(x => x.MainFormHeight);
            Map(x => x.MainFormWidth);
        }
    }

    public class TypistGeneralConfigurationRegistryMap : RegistryMap<TypistConfiguration>
    {
        public TypistGeneralConfigurationRegistryMap()
            : base(@"SOFTWARE\DrabeTia\Typist", true, ConfigurationSource.Registry)
        {
            Map(x => x.WorkingDirectory);
            Map(x => x.TypistScriptsOverwrite).Named("ScriptsOverwrite");
        }
    }
}
