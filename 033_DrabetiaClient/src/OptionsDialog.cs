/*
 * Options dialog for the typist client that shows the settings panels as cards in one view, all
 * working on one shared typist settings object. The constructor stores its inputs and then calls
 * LoadSettings, which fills each panel in a fixed order. If loading fails, it shows a warning and
 * closes. Panels report edits through EnableApplyButton. OK and Apply call SaveSettings, which
 * saves the panels in the same order and then publishes the edited hardware mappings. Cancel puts
 * the skin back to the stored one. Opening and closing each raise an integration event through the
 * current job's main form.
 */
using System;
namespace DrabeTia.Client
{
	public class OptionsDialog : DevExpress.XtraEditors.XtraForm
	{
		Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings;
		System.Collections.Generic.Dictionary<int, string> depts;
		System.Collections.Generic.Dictionary<int, string> authors;
		/// <summary>
		/// Becomes true only at the end of a successful LoadSettings. Until then EnableApplyButton
		/// does nothing, so change events raised while panels are being filled cannot enable Apply.
		/// </summary>
		bool formLoaded;
		DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		TypistCurrentJob currentJob;
		HardwareEvents hardwareEvents1;
		private readonly DrabeTia.Client.Importer.Manager.ImporterManager importerManager;
		public DrabeTia.Client.Shared.AddIns.AddInsManager AddInsManager { get; set; }

		public TypistCurrentJob CurrentJob
		{
			get
			{
				return currentJob;
			}
			set
			{
				currentJob = value;
			}
		}

        public DrabeTia.Client.Importer.Manager.ImporterManager ImporterManager { get { return importerManager; } }
       
