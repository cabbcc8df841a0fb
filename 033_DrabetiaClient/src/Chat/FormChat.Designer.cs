namespace DrabeTia.Client.Chat
{
    partial class FormChat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChat));
            this.labelControlUsers = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControlUsers = new DevExpress.XtraEditors.ListBoxControl();
            this.memoEditConversation = new DevExpress.XtraEditors.MemoEdit();
            this.memoEditMessage = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonSend = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditConversation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlUsers
            // 
            resources.ApplyResources(this.labelControlUsers, "labelControlUsers");
            this.labelControlUsers.Name = "labelControlUsers";
            // 
            // listBoxControlUsers
            // 
            resources.ApplyResources(this.listBoxControlUsers, "listBoxControlUsers");
            this.listBoxControlUsers.Name = "listBoxControlUsers";
            // 
            // memoEditConversation
            // 
            resources.ApplyResources(this.memoEditConversation, "memoEditConversation");
            this.memoEditConversation.Name = "memoEditConversation";
            this.memoEditConversation.Properties.ReadOnly = true;
            // 
            // memoEditMessage
            // 
            resources.ApplyResources(this.memoEditMessage, "memoEditMessage");
            this.memoEditMessage.Name = "memoEditMessage";
            // 
            // simpleButtonSend
            // 
            resources.ApplyResources(this.simpleButtonSend, "simpleButtonSend");
            this.simpleButtonSend.Name = "simpleButtonSend";
            this.simpleButtonSend.Click += new System.EventHandler(this.simpleButtonSend_Click);
            // 
            // FormChat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simpleButtonSend);
            this.Controls.Add(this.memoEditMessage);
            this.Controls.Add(this.memoEditConversation);
            this.Controls.Add(this.listBoxControlUsers);
            this.Controls.Add(this.labelControlUsers);
            this.Name = "FormChat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChat_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditConversation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditMessage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlUsers;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlUsers;
        private DevExpress.XtraEditors.MemoEdit memoEditConversation;
        private DevExpress.XtraEditors.MemoEdit memoEditMessage;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSend;
    }
}
