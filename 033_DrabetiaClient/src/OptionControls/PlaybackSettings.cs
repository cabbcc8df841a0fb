using System;

using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Windows.Forms;
using Drabetia.Dictation.Client.Client2;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// Options pane for the playback: volume and speed (0 to 10, 5 the normal speed), the wind
    /// rate and the fast wind rate it steps up to, the seconds rewound on pause, the length of a
    /// job preview and whether the position shows the time left. LoadSettings fills the
    /// editors from TypistSettings and SaveSettings writes them back.
    /// </summary>
    public partial class PlaybackSettings : XtraOptionsPane
    {
        private TypistSettings clsTypistSettings;
        private OptionsDialog optionsDialog;
        private bool loadingSettings;

        public PlaybackSettings()
        {
            this.InitializeComponent();
        }

        public bool InitializeControlValues(TypistSettings typistSettings, OptionsDialog dialog)
        {
            this.clsTypistSettings = typistSettings;
            this.optionsDialog = dialog;

            return this.LoadSettings();
        }

        public bool SaveSettings()
        {
            try
            {
                this.clsTypistSettings.Volume = Utility.GetSafeInt(this.spinEditVolume.EditValue);
                this.clsTypistSettings.Speed = Utility.GetSafeInt(this.spinEditSpeed.EditValue);
                this.clsTypistSettings.NormalRewind = Utility.GetSafeInt(this.spinEditNormalRewind.EditValue);
                this.clsTypistSettings.FastRewind = Utility.GetSafeInt(this.spinEditFastRewind.EditValue);
                this.clsTypistSettings.PauseRewind = Utility.GetSafeInt(this.spinEditPauseRewind.EditValue);
                this.clsTypistSettings.PreviewSeconds = Utility.GetSafeInt(this.spinEditPreviewSeconds.EditValue);
                this.clsTypistSettings.CountdownTimer = this.checkEditCountdownTimer.Checked;

                // The fast rate stays above the normal one, as the settings are read at start.
                if (this.clsTypistSettings.FastRewind <= this.clsTypistSettings.NormalRewind)
                {
                    this.clsTypistSettings.FastRewind = this.clsTypistSettings.NormalRewind + 1;
                }

                this.IsDirty = false;
                return true;
            }
            catch (Exception err)
            {
                Logger.Warning("Error in SaveSettings", err);
                return false;
            }
        }

        private bool LoadSettings()
        {
            try
            {
                this.loadingSettings = true;

                this.spinEditVolume.EditValue = this.clsTypistSettings.Volume;
                this.spinEditSpeed.EditValue = this.clsTypistSettings.Speed;
                this.spinEditNormalRewind.EditValue = this.clsTypistSettings.NormalRewind;
                this.spinEditFastRewind.EditValue = this.clsTypistSettings.FastRewind;
                this.spinEditPauseRewind.EditValue = this.clsTypistSettings.PauseRewind;
                this.spinEditPreviewSeconds.EditValue = this.clsTypistSettings.PreviewSeconds;
                this.checkEditCountdownTimer.Checked = this.clsTypistSettings.CountdownTimer;

                this.loadingSettings = false;
                this.IsDirty = false;
                return true;
            }
            catch (Exception err)
            {
                Logger.Warning("Error in LoadSettings", err);
                return false;
            }
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            if (this.loadingSettings || this.optionsDialog == null)
            {
                return;
            }

            this.IsDirty = true;
            this.optionsDialog.EnableApplyButton(true);
        }
    }
}
