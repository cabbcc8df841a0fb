// Stand-in for the application settings mappings of the dictation data library
// (Drabetia.Dictation.Data.Configuration.Mappings), which is not in the repository: the client program's
// settings (its .config file) that feed the typist's configuration, by setting name.
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class ClientApplicationSettingsMap : ApplicationSettingsMap<TypistConfiguration>
    {
        public ClientApplicationSettingsMap()
        {
            Map(x => x.Language).Named("Culture");
        }
    }

    public class FolderStorageSettingsMap : ApplicationSettingsMap<TypistConfiguration>
    {
        public FolderStorageSettingsMap()
        {
            Map(x => x.WorkingDirectory).Named("WorkingDirectory");
        }
    }

    public class ImportToMobileWebServiceSettingsMap : ApplicationSettingsMap<TypistConfiguration>
    {
        public ImportToMobileWebServiceSettingsMap()
        {
            Map(x => x.MobileWebServiceUrl).Named("MobileWebServiceURL");
        }
    }
}
