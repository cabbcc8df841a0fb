// Stand-in for the typist configuration interfaces of the dictation data library
// (Drabetia.Dictation.Data.Configuration), which is not in the repository: the device button settings and
// the scripts flag (ITypistConfiguration), and the user's working folder (IUserConfiguration).
using Drabetia.Dictation.Data.Enums;

namespace Drabetia.Dictation.Data.Configuration
{
    public interface ITypistConfiguration
    {
        SupportedActions PlayAction { get; set; }
        ButtonBehavior PlayBehavior { get; set; }
        SupportedActions PlayComplementaryAction { get; set; }
        SupportedActions StopAction { get; set; }
        ButtonBehavior StopBehavior { get; set; }
        SupportedActions StopComplementaryAction { get; set; }
        SupportedActions FastForwardAction { get; set; }
        ButtonBehavior FastForwardBehavior { get; set; }
        SupportedActions FastForwardComplementaryAction { get; set; }
        SupportedActions RewindAction { get; set; }
        ButtonBehavior RewindBehavior { get; set; }
        SupportedActions RewindComplementaryAction { get; set; }
        SupportedActions RecordAction { get; set; }
        ButtonBehavior RecordBehavior { get; set; }
        SupportedActions RecordComplementaryAction { get; set; }

        /// <summary>Whether the scripts written into the working folder replace the files already there.</summary>
        bool TypistScriptsOverwrite { get; set; }
    }

    public interface IUserConfiguration
    {
        string GetUserWorkingDirectory();
    }
}
