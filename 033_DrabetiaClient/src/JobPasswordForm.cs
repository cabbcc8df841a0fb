using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace DrabeTia.Client
{
    /// <summary>
    /// Asks for the password of a password-protected job. The dialog closes with OK only when
    /// the number typed is the password of the job (read from its audio file); a wrong one shows a
    /// line saying so and leaves the dialog open. Cancel gives up.
    /// </summary>
    public partial class JobPasswordForm : XtraForm
    {
        private readonly int password;

        public JobPasswordForm(int password)
        {
            this.password = password;

            this.InitializeComponent();
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            int typed;
            if (int.TryParse(this.textEditPassword.Text.Trim(), out typed) && typed == this.password)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
                return;
            }

            this.labelControlWrongPassword.Visible = true;
            this.textEditPassword.Text = string.Empty;
            this.textEditPassword.Focus();
        }
    }
}
