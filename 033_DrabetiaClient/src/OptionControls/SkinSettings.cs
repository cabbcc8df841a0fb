using System;

using DevExpress.LookAndFeel;

using DrabeTia.Libraries.Diagnostics;
using DrabeTia.Windows.Forms;
using Drabetia.Dictation.Client.Client2;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// Options pane for the look of the program: the skin. A skin chosen here is put on the
    /// shared look and feel at once, so the program shows it before saving; the Cancel of the dialog
    /// puts the stored skin back. SaveSettings stores the skin in TypistSettings.
    /// </summary>
    public partial class SkinSettings : XtraOptionsPane
    {
        private TypistSettings clsTypistSettings;
        private OptionsDialog optionsDialog;
        private DefaultLookAndFeel defaultLookAndFeel;
        private bool loadingSettings;

        public SkinSettings()
        {
            this.InitializeComponent();
        }

        public bool InitializeControlValues(TypistSettings typistSettings, OptionsDialog dialog, DefaultLookAndFeel lookAndFeel)
        {
            this.clsTypistSettings = typistSettings;
            this.optionsDialog = dialog;
            this.defaultLookAndFeel = lookAndFeel;

            return this.LoadSettings();
        }

        public bool SaveSettings()
        {
            try
            {
                this.clsTypistSettings.TypistSkin = Utility.GetSafeString(this.comboBoxEditSkin.Text);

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

                // The list holds the stored skin and the one in force, once each; another skin
                // name can be typed.
                string stored = Utility.GetSafeString(this.clsTypistSettings.TypistSkin);
                string current = Utility.GetSafeString(this.defaultLookAndFeel.LookAndFeel.SkinName);
                this.comboBoxEditSkin.Properties.Items.Clear();
                foreach (string skin in new[] { stored, current })
                {
                    if (skin.Length > 0 && !this.comboBoxEditSkin.Properties.Items.Contains(skin))
                    {
                        this.comboBoxEditSkin.Properties.Items.Add(skin);
                    }
                }

                this.comboBoxEditSkin.Text = stored;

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

        private void comboBoxEditSkin_TextChanged(object sender, EventArgs e)
        {
            if (this.loadingSettings || this.optionsDialog == null)
            {
                return;
            }

            this.defaultLookAndFeel.LookAndFeel.SkinName = this.comboBoxEditSkin.Text;
            this.IsDirty = true;
            this.optionsDialog.EnableApplyButton(true);
        }
    }
}
