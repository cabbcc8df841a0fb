namespace DrabeTia.Client.OptionControls
{
    partial class ServerSettings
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerSettings));
            this.labelControlServerUrl = new DevExpress.XtraEditors.LabelControl();
            this.textEditServerUrl = new DevExpress.XtraEditors.TextEdit();
            this.labelControlUploadUrl = new DevExpress.XtraEditors.LabelControl();
            this.textEditUploadUrl = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUploadUrl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlServerUrl
            // 
            resources.ApplyResources(this.labelControlServerUrl, "labelControlServerUrl");
            this.labelControlServerUrl.Name = "labelControlServerUrl";
            // 
            // textEditServerUrl
            // 
            resources.ApplyResources(this.textEditServerUrl, "textEditServerUrl");
            this.textEditServerUrl.Name = "textEditServerUrl";
            this.textEditServerUrl.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlUploadUrl
            // 
            resources.ApplyResources(this.labelControlUploadUrl, "labelControlUploadUrl");
            this.labelControlUploadUrl.Name = "labelControlUploadUrl";
            // 
            // textEditUploadUrl
            // 
            resources.ApplyResources(this.textEditUploadUrl, "textEditUploadUrl");
            this.textEditUploadUrl.Name = "textEditUploadUrl";
            this.textEditUploadUrl.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // ServerSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEditUploadUrl);
            this.Controls.Add(this.labelControlUploadUrl);
            this.Controls.Add(this.textEditServerUrl);
            this.Controls.Add(this.labelControlServerUrl);
            this.Name = "ServerSettings";
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUploadUrl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlServerUrl;
        private DevExpress.XtraEditors.TextEdit textEditServerUrl;
        private DevExpress.XtraEditors.LabelControl labelControlUploadUrl;
        private DevExpress.XtraEditors.TextEdit textEditUploadUrl;
    }
}
