// Stand-in for ICommand of the dictation core library (Drabetia.Dictation.Core.Commands), which is not in the
// repository: a command that can say whether it runs now and run. Written from the typist client's callers.
namespace Drabetia.Dictation.Core.Commands
{
    public interface ICommand
    {
        bool CanExecute();

        void Execute();
    }
}