        public OptionsDialog(System.ComponentModel.IContainer container, 
			Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings,
			DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel,
			TypistCurrentJob currentJob, HardwareEvents hardwareEvents1,
			DrabeTia.Client.Importer.Manager.ImporterManager importerManager, 
			DrabeTia.Client.Shared.AddIns.AddInsManager addInsManager,
			System.Collections.Generic.Dictionary<int, string> depts,
			System.Collections.Generic.Dictionary<int, string> authors
			)
		{
			AddInsManager = addInsManager;
			//
			// Required for Windows Form Designer support
			//
			
			container.Add(this);
			// InitializeComponent configures hotKeySettings and attaches it to optionViewHotKeys
			// but never creates it. It must exist before that call, or the designer code would
			// dereference null.
			this.hotKeySettings = new DrabeTia.Client.OptionControls.HotKeySettings(container);
			InitializeComponent();
			// Each edit of the search box filters the cards by the current search text.
			txtSearch.EditValueChanged += new System.EventHandler(txtSearch_EditValueChanged);

			// These fields must be set before LoadSettings below, which reads every one of them.
			this.clsTypistSettings = clsTypistSettings;
			this.depts = depts;
			this.authors = authors;
			this.defaultLookAndFeel = defaultLookAndFeel;
			this.currentJob = currentJob;
			this.hardwareEvents1 = hardwareEvents1;
			this.importerManager = importerManager;
            //force the handle creation, otherwise the childhandle could be null
            IntPtr handle = skinSettings1.Handle;
			// On failure the form closes from inside its own constructor, but the caller still
			// receives the instance.
			if (!LoadSettings())
			{
				System.Windows.Forms.MessageBox.Show(DrabeTia.Client.Resources.LangStrings.UnableToLoadTypistSettingsError, "Drabetia",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				Close();
			}
		}

		private void deviceActionMappingControl1_MappingsChanged(object sender, System.EventArgs e)
		{
			EnableApplyButton(true);
		}

		/// <summary>
		/// Panels receive this dialog in InitializeControlValues and call this method when they
		/// change. Passing false disables Apply again.
		/// </summary>
		public void EnableApplyButton(bool value)
		{
			if (!formLoaded)
				return;

			btnApply.Enabled = value;
		}

		/// <summary>
		/// Returns false at the first panel that fails. In that case formLoaded stays false and the
		/// mapping-change handler is never attached.
		/// </summary>
		private bool LoadSettings()
		{
			if (!miscSettings1.InitializeControlValues(clsTypistSettings, this, currentJob))
				return false;
			if (!notificationSettings1.InitializeControlValues(clsTypistSettings, this, depts, authors))
				return false;
			if (!playbackSettings1.InitializeControlValues(clsTypistSettings, this))
				return false;
			if (!serverSettings1.InitializeControlValues(clsTypistSettings, this))
				return false;
			if (!skinSettings1.InitializeControlValues(clsTypistSettings, this, defaultLookAndFeel))
				return false;
			if (!hotKeySettings.InitializeControlValues(clsTypistSettings, this))
				return false;

			// The mapping control edits a new set, built from the current one or left empty when
			// none exists. hardwareEvents1 keeps its own set until SaveSettings.
			if (hardwareEvents1.ActionMappingSet == null)
				hardwareOptionsControl1.deviceActionMappingControl1.Mappings = new DrabeTia.Client.InputDevice.DeviceActionMappingSet();
			else
				hardwareOptionsControl1.deviceActionMappingControl1.Mappings = new DrabeTia.Client.InputDevice.DeviceActionMappingSet(hardwareEvents1.ActionMappingSet);

			hardwareOptionsControl1.deviceActionMappingControl1.deviceManager = hardwareEvents1.HardwareDeviceManager;
			// Subscribed only after Mappings and deviceManager have been assigned.
			hardwareOptionsControl1.deviceActionMappingControl1.MappingsChanged +=
				new System.EventHandler(deviceActionMappingControl1_MappingsChanged);
			formLoaded = true;

			return true;
		}

		/// <summary>
		/// Stops at the first panel that fails. Panels saved before it keep their saved values, so
		/// a false result can mean a partial save.
		/// </summary>
		private bool SaveSettings()
		{
			if (!miscSettings1.SaveSettings())
				return false;
			if (!notificationSettings1.SaveSettings())
				return false;
			if (!playbackSettings1.SaveSettings())
				return false;
			if (!serverSettings1.SaveSettings())
				return false;
			if (!skinSettings1.SaveSettings())
				return false;
			if (!hotKeySettings.SaveSettings())
				return false;

			// If the hardware check fails, the method returns false and the live mapping set is
			// left unchanged.
			if (hardwareOptionsControl1.CheckSettings())
				hardwareOptionsControl1.SaveSettings();
			else
				return false;

			// The control's set object itself becomes the live mapping set.
			hardwareEvents1.ActionMappingSet = hardwareOptionsControl1.deviceActionMappingControl1.Mappings;

			return true;
		}

		private void txtSearch_EditValueChanged(object sender, EventArgs e)
		{
			this.optionsCardView1.Filter(this.txtSearch.SearchText);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult to None cancels the close that btnOK's DialogResult would
			// trigger, so the user can correct invalid fields.
			if (!optionsCardView1.ValidateChildren())
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}
			// A failed save still closes the dialog after the warning.
			if (!SaveSettings())
				System.Windows.Forms.MessageBox.Show(DrabeTia.Client.Resources.LangStrings.ErrorSavingOptions, "Drabetia",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			Close();
		}

		/// <summary>
		/// On success Apply is disabled until the next change and focus moves to OK. On failure
		/// Apply stays enabled so the user can retry.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			if (!SaveSettings())
				System.Windows.Forms.MessageBox.Show(DrabeTia.Client.Resources.LangStrings.ErrorSavingOptions, "Drabetia",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			else
			{
				btnApply.Enabled = false;
				btnOK.Focus();
			}
		}

		/// <summary>
		/// btnCancel has CausesValidation false, so this runs even when fields are invalid. It
		/// stops notification playback and re-checks the template manager against the stored skin.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			notificationSettings1.CancelPlaying();
			miscSettings1.CheckTemplateManager(clsTypistSettings.TypistSkin);
			// The shared look-and-feel skin name is reset to the stored skin only when the two
			// differ.
			if (defaultLookAndFeel.LookAndFeel.SkinName != Utility.GetSafeString(clsTypistSettings.TypistSkin))
				defaultLookAndFeel.LookAndFeel.SkinName = Utility.GetSafeString(clsTypistSettings.TypistSkin);
			Close();
		}
		
		private void OptionsDialog_Load(object sender, System.EventArgs e)
		{
			// Raised with an empty payload, paired with the close event in
			// OptionsDialog_FormClosed.
			currentJob.MainForm.FireIntegrationEvent(eTypistEvents.OPTIONS_DIALOG_OPEN, "");
		}

		private void OptionsDialog_FormClosed(object sender,
			System.Windows.Forms.FormClosedEventArgs e)
		{
			currentJob.MainForm.FireIntegrationEvent(eTypistEvents.OPTIONS_DIALOG_CLOSE, "");
		}		    
       
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

