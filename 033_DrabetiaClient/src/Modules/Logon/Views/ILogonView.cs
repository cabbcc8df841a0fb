using DrabeTia.Client.Modules.Logon.Models;
using Drabetia.Dictation.Core.Views;

namespace DrabeTia.Client.Modules.Logon.Views
{
    /// <summary>
    /// The sign-in dialog over a LogonModel, shown with an owner window of type TOwner.
    /// </summary>
    public interface ILogonView<TOwner> : IDialogView<LogonModel, TOwner>
    {
    }
}
