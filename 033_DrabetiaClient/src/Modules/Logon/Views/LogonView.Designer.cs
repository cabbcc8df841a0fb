namespace DrabeTia.Client.Modules.Logon.Views
{
    partial class LogonView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogonView));
            this.labelControlUsername = new DevExpress.XtraEditors.LabelControl();
            this.textEditUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.checkEditWorkOffline = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSavePassword = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWorkOffline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSavePassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlUsername
            // 
            resources.ApplyResources(this.labelControlUsername, "labelControlUsername");
            this.labelControlUsername.Name = "labelControlUsername";
            // 
            // textEditUsername
            // 
            resources.ApplyResources(this.textEditUsername, "textEditUsername");
            this.textEditUsername.Name = "textEditUsername";
            // 
            // labelControlPassword
            // 
            resources.ApplyResources(this.labelControlPassword, "labelControlPassword");
            this.labelControlPassword.Name = "labelControlPassword";
            // 
            // textEditPassword
            // 
            resources.ApplyResources(this.textEditPassword, "textEditPassword");
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.PasswordChar = '*';
            // 
            // checkEditWorkOffline
            // 
            resources.ApplyResources(this.checkEditWorkOffline, "checkEditWorkOffline");
            this.checkEditWorkOffline.Name = "checkEditWorkOffline";
            this.checkEditWorkOffline.Properties.Caption = resources.GetString("checkEditWorkOffline.Properties.Caption");
            // 
            // checkEditSavePassword
            // 
            resources.ApplyResources(this.checkEditSavePassword, "checkEditSavePassword");
            this.checkEditSavePassword.Name = "checkEditSavePassword";
            this.checkEditSavePassword.Properties.Caption = resources.GetString("checkEditSavePassword.Properties.Caption");
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            // 
            // LogonView
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.checkEditSavePassword);
            this.Controls.Add(this.checkEditWorkOffline);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.labelControlPassword);
            this.Controls.Add(this.textEditUsername);
            this.Controls.Add(this.labelControlUsername);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogonView";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LogonView_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWorkOffline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSavePassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlUsername;
        private DevExpress.XtraEditors.TextEdit textEditUsername;
        private DevExpress.XtraEditors.LabelControl labelControlPassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private DevExpress.XtraEditors.CheckEdit checkEditWorkOffline;
        private DevExpress.XtraEditors.CheckEdit checkEditSavePassword;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
