// Stand-in for CommandBase of the dictation core library (Drabetia.Dictation.Core.Commands), which is not in
// the repository: the base of the client's commands. It is kept XML-serializable (public, no state), as the
// hot-key bindings store commands by their concrete type.
namespace Drabetia.Dictation.Core.Commands
{
    public abstract class CommandBase : ICommand
    {
        public virtual bool CanExecute()
        {
            return true;
        }

        public abstract void Execute();
    }
}
