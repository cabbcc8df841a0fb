using System.Windows.Forms;

using DrabeTia.Client.Modules.AutoUpdate.Models;
using Drabetia.Dictation.Core.Views;

namespace DrabeTia.Client.Modules.AutoUpdate.Views
{
    /// <summary>
    /// The dialog that offers an update: it shows the installed and the server version of its
    /// model, and Yes accepts the update.
    /// </summary>
    public interface IUpdateAvailableView : IDialogView<UpdateAvailableModel, IWin32Window>
    {
    }
}
