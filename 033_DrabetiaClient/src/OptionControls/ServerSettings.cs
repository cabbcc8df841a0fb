using System;

using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Windows.Forms;
using Drabetia.Dictation.Client.Client2;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// Options pane for the server: the address of the dictation server the jobs come from and
    /// the address the finished work is uploaded to. LoadSettings fills the editors from
    /// TypistSettings and SaveSettings writes them back.
    /// </summary>
    public partial class ServerSettings : XtraOptionsPane
    {
        private TypistSettings clsTypistSettings;
        private OptionsDialog optionsDialog;
        private bool loadingSettings;

        public ServerSettings()
        {
            this.InitializeComponent();
        }

        public bool InitializeControlValues(TypistSettings typistSettings, OptionsDialog dialog)
        {
            this.clsTypistSettings = typistSettings;
            this.optionsDialog = dialog;

            // A load failure is logged and reported to the caller as false.
            return this.LoadSettings();
        }

        public bool SaveSettings()
        {
            try
            {
                this.clsTypistSettings.DrabeTiaURL = Utility.GetSafeString(this.textEditServerUrl.Text);
                this.clsTypistSettings.UploadURL = Utility.GetSafeString(this.textEditUploadUrl.Text);

                // After a successful save the pane counts as clean until the next edit.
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
                // Setting the editors' text fires setting_Changed, so this flag keeps a load from
                // marking the pane dirty or enabling Apply.
                this.loadingSettings = true;

                this.textEditServerUrl.Text = Utility.GetSafeString(this.clsTypistSettings.DrabeTiaURL);
                this.textEditUploadUrl.Text = Utility.GetSafeString(this.clsTypistSettings.UploadURL);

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
            // Also returns when edits come in before InitializeControlValues has supplied the
            // dialog.
            if (this.loadingSettings || this.optionsDialog == null)
            {
                return;
            }

            this.IsDirty = true;
            this.optionsDialog.EnableApplyButton(true);
        }
    }
}
