// Stand-in for TypistFilesMap of the dictation data library (Drabetia.Dictation.Data.Configuration.Mappings),
// which is not in the repository: the typist's scripts, a setting the server gives, are kept as a file in the
// typist's working folder.
using Drabetia.Dictation.Core.Services.Serialization;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class TypistFilesMap : FilesMap<TypistConfiguration>
    {
        public TypistFilesMap()
        {
            Map(x => x.TypistScripts).Named("TypistScripts.vbs");
        }
    }
}
