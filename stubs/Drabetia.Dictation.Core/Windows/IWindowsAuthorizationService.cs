// Stand-in for the Windows authorization service of the dictation core library
// (Drabetia.Dictation.Core.Windows), which is not in the repository: tells whether the signed-in user is a
// local administrator (the auto-updater only offers updates to them).
using System.Security.Principal;

namespace Drabetia.Dictation.Core.Windows
{
    public interface IWindowsAuthorizationService
    {
        bool IsUserALocalAdmin();
    }

    public class WindowsAuthorizationService : IWindowsAuthorizationService
    {
        public bool IsUserALocalAdmin()
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
