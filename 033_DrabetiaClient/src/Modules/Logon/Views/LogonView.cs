using System.Windows.Forms;

using DrabeTia.Client.Modules.Helpers;
using DrabeTia.Client.Modules.Logon.Models;

using DevExpress.XtraEditors;

using DialogResult = Drabetia.Dictation.Core.Views.DialogResult;

namespace DrabeTia.Client.Modules.Logon.Views
{
    /// <summary>
    /// The sign-in dialog: user name, password, work offline and save password, shown from the
    /// model and written back to it when the user presses OK. The DialogResult of the model records
    /// how the dialog was closed.
    /// </summary>
    public partial class LogonView : XtraForm, ILogonView<IWin32Window>
    {
        private readonly DialogResultAdapter dialogResultAdapter = new DialogResultAdapter();
        private LogonModel model = new LogonModel();

        public LogonView()
        {
            this.InitializeComponent();
        }

        public LogonModel Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
                if (value != null)
                {
                    this.textEditUsername.Text = value.Username ?? string.Empty;
                    this.textEditPassword.Text = value.Password ?? string.Empty;
                    this.checkEditWorkOffline.Checked = value.WorkOffline;
                    this.checkEditSavePassword.Checked = value.SavePassword;
                }
            }
        }

        DialogResult Drabetia.Dictation.Core.Views.IDialogView<LogonModel, IWin32Window>.ShowDialog()
        {
            return this.dialogResultAdapter.Convert(this.ShowDialog());
        }

        DialogResult Drabetia.Dictation.Core.Views.IDialogView<LogonModel, IWin32Window>.ShowDialog(IWin32Window owner)
        {
            return this.dialogResultAdapter.Convert(this.ShowDialog(owner));
        }

        private void LogonView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.model == null)
            {
                return;
            }

            // What was typed reaches the model only through OK; Cancel leaves it as it was.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.model.Username = this.textEditUsername.Text;
                this.model.Password = this.textEditPassword.Text;
                this.model.WorkOffline = this.checkEditWorkOffline.Checked;
                this.model.SavePassword = this.checkEditSavePassword.Checked;
            }

            this.model.DialogResult = this.DialogResult;
        }
    }
}
