/*
 * Shows one settings pane of a larger options dialog and moves typist settings between a
 * `TypistSettings` object and the pane's editors. `InitializeControlValues` must run first: it
 * stores the settings object and the dialog, then `LoadSettings` fills the spin edits, the add-in
 * combo boxes and the check boxes. Each editor's change handler calls `EnableApplyButton`, which
 * marks the pane dirty and asks the dialog to enable Apply. `SaveSettings` copies the editor
 * values back, switches the UI language if it changed, checks that the chosen template manager is
 * configured and persists the application settings. The `loadingSettings` flag is shared state
 * that keeps the template check and the restart warning quiet while `LoadSettings` fills the
 * controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Linq;

using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

using DrabeTia.Client.TemplateManager;
using DrabeTia.Client.Services.DocumentManagement;
using Drabetia.Client.Services.JobImport;
using DrabeTia.Windows.Forms;
using Drabetia.Dictation.Client.Client2;

using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

using DrabeTia.Client;
using Drabetia.Client.Services.Composition;
using Drabetia.Dictation.Core.Globalization;

namespace DrabeTia.Client.OptionControls
	
{
	public class MiscSettings : XtraOptionsPane
	{
		private System.ComponentModel.IContainer components;
		DevExpress.XtraEditors.SpinEdit spinEdit2;
		DevExpress.XtraEditors.SpinEdit spinEdit1;
		DevExpress.XtraEditors.CheckEdit checkEdit4;
		DevExpress.XtraEditors.LabelControl lblLanguage;
		DevExpress.XtraEditors.ComboBoxEdit cboLanguage;
		DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit3;
		DevExpress.XtraEditors.CheckEdit checkEdit1;
		DevExpress.XtraEditors.LabelControl labelControl3;
		DevExpress.XtraEditors.LabelControl labelControl2;
		DevExpress.XtraEditors.LabelControl labelControl1;
		DevExpress.XtraEditors.LabelControl lblTitle;
		DevExpress.XtraEditors.SpinEdit spinEdit3;
		DevExpress.XtraEditors.CheckEdit chkAutoRefresh;
		DevExpress.XtraEditors.LabelControl labelControl4;
		DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		DevExpress.XtraEditors.CheckEdit checkEditShowNotes;
		DevExpress.XtraEditors.CheckEdit checkShowSRForm;
		DevExpress.XtraEditors.CheckEdit checkMinimize;
		DevExpress.XtraEditors.LabelControl lblImporter;
		DevExpress.XtraEditors.ComboBoxEdit cboImporter;
		DevExpress.XtraEditors.CheckEdit chkPropertiesAutoHide;


		/// <summary>
		/// Settings object read by LoadSettings and written by SaveSettings; it is only assigned in
		/// InitializeControlValues, so every other member assumes that method has already run.
		/// </summary>
		private Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings;
		private OptionsDialog optionsDialog;
		private TypistCurrentJob currentJob;
		/// <summary>
		/// Reset to null on each template check and then set to the add-in whose name matches, so
		/// it stays null when "None" or an unknown name is selected.
		/// </summary>
		private ITemplateManager thisTemplateManager;
		/// <summary>
		/// True only while LoadSettings fills the controls, so change handlers fired by that
		/// filling skip the template check and the restart message.
		/// </summary>
		private bool loadingSettings = false;
		/// <summary>
		/// Once set, the speech recognition restart warning is not shown again for the lifetime of
		/// this pane.
		/// </summary>
		private bool msgboxDisplayed = false;

		public MiscSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the result of LoadSettings; false means an exception was logged and the controls
		/// may be only partly filled.
		/// </summary>
		public bool InitializeControlValues(Drabetia.Dictation.Client.Client2.TypistSettings typistSettings, OptionsDialog dialog, TypistCurrentJob job)
		{
			clsTypistSettings = typistSettings;
			optionsDialog = dialog;
			currentJob = job;

			return LoadSettings();
		}

		/// <summary>
		/// Works in a fixed order: copy the editor values, apply a language change, check the
		/// template manager, then save the settings file. Any exception is logged and returns
		/// false, but values already assigned to clsTypistSettings before the failure stay
		/// assigned.
		/// </summary>
		public bool SaveSettings()
		{	
			try
			{
                //Saves all of the settings to the clsTypistSettings class
				//Saves settings to the state file as well

                clsTypistSettings.InactivityMins = Utility.GetSafeInt(spinEdit1.Text); 
                // The spin edits are read through their Text, so the integer conversion depends on
                // what each edit shows at save time.
                clsTypistSettings.JobRecordsDownloadDays = Utility.GetSafeInt(spinEdit2.Text);
                clsTypistSettings.RefreshInterval = Utility.GetSafeInt(spinEdit3.Text);
				clsTypistSettings.WordTemplate = Utility.GetSafeString(comboBoxEdit1.Text);
				clsTypistSettings.WordProcessor = Utility.GetSafeString(comboBoxEdit3.Text);

				// Without an importer manager the stored ImporterAddIn keeps its previous value.
				if (optionsDialog.ImporterManager != null)
				{
					clsTypistSettings.ImporterAddIn = cboImporter.Text;
					optionsDialog.ImporterManager.SelectAddIn(cboImporter.Text);
				}

				// Compares the English name of the current UI culture with the combo text,
				// ignoring case, so the language is only switched when the user actually picked a
				// different entry.
				string initialLanguage = CultureInfoHelper.CultureInfoToEnglishName(System.Threading.Thread.CurrentThread.CurrentUICulture);
				string selectedLanguage = cboLanguage.Text;
				if (!initialLanguage.Equals(selectedLanguage, StringComparison.OrdinalIgnoreCase))
				{
					changeLanguage(selectedLanguage);
				}

				clsTypistSettings.ConfirmEndJobCommands = checkEdit1.Checked;
				clsTypistSettings.AutoRefresh = chkAutoRefresh.Checked;
				clsTypistSettings.UseJobScrollbar = checkEdit4.Checked;
				clsTypistSettings.ReadingPaneDisplayed = checkEditShowNotes.Checked;
				clsTypistSettings.DisplaySRForm = checkShowSRForm.Checked;
				clsTypistSettings.MinimizeToTaskbar = checkMinimize.Checked;
				clsTypistSettings.AutoHideProperties = chkPropertiesAutoHide.Checked;
				
				// Passes displayWarning as true, so an unconfigured template manager brings up a
				// Yes/No prompt here. Answering No leaves it unconfigured, and the save still
				// returns true.
				CheckTemplateManager(clsTypistSettings.TypistSkin);

				//Save setting to the clsTypistSettings class and setting file.
				DrabeTia.Client.Properties.Settings.Default.Save();
				// Reload after Save re-reads the values that were just persisted.
				DrabeTia.Client.Properties.Settings.Default.Reload();

				// Cleared only on the success path, so a failed save leaves the pane dirty.
				IsDirty = false;
				return true;
			}
			catch (Exception err)
			{
				Logger.Warning("Error in SaveSettings", err);
				return false;
			}			
		}

		/// <summary>
		/// Stores only the two-letter ISO language code, in both the application settings and the
		/// typist settings. For example, a culture of fr-FR is stored as "fr". The settings are
		/// saved at once, and the application UI culture is switched last.
		/// </summary>
		private void changeLanguage(string selectedLanguage)
		{
			CultureInfo culture = CultureInfoHelper.GetCultureInfo(selectedLanguage);

			DrabeTia.Client.Properties.Settings.Default.Culture = culture.TwoLetterISOLanguageName;
			DrabeTia.Client.Properties.Settings.Default.Save();

			clsTypistSettings.Language = culture.TwoLetterISOLanguageName;

			Globalization.CultureManager.ApplicationUICulture = culture;
		}

		/// <summary>
		/// Always checks the template currently selected in comboBoxEdit1 and always prompts before
		/// configuring.
		/// </summary>
		public void CheckTemplateManager(string SkinName)
		{
			CheckTemplateManagerConfiguration(comboBoxEdit1.Text, true, SkinName);
		}

		/// <summary>
		/// Returns false if any step throws; the exception is logged, not rethrown.
		/// </summary>
		private bool LoadSettings()
		{
			//Loads the GUI with the current settings from the settings class
			try
			{
				loadingSettings = true;

				//Load the numeric values
				spinEdit1.Text = Utility.GetSafeString(clsTypistSettings.InactivityMins);
				// Numbers are written as text, the same form SaveSettings reads back.
				spinEdit2.Text = Utility.GetSafeString(clsTypistSettings.JobRecordsDownloadDays);
				spinEdit3.Text = Utility.GetSafeString(clsTypistSettings.RefreshInterval);

				//Load the text and combo box values from the template manager classes
                InitComboBoxes();

                //Populate the checkboxes
                checkEdit1.Checked = Utility.GetSafeBool(clsTypistSettings.ConfirmEndJobCommands);
				chkAutoRefresh.Checked = Utility.GetSafeBool(clsTypistSettings.AutoRefresh);
				checkEdit4.Checked = Utility.GetSafeBool(clsTypistSettings.UseJobScrollbar);
				checkEditShowNotes.Checked = Utility.GetSafeBool(clsTypistSettings.ReadingPaneDisplayed);
				checkShowSRForm.Checked = Utility.GetSafeBool(clsTypistSettings.DisplaySRForm);
				checkMinimize.Checked = Utility.GetSafeBool(clsTypistSettings.MinimizeToTaskbar);
				chkPropertiesAutoHide.Checked = Utility.GetSafeBool(clsTypistSettings.AutoHideProperties);

				//Light up the spinner only if the refresh checkbox is checked
				spinEdit3.Enabled = chkAutoRefresh.Checked;

				//Disable inactivity timeout if this type has been configured (WS-3794)
				spinEdit1.Enabled = (clsTypistSettings.Timeout == 0);

				// Cleared before IsDirty is reset, so later user edits go through the full handler
				// logic.
				loadingSettings = false;
				// Change handlers that fired while the controls were being filled have set
				// IsDirty, so it is reset here to make a freshly loaded pane clean.
				IsDirty = false;
                return true;
			}
			catch (Exception err)
			{
				Logger.Warning("Error in LoadSettings", err);
				return false;
			}			
		}

		/// <summary>
		/// Adds "None" as the first item of both add-in combos before any add-in names;
		/// comboBoxEdit3_SelectedIndexChanged depends on that entry being index 0.
		/// </summary>
		private void InitComboBoxes()
		{
            // The language combo shows the current thread's UI culture, not the stored Language
            // setting.
            cboLanguage.Text = CultureInfoHelper.CultureInfoToEnglishName(System.Threading.Thread.CurrentThread.CurrentUICulture);

			// Add-ins with empty names are skipped. The stored processor is selected only on an
			// exact, case-sensitive match; otherwise "None" stays selected.
			var documentProcessors = optionsDialog.AddInsManager.FindAddIns<IDocumentManager>().Select(addIn => addIn.Metadata.Name).ToArray();
			string processor = Utility.GetSafeString(clsTypistSettings.WordProcessor);
			comboBoxEdit3.Properties.Items.Add(LangStrings.None);
			comboBoxEdit3.Text = LangStrings.None;
			foreach (string thisProc in documentProcessors)
			{
				if (!string.IsNullOrEmpty(thisProc))
				{
					comboBoxEdit3.Properties.Items.Add(thisProc);

					if (thisProc.Equals(processor))
					{
						comboBoxEdit3.Text = processor;
					}
				}
			}

			// Template names are matched case-sensitively here, while
			// CheckTemplateManagerConfiguration matches them ignoring case.
			var templates = optionsDialog.AddInsManager.FindAddIns<ITemplateManager>().Select(addIn => addIn.Metadata.Name).ToArray();
			string thisTemplate = Utility.GetSafeString(clsTypistSettings.WordTemplate);
			comboBoxEdit1.Properties.Items.Add(LangStrings.None);
			comboBoxEdit1.Text = LangStrings.None;
			foreach (string template in templates)
			{
				if (!string.IsNullOrEmpty(template))
				{
					comboBoxEdit1.Properties.Items.Add(template);
					if (template.Equals(thisTemplate))
					{
						comboBoxEdit1.Text = thisTemplate;
					}
				}
			}

			// The importer combo is filled only when job import is allowed and an importer manager
			// exists; otherwise it is disabled.
			if (clsTypistSettings.AllowedToImportJobs && optionsDialog.ImporterManager != null)
			{
				var importerList = optionsDialog.ImporterManager.AddIns;
				string selectedImporter = clsTypistSettings.ImporterAddIn;
				if (!string.IsNullOrEmpty(selectedImporter))
				{
					cboImporter.Text = selectedImporter;
				}

				cboImporter.Properties.Items.Clear();
				foreach (var addIn in importerList)
				{
					cboImporter.Properties.Items.Add(addIn.Metadata.Name);
				}
			}
			else
			{
				cboImporter.Enabled = false;
			}
		}

		/// <summary>
		/// Sets IsDirty to true whatever value is passed; only the dialog's Apply button receives
		/// the value.
		/// </summary>
		private void EnableApplyButton(bool value)
		{
			IsDirty = true;
			optionsDialog.EnableApplyButton(value);
		}

		/// <summary>
		/// Returns at once while settings are loading. Otherwise it scans every template add-in for
		/// a case-insensitive name match. If the match is not configured, it either prompts
		/// (displayWarning) or configures the template path directly. Exceptions are logged and
		/// swallowed.
		/// </summary>
		private void CheckTemplateManagerConfiguration(string templateName, bool displayWarning, string skinName)
		{	
			try
			{
				if (loadingSettings)
					return;

				thisTemplateManager = null;

				IEnumerable<Lazy<ITemplateManager, IAddInMetaData>> addIns = optionsDialog.AddInsManager.FindAddIns<ITemplateManager>();
				foreach (Lazy<ITemplateManager, IAddInMetaData> addIn in addIns)
				{
					if (addIn.Metadata.Name.Equals(templateName, StringComparison.OrdinalIgnoreCase))
					{
						// Reading Lazy.Value creates the add-in instance on first access.
						thisTemplateManager = addIn.Value;

						if (!thisTemplateManager.IsConfigured)
						{
							if (displayWarning)
							{
								DialogResult result = MessageBox.Show(LangStrings.TemplatePathNotConfiguredPrompt, "Drabetia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
								if (result == DialogResult.Yes)
								{
									thisTemplateManager.ConfigureTemplatePath(skinName);
								}
							}
							else
							{
								// The silent path, used when the user changes the template
								// selection.
								thisTemplateManager.ConfigureTemplatePath(skinName);
							}
						}
					}
				}
			}
			catch (Exception err)
			{
				Logger.Warning("Error in CheckTemplateManagerConfiguration", err);
			}
		}

		#region Events

		//Checkbox changes cause apply button to light up
		private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in checkEdit1_CheckedChanged", err);
			}		
		}

		private void CheckEdit2_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in CheckEdit2_CheckedChanged", err);
			}
		}

		/// <summary>
		/// Attached to chkAutoRefresh, keeping spinEdit3 enabled only while auto refresh is
		/// checked, the same rule LoadSettings applies.
		/// </summary>
		private void checkEdit3_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				//Light up numeric spinner for auto refresh if Refresh checkbox is checked
				spinEdit3.Enabled = chkAutoRefresh.Checked;
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in checkEdit3_CheckedChanged", err);
			}
		}

		private void checkEdit4_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in checkEdit4_CheckedChanged", err);
			}
		}

		private void checkEditShowNotes_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in checkEditShowNotes_CheckedChanged", err);
			}
		}

		//Combo box changes cause apply button to light up
		private void comboBoxEdit1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
				// This handler is also attached to cboImporter, so changing the importer re-checks
				// the template chosen in comboBoxEdit1 without a prompt.
				CheckTemplateManagerConfiguration(comboBoxEdit1.Text, false, clsTypistSettings.TypistSkin);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in comboBoxEdit1_SelectedIndexChanged", err);
			}		
		}

		private void comboBoxEdit3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Choosing any document processor forces checkShowSRForm on and locks it. Going
				// back to "None" only unlocks it and leaves it checked.
				if (comboBoxEdit3.SelectedIndex == 0) //LangStrings.None Item
				{
					checkShowSRForm.Enabled = true;
				}
				else
				{
					checkShowSRForm.Checked = true;
					checkShowSRForm.Enabled = false;
				}

				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in comboBoxEdit3_SelectedIndexChanged", err);
			}		
		}

        /// <summary>
        /// Attached to cboLanguage; the new language takes effect only when SaveSettings runs.
        /// </summary>
        private void comboBoxEdit4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                EnableApplyButton(true);
            }
            catch (Exception err)
            {
                Logger.Warning("Error in comboBoxEdit4_SelectedIndexChanged", err);
            }
        }

		//Numeric spin control changes cause apply button to light up
		private void spinEdit1_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in spinEdit1_EditValueChanged", err);
			}		
		}

		private void spinEdit2_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in spinEdit2_EditValueChanged", err);
			}		
		}

		private void spinEdit3_EditValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in spinEdit3_EditValueChanged", err);
			}		
		}

		private void checkShowSRForm_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception ex)
			{
				Logger.Warning(ex);
			}
		}

		private void checkMinimize_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception ex)
			{
				Logger.Warning(ex);
			}
		}

		private void chkPropertiesAutoHide_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in chkPropertiesAutoHide_CheckedChanged", err);
			}
		}

		private void SyncSRTextIDX_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
			}
			catch (Exception err)
			{
				Logger.Warning("Error in SyncSRTextIDX_CheckedChanged", err);
			}		
		}

		private void checkSpellChecker_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				EnableApplyButton(true);
				// Skipped during loading, and shown at most once per pane instance because
				// msgboxDisplayed is never reset.
				if (!loadingSettings && !msgboxDisplayed)
				{
					msgboxDisplayed = true;
					MessageBox.Show(LangStrings.SpeechRecognitionRestartRequired, "Drabetia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (Exception err)
			{
				Logger.Warning("Error in checkSpellChecker_CheckedChanged", err);
			}		
		}

		#endregion 

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer component container only on an explicit dispose, not during
			// finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the pane's editors from resources. The spin edits are integer-only: spinEdit1
		/// allows values up to 99, spinEdit2 up to 999, and spinEdit3 from 15 to 600.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiscSettings));
			this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
			this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
			this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
			this.cboLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEdit3 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.lblTitle = new DevExpress.XtraEditors.LabelControl();
			this.spinEdit3 = new DevExpress.XtraEditors.SpinEdit();
			this.chkAutoRefresh = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditShowNotes = new DevExpress.XtraEditors.CheckEdit();
			this.checkShowSRForm = new DevExpress.XtraEditors.CheckEdit();
			this.checkMinimize = new DevExpress.XtraEditors.CheckEdit();
			this.lblImporter = new DevExpress.XtraEditors.LabelControl();
			this.cboImporter = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chkPropertiesAutoHide = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowNotes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkShowSRForm.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMinimize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboImporter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPropertiesAutoHide.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// spinEdit2
			// 
			resources.ApplyResources(this.spinEdit2, "spinEdit2");
			this.spinEdit2.Name = "spinEdit2";
			this.spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEdit2.Properties.IsFloatValue = false;
			this.spinEdit2.Properties.Mask.EditMask = resources.GetString("spinEdit2.Properties.Mask.EditMask");
			this.spinEdit2.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.spinEdit2.Properties.ValidateOnEnterKey = true;
			this.spinEdit2.EditValueChanged += new System.EventHandler(this.spinEdit2_EditValueChanged);
			// 
			// spinEdit1
			// 
			resources.ApplyResources(this.spinEdit1, "spinEdit1");
			this.spinEdit1.Name = "spinEdit1";
			this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEdit1.Properties.IsFloatValue = false;
			this.spinEdit1.Properties.Mask.EditMask = resources.GetString("spinEdit1.Properties.Mask.EditMask");
			this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.spinEdit1.Properties.ValidateOnEnterKey = true;
			this.spinEdit1.EditValueChanged += new System.EventHandler(this.spinEdit1_EditValueChanged);
			// 
			// checkEdit4
			// 
			resources.ApplyResources(this.checkEdit4, "checkEdit4");
			this.checkEdit4.Name = "checkEdit4";
			this.checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
			this.checkEdit4.CheckedChanged += new System.EventHandler(this.checkEdit4_CheckedChanged);
			// 
			// lblLanguage
			// 
			resources.ApplyResources(this.lblLanguage, "lblLanguage");
			this.lblLanguage.Name = "lblLanguage";
			// 
			// cboLanguage
			// 
			resources.ApplyResources(this.cboLanguage, "cboLanguage");
			this.cboLanguage.Name = "cboLanguage";
			this.cboLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLanguage.Properties.Buttons"))))});
			this.cboLanguage.Properties.Items.AddRange(new object[] {
            resources.GetString("cboLanguage.Properties.Items"),
            resources.GetString("cboLanguage.Properties.Items1"),
            resources.GetString("cboLanguage.Properties.Items2"),
            resources.GetString("cboLanguage.Properties.Items3"),
            resources.GetString("cboLanguage.Properties.Items4"),
            resources.GetString("cboLanguage.Properties.Items5"),
            resources.GetString("cboLanguage.Properties.Items6")});
			this.cboLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit4_SelectedIndexChanged);
			// 
			// comboBoxEdit3
			// 
			resources.ApplyResources(this.comboBoxEdit3, "comboBoxEdit3");
			this.comboBoxEdit3.Name = "comboBoxEdit3";
			this.comboBoxEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit3.Properties.Buttons"))))});
			this.comboBoxEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit3.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit3_SelectedIndexChanged);
			// 
			// checkEdit1
			// 
			resources.ApplyResources(this.checkEdit1, "checkEdit1");
			this.checkEdit1.Name = "checkEdit1";
			this.checkEdit1.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
			this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// lblTitle
			// 
			this.lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblTitle.Appearance.Font")));
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// spinEdit3
			// 
			resources.ApplyResources(this.spinEdit3, "spinEdit3");
			this.spinEdit3.Name = "spinEdit3";
			this.spinEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEdit3.Properties.IsFloatValue = false;
			this.spinEdit3.Properties.Mask.EditMask = resources.GetString("spinEdit3.Properties.Mask.EditMask");
			this.spinEdit3.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.spinEdit3.Properties.MinValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.spinEdit3.Properties.ValidateOnEnterKey = true;
			this.spinEdit3.EditValueChanged += new System.EventHandler(this.spinEdit3_EditValueChanged);
			// 
			// chkAutoRefresh
			// 
			resources.ApplyResources(this.chkAutoRefresh, "chkAutoRefresh");
			this.chkAutoRefresh.Name = "chkAutoRefresh";
			this.chkAutoRefresh.Properties.Caption = resources.GetString("chkAutoRefresh.Properties.Caption");
			this.chkAutoRefresh.CheckedChanged += new System.EventHandler(this.checkEdit3_CheckedChanged);
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			// 
			// comboBoxEdit1
			// 
			resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
			this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
			// 
			// checkEditShowNotes
			// 
			resources.ApplyResources(this.checkEditShowNotes, "checkEditShowNotes");
			this.checkEditShowNotes.Name = "checkEditShowNotes";
			this.checkEditShowNotes.Properties.Caption = resources.GetString("checkEditShowNotes.Properties.Caption");
			this.checkEditShowNotes.CheckedChanged += new System.EventHandler(this.checkEditShowNotes_CheckedChanged);
			// 
			// checkShowSRForm
			// 
			resources.ApplyResources(this.checkShowSRForm, "checkShowSRForm");
			this.checkShowSRForm.Name = "checkShowSRForm";
			this.checkShowSRForm.Properties.Caption = resources.GetString("checkShowSRForm.Properties.Caption");
			this.checkShowSRForm.CheckedChanged += new System.EventHandler(this.checkShowSRForm_CheckedChanged);
			// 
			// checkMinimize
			// 
			resources.ApplyResources(this.checkMinimize, "checkMinimize");
			this.checkMinimize.Name = "checkMinimize";
			this.checkMinimize.Properties.Caption = resources.GetString("checkMinimize.Properties.Caption");
			this.checkMinimize.CheckedChanged += new System.EventHandler(this.checkMinimize_CheckedChanged);
			// 
			// lblImporter
			// 
			resources.ApplyResources(this.lblImporter, "lblImporter");
			this.lblImporter.Name = "lblImporter";
			// 
			// cboImporter
			// 
			resources.ApplyResources(this.cboImporter, "cboImporter");
			this.cboImporter.Name = "cboImporter";
			this.cboImporter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboImporter.Properties.Buttons"))))});
			this.cboImporter.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
			// 
			// chkPropertiesAutoHide
			// 
			resources.ApplyResources(this.chkPropertiesAutoHide, "chkPropertiesAutoHide");
			this.chkPropertiesAutoHide.Name = "chkPropertiesAutoHide";
			this.chkPropertiesAutoHide.Properties.Caption = resources.GetString("chkPropertiesAutoHide.Properties.Caption");
			this.chkPropertiesAutoHide.CheckedChanged += new System.EventHandler(this.chkPropertiesAutoHide_CheckedChanged);
			// 
			// MiscSettings
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.BackColor")));
			this.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.BackColor2")));
			this.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.BorderColor")));
			this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("MiscSettings.Appearance.ForeColor")));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseBorderColor = true;
			this.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkPropertiesAutoHide);
			this.Controls.Add(this.checkMinimize);
			this.Controls.Add(this.checkShowSRForm);
			this.Controls.Add(this.checkEditShowNotes);
			this.Controls.Add(this.cboImporter);
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(this.lblImporter);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.spinEdit3);
			this.Controls.Add(this.chkAutoRefresh);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.spinEdit2);
			this.Controls.Add(this.spinEdit1);
			this.Controls.Add(this.checkEdit4);
			this.Controls.Add(this.lblLanguage);
			this.Controls.Add(this.cboLanguage);
			this.Controls.Add(this.comboBoxEdit3);
			this.Controls.Add(this.checkEdit1);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.Name = "MiscSettings";
			((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLanguage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowNotes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkShowSRForm.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkMinimize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboImporter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPropertiesAutoHide.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
