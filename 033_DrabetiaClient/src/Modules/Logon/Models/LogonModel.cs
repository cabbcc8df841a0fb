/*
 * Carries logon input: username, password, offline and save-password flags, plus a DialogResult.
 */
using System.Windows.Forms;

namespace DrabeTia.Client.Modules.Logon.Models
{
    public class LogonModel
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool WorkOffline { get; set; }
        public bool SavePassword { get; set; }
        public DialogResult DialogResult { get; set; }

    }
}
