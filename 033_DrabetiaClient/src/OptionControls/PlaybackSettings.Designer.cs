namespace DrabeTia.Client.OptionControls
{
    partial class PlaybackSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackSettings));
            this.labelControlVolume = new DevExpress.XtraEditors.LabelControl();
            this.spinEditVolume = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spinEditSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlNormalRewind = new DevExpress.XtraEditors.LabelControl();
            this.spinEditNormalRewind = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlFastRewind = new DevExpress.XtraEditors.LabelControl();
            this.spinEditFastRewind = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlPauseRewind = new DevExpress.XtraEditors.LabelControl();
            this.spinEditPauseRewind = new DevExpress.XtraEditors.SpinEdit();
            this.labelControlPreviewSeconds = new DevExpress.XtraEditors.LabelControl();
            this.spinEditPreviewSeconds = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditCountdownTimer = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNormalRewind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFastRewind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPauseRewind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPreviewSeconds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCountdownTimer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlVolume
            // 
            resources.ApplyResources(this.labelControlVolume, "labelControlVolume");
            this.labelControlVolume.Name = "labelControlVolume";
            // 
            // spinEditVolume
            // 
            resources.ApplyResources(this.spinEditVolume, "spinEditVolume");
            this.spinEditVolume.Name = "spinEditVolume";
            this.spinEditVolume.Properties.IsFloatValue = false;
            this.spinEditVolume.Properties.MinValue = new decimal(0);
            this.spinEditVolume.Properties.MaxValue = new decimal(10);
            this.spinEditVolume.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlSpeed
            // 
            resources.ApplyResources(this.labelControlSpeed, "labelControlSpeed");
            this.labelControlSpeed.Name = "labelControlSpeed";
            // 
            // spinEditSpeed
            // 
            resources.ApplyResources(this.spinEditSpeed, "spinEditSpeed");
            this.spinEditSpeed.Name = "spinEditSpeed";
            this.spinEditSpeed.Properties.IsFloatValue = false;
            this.spinEditSpeed.Properties.MinValue = new decimal(0);
            this.spinEditSpeed.Properties.MaxValue = new decimal(10);
            this.spinEditSpeed.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlNormalRewind
            // 
            resources.ApplyResources(this.labelControlNormalRewind, "labelControlNormalRewind");
            this.labelControlNormalRewind.Name = "labelControlNormalRewind";
            // 
            // spinEditNormalRewind
            // 
            resources.ApplyResources(this.spinEditNormalRewind, "spinEditNormalRewind");
            this.spinEditNormalRewind.Name = "spinEditNormalRewind";
            this.spinEditNormalRewind.Properties.IsFloatValue = false;
            this.spinEditNormalRewind.Properties.MinValue = new decimal(1);
            this.spinEditNormalRewind.Properties.MaxValue = new decimal(10);
            this.spinEditNormalRewind.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlFastRewind
            // 
            resources.ApplyResources(this.labelControlFastRewind, "labelControlFastRewind");
            this.labelControlFastRewind.Name = "labelControlFastRewind";
            // 
            // spinEditFastRewind
            // 
            resources.ApplyResources(this.spinEditFastRewind, "spinEditFastRewind");
            this.spinEditFastRewind.Name = "spinEditFastRewind";
            this.spinEditFastRewind.Properties.IsFloatValue = false;
            this.spinEditFastRewind.Properties.MinValue = new decimal(2);
            this.spinEditFastRewind.Properties.MaxValue = new decimal(20);
            this.spinEditFastRewind.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlPauseRewind
            // 
            resources.ApplyResources(this.labelControlPauseRewind, "labelControlPauseRewind");
            this.labelControlPauseRewind.Name = "labelControlPauseRewind";
            // 
            // spinEditPauseRewind
            // 
            resources.ApplyResources(this.spinEditPauseRewind, "spinEditPauseRewind");
            this.spinEditPauseRewind.Name = "spinEditPauseRewind";
            this.spinEditPauseRewind.Properties.IsFloatValue = false;
            this.spinEditPauseRewind.Properties.MinValue = new decimal(0);
            this.spinEditPauseRewind.Properties.MaxValue = new decimal(10);
            this.spinEditPauseRewind.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlPreviewSeconds
            // 
            resources.ApplyResources(this.labelControlPreviewSeconds, "labelControlPreviewSeconds");
            this.labelControlPreviewSeconds.Name = "labelControlPreviewSeconds";
            // 
            // spinEditPreviewSeconds
            // 
            resources.ApplyResources(this.spinEditPreviewSeconds, "spinEditPreviewSeconds");
            this.spinEditPreviewSeconds.Name = "spinEditPreviewSeconds";
            this.spinEditPreviewSeconds.Properties.IsFloatValue = false;
            this.spinEditPreviewSeconds.Properties.MinValue = new decimal(1);
            this.spinEditPreviewSeconds.Properties.MaxValue = new decimal(60);
            this.spinEditPreviewSeconds.EditValueChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditCountdownTimer
            // 
            resources.ApplyResources(this.checkEditCountdownTimer, "checkEditCountdownTimer");
            this.checkEditCountdownTimer.Name = "checkEditCountdownTimer";
            this.checkEditCountdownTimer.Properties.Caption = resources.GetString("checkEditCountdownTimer.Properties.Caption");
            this.checkEditCountdownTimer.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // PlaybackSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEditCountdownTimer);
            this.Controls.Add(this.spinEditPreviewSeconds);
            this.Controls.Add(this.labelControlPreviewSeconds);
            this.Controls.Add(this.spinEditPauseRewind);
            this.Controls.Add(this.labelControlPauseRewind);
            this.Controls.Add(this.spinEditFastRewind);
            this.Controls.Add(this.labelControlFastRewind);
            this.Controls.Add(this.spinEditNormalRewind);
            this.Controls.Add(this.labelControlNormalRewind);
            this.Controls.Add(this.spinEditSpeed);
            this.Controls.Add(this.labelControlSpeed);
            this.Controls.Add(this.spinEditVolume);
            this.Controls.Add(this.labelControlVolume);
            this.Name = "PlaybackSettings";
            ((System.ComponentModel.ISupportInitialize)(this.spinEditVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNormalRewind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFastRewind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPauseRewind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditPreviewSeconds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCountdownTimer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlVolume;
        private DevExpress.XtraEditors.SpinEdit spinEditVolume;
        private DevExpress.XtraEditors.LabelControl labelControlSpeed;
        private DevExpress.XtraEditors.SpinEdit spinEditSpeed;
        private DevExpress.XtraEditors.LabelControl labelControlNormalRewind;
        private DevExpress.XtraEditors.SpinEdit spinEditNormalRewind;
        private DevExpress.XtraEditors.LabelControl labelControlFastRewind;
        private DevExpress.XtraEditors.SpinEdit spinEditFastRewind;
        private DevExpress.XtraEditors.LabelControl labelControlPauseRewind;
        private DevExpress.XtraEditors.SpinEdit spinEditPauseRewind;
        private DevExpress.XtraEditors.LabelControl labelControlPreviewSeconds;
        private DevExpress.XtraEditors.SpinEdit spinEditPreviewSeconds;
        private DevExpress.XtraEditors.CheckEdit checkEditCountdownTimer;
    }
}
