// Stand-in for TypistConfigurationMetadata of the dictation data library
// (Drabetia.Dictation.Data.Configuration), which is not in the repository: the default values of the typist's
// settings, one [DefaultValue] property per setting of TypistConfiguration that has a default.
using System.ComponentModel;

namespace Drabetia.Dictation.Data.Configuration
{
    public class TypistConfigurationMetadata
    {
        [DefaultValue(50)]
        public int Volume { get; set; }

        [DefaultValue(50)]
        public int Speed { get; set; }

        [DefaultValue(1)]
        public int NormalRewind { get; set; }

        [DefaultValue(3)]
        public int FastRewind { get; set; }

        [DefaultValue(0)]
        public int PauseRewind { get; set; }

        [DefaultValue("en")]
        public string Language { get; set; }

        [DefaultValue(0)]
        public int Timeout { get; set; }

        [DefaultValue(120)]
        public int PlaybarHeight { get; set; }

        [DefaultValue(640)]
        public int PlaybarWidth { get; set; }

        [DefaultValue(600)]
        public int MainFormHeight { get; set; }

        [DefaultValue(800)]
        public int MainFormWidth { get; set; }

        [DefaultValue(false)]
        public bool TypistScriptsOverwrite { get; set; }
    }
}
