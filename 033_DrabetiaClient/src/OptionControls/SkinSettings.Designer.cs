namespace DrabeTia.Client.OptionControls
{
    partial class SkinSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SkinSettings));
            this.labelControlSkin = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditSkin = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSkin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlSkin
            // 
            resources.ApplyResources(this.labelControlSkin, "labelControlSkin");
            this.labelControlSkin.Name = "labelControlSkin";
            // 
            // comboBoxEditSkin
            // 
            resources.ApplyResources(this.comboBoxEditSkin, "comboBoxEditSkin");
            this.comboBoxEditSkin.Name = "comboBoxEditSkin";
            this.comboBoxEditSkin.TextChanged += new System.EventHandler(this.comboBoxEditSkin_TextChanged);
            // 
            // SkinSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxEditSkin);
            this.Controls.Add(this.labelControlSkin);
            this.Name = "SkinSettings";
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditSkin.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlSkin;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditSkin;
    }
}