		#region Overrides
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrabeTia.Client.OptionsDialog));
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnApply = new DevExpress.XtraEditors.SimpleButton();
			this.dxValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.optionsCardView1 = new DrabeTia.Windows.Forms.OptionCardView(this.components);
			this.optionView1 = new DrabeTia.Windows.Forms.OptionView();
			this.playbackSettings1 = new DrabeTia.Client.OptionControls.PlaybackSettings();
			this.optionView3 = new DrabeTia.Windows.Forms.OptionView();
			this.notificationSettings1 = new DrabeTia.Client.OptionControls.NotificationSettings();
			this.optionView2 = new DrabeTia.Windows.Forms.OptionView();
			this.miscSettings1 = new DrabeTia.Client.OptionControls.MiscSettings();
			this.optionView4 = new DrabeTia.Windows.Forms.OptionView();
			this.serverSettings1 = new DrabeTia.Client.OptionControls.ServerSettings();
			this.optionView7 = new DrabeTia.Windows.Forms.OptionView();
			this.hardwareOptionsControl1 = new DrabeTia.Client.OptionControls.HardwareOptionsControl(this.components);
			this.optionView6 = new DrabeTia.Windows.Forms.OptionView();
			this.skinSettings1 = new DrabeTia.Client.OptionControls.SkinSettings();
			this.optionViewHotKeys = new DrabeTia.Windows.Forms.OptionView();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.txtSearch = new DrabeTia.Windows.Forms.SearchTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionsCardView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnApply
			// 
			resources.ApplyResources(this.btnApply, "btnApply");
			this.btnApply.Name = "btnApply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// dxValidationProvider1
			// 
			this.dxValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.btnApply);
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Controls.Add(this.btnOK);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControl1.Name = "panelControl1";
			// 
			// optionsCardView1
			// 
			this.optionsCardView1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("optionsCardView1.Appearance.BackColor")));
			this.optionsCardView1.Appearance.Options.UseBackColor = true;
			this.optionsCardView1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			resources.ApplyResources(this.optionsCardView1, "optionsCardView1");
			this.optionsCardView1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.optionsCardView1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.optionsCardView1.Name = "optionsCardView1";
			this.optionsCardView1.OptionViews.Add(this.optionView1);
			this.optionsCardView1.OptionViews.Add(this.optionView3);
			this.optionsCardView1.OptionViews.Add(this.optionView2);
			this.optionsCardView1.OptionViews.Add(this.optionView4);
			this.optionsCardView1.OptionViews.Add(this.optionView7);
			this.optionsCardView1.OptionViews.Add(this.optionView6);
			this.optionsCardView1.OptionViews.Add(this.optionViewHotKeys);
			this.optionsCardView1.SelectedCard = null;
			// 
			// optionView1
			// 
			resources.ApplyResources(this.optionView1, "optionView1");
			this.optionView1.Enabled = true;
			this.optionView1.Name = "optionView1";
			this.optionView1.View = this.playbackSettings1;
			// 
			// playbackSettings1
			// 
			this.playbackSettings1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("playbackSettings1.Appearance.BackColor")));
			this.playbackSettings1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.playbackSettings1, "playbackSettings1");
			this.playbackSettings1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.playbackSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.playbackSettings1.Name = "PlaybackSettings";
			// 
			// optionView3
			// 
			resources.ApplyResources(this.optionView3, "optionView3");
			this.optionView3.Enabled = true;
			this.optionView3.Name = null;
			this.optionView3.View = this.notificationSettings1;
			// 
			// notificationSettings1
			// 
			this.notificationSettings1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("notificationSettings1.Appearance.BackColor")));
			this.notificationSettings1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.notificationSettings1, "notificationSettings1");
			this.notificationSettings1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.notificationSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notificationSettings1.Name = "NotificationSettings";
			// 
			// optionView2
			// 
			resources.ApplyResources(this.optionView2, "optionView2");
			this.optionView2.Enabled = true;
			this.optionView2.Name = null;
			this.optionView2.View = this.miscSettings1;
			// 
			// miscSettings1
			// 
			this.miscSettings1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.BackColor")));
			this.miscSettings1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.BackColor2")));
			this.miscSettings1.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.BorderColor")));
			this.miscSettings1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("miscSettings1.Appearance.ForeColor")));
			this.miscSettings1.Appearance.Options.UseBackColor = true;
			this.miscSettings1.Appearance.Options.UseBorderColor = true;
			this.miscSettings1.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.miscSettings1, "miscSettings1");
			this.miscSettings1.Cursor = System.Windows.Forms.Cursors.Default;
			this.miscSettings1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.miscSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.miscSettings1.Name = "MiscSettings";
			// 
			// optionView4
			// 
			resources.ApplyResources(this.optionView4, "optionView4");
			this.optionView4.Enabled = true;
			this.optionView4.Name = null;
			this.optionView4.View = this.serverSettings1;
			// 
			// serverSettings1
			// 
			this.serverSettings1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("serverSettings1.Appearance.BackColor")));
			this.serverSettings1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.serverSettings1, "serverSettings1");
			this.serverSettings1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.serverSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.serverSettings1.Name = "ServerSettings";
			// 
			// optionView7
			// 
			resources.ApplyResources(this.optionView7, "optionView7");
			this.optionView7.Enabled = true;
			this.optionView7.Name = null;
			this.optionView7.View = this.hardwareOptionsControl1;
			// 
			// hardwareOptionsControl1
			// 
			this.hardwareOptionsControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hardwareOptionsControl1.Appearance.BackColor")));
			this.hardwareOptionsControl1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.hardwareOptionsControl1, "hardwareOptionsControl1");
			this.hardwareOptionsControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.hardwareOptionsControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.hardwareOptionsControl1.Name = "HardwareOptionsControl";
			// 
			// optionView6
			// 
			resources.ApplyResources(this.optionView6, "optionView6");
			this.optionView6.Enabled = true;
			this.optionView6.Name = null;
			this.optionView6.View = this.skinSettings1;
			// 
			// skinSettings1
			// 
			this.skinSettings1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("skinSettings1.Appearance.BackColor")));
			this.skinSettings1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.skinSettings1, "skinSettings1");
			this.skinSettings1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.skinSettings1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.skinSettings1.Name = "SkinSettings";
			// 
			// optionViewHotKeys
			// 
			resources.ApplyResources(this.optionViewHotKeys, "optionViewHotKeys");
			this.optionViewHotKeys.Enabled = true;
			this.optionViewHotKeys.Name = "optionViewHotKeys";
			this.optionViewHotKeys.View = this.hotKeySettings;
			// 
			// hotKeySettings
			// 
			this.hotKeySettings.Appearance.BackColor = System.Drawing.Color.White;
			this.hotKeySettings.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.hotKeySettings, "hotKeySettings");
			this.hotKeySettings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.hotKeySettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.hotKeySettings.Name = "hotKeySettings";
			// 
			// panelControl2
			// 
			this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
			this.panelControl2.Appearance.Options.UseBackColor = true;
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.txtSearch);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControl2.Name = "panelControl2";
			// 
			// txtSearch
			// 
			this.txtSearch.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.txtSearch, "txtSearch");
			this.txtSearch.EmptyText = "Search";
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txtSearch.Properties.Appearance.Font")));
			this.txtSearch.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("txtSearch.Properties.Appearance.ForeColor")));
			this.txtSearch.Properties.Appearance.Options.UseFont = true;
			this.txtSearch.Properties.Appearance.Options.UseForeColor = true;
			this.txtSearch.SearchText = "";
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.btnOK;
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("OptionsDialog.Appearance.BackColor")));
			this.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("OptionsDialog.Appearance.BackColor2")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.optionsCardView1);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OptionsDialog_FormClosed);
			this.Load += new System.EventHandler(this.OptionsDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionsCardView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
			this.ResumeLayout(false);
		}
        private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DrabeTia.Windows.Forms.OptionCardView optionsCardView1;
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DrabeTia.Windows.Forms.OptionView optionView1;
		private DrabeTia.Client.OptionControls.PlaybackSettings playbackSettings1;
		private DrabeTia.Windows.Forms.OptionView optionView2;
		private DrabeTia.Client.OptionControls.MiscSettings miscSettings1;
		private DrabeTia.Windows.Forms.OptionView optionView3;
		private DrabeTia.Client.OptionControls.NotificationSettings notificationSettings1;
		private DrabeTia.Client.OptionControls.ServerSettings serverSettings1;
		private DrabeTia.Windows.Forms.OptionView optionView4;
		private DrabeTia.Windows.Forms.OptionView optionView6;
		private DrabeTia.Client.OptionControls.SkinSettings skinSettings1;
		private DrabeTia.Client.OptionControls.HardwareOptionsControl hardwareOptionsControl1;
		private DrabeTia.Windows.Forms.OptionView optionView7;
		private DevExpress.XtraEditors.SimpleButton btnApply;
		/// <summary>
		/// Created in the constructor with the outer container rather than in InitializeComponent.
		/// </summary>
		private DrabeTia.Client.OptionControls.HotKeySettings hotKeySettings;
		private DrabeTia.Windows.Forms.OptionView optionViewHotKeys;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DrabeTia.Windows.Forms.SearchTextEdit txtSearch;

		#endregion
	}
}
