/*
 * Presents and edits a user's job-notification options: six notification kinds, each with an
 * alertNotify flag, an emailNotify flag and a sound file, plus a reminder interval and department
 * and author filters. InitializeControlValues must run first, because it stores the settings
 * object and the options dialog that every handler uses, then copies the stored values into the
 * arrays and controls. The six check boxes show one array at a time, chosen by comboBoxEdit1, and
 * each change is written straight into the array being shown. SaveSettings copies the arrays back
 * into the settings object. The filter on/off state is also written to the registry directly
 * whenever a filter check box changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrabeTia.Windows.Forms;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Services.Registry;

namespace DrabeTia.Client.OptionControls
{
	/// <summary>
	/// The constructor reads no settings, so every handler here dereferences clsTypistSettings and
	/// optionsDialog, which only InitializeControlValues sets.
	/// </summary>
	public class NotificationSettings : XtraOptionsPane
	{
		/// <summary>
		/// Read by LoadSettings, written by SaveSettings, and queried again by the filter handlers
		/// for the stored department and author ID lists.
		/// </summary>
		Drabetia.Dictation.Client.Client2.TypistSettings clsTypistSettings;
		/// <summary>
		/// ID-to-name maps passed unchanged to the department and author selection forms.
		/// </summary>
		Dictionary<int, string> allDepts;
		Dictionary<int, string> allAuthors;
		private OptionsDialog optionsDialog;
		/// <summary>
		/// Created on the first browse click and then reused, so its FileOk handler is attached
		/// only once.
		/// </summary>
		private OpenFileDialog fileDialog;
		/// <summary>
		/// Created on the first preview and reused; CancelPlaying stops it if it exists.
		/// </summary>
		private System.Media.SoundPlayer player;
		/// <summary>
		/// While a combo box reloads controls, the change events this causes still mark the pane
		/// dirty but do not enable Apply.
		/// </summary>
		private bool stopEnableApplyButton;
        /// <summary>
        /// Makes SaveNotify return at once while LoadSettings sets comboBoxEdit1, which would
        /// otherwise copy the check boxes into emailNotify.
        /// </summary>
        private bool loadingSettings;
        /// <summary>
        /// Stays false until InitializeControlValues ends, so the filter check box handlers write
        /// nothing to the registry during loading.
        /// </summary>
        private bool formLoaded;
        private List<int> DeptsNotify;

        /// <summary>
        /// One sound path per Notify index, selected by comboBoxEdit7.SelectedIndex. Starting with
        /// empty strings means the Length checks never meet null.
        /// </summary>
        private string[] soundPath = Enumerable.Repeat(string.Empty, 6).ToArray();

        /// <summary>
        /// alertNotify and emailNotify are indexed by Notify. The one selected by comboBoxEdit1
        /// (index 0 selects alertNotify, any other index emailNotify) mirrors checkEdit2 to
        /// checkEdit7.
        /// </summary>
        private bool[] emailNotify = new bool[6];
        private bool[] alertNotify = new bool[6];

        /// <summary>
        /// Array index for each kind, in the same order as checkEdit2 to checkEdit7 and the six
        /// comboBoxEdit7 items.
        /// </summary>
        enum Notify
		{
			MY_JOBS = 0,
			MY_PRIORITY = 1,
			MY_OVERDUE = 2,
			SH_JOBS = 3,
			SH_PRIORITY = 4,
			SH_OVERDUE = 5
		}

		enum Notifications
		{
			NONE = 0,
			MESSAGE_BOX = 1,
			PLAY_SOUND = 2,
			DESKTOP_ALERT = 3,
			EMAIL = 4
        }

		public NotificationSettings()
			: base()
		{
			//This call is required by the Windows Form Designer.

			InitializeComponent();
		}

		/// <summary> 
		/// Init values
		/// </summary>

		public bool InitializeControlValues(TypistSettings clsTypistSettings, OptionsDialog optionsDialog, Dictionary<int, string> depts, Dictionary<int, string> authors)
		{
			// These are stored before LoadSettings, because loading raises change handlers that
			// use them.
			this.clsTypistSettings = clsTypistSettings;
            allDepts = depts;
            allAuthors = authors;
            this.optionsDialog = optionsDialog;

            bool result = LoadSettings();
            // The stored enabled flags set the select buttons first. EnableFiltering then
            // overrides them where its rules decide, for example disabling both buttons when none
            // of the six boxes is checked.
            btnDeptNotifySelect.Enabled = clsTypistSettings.NotificationDepts_enabled;
            btnAuthorsNotifySelect.Enabled = clsTypistSettings.NotificationAuthors_enabled;
            EnableFiltering();
            // Set last, so filter check box events raised by the steps above return early.
            formLoaded = true;
            return result;
		}

		/// <summary>
		/// Copies pane state into clsTypistSettings. Any exception is logged and false is returned,
		/// and the assignments made before the failure stay in place. The arrays are already
		/// current, because the check box handlers write into them on every change.
		/// </summary>
		public bool SaveSettings()
		{
			string strValue;
			bool boolValue;
			int intValue;
			
			try
			{
				// Stops any sound preview before saving.
				CancelPlaying();

				// The interval is stored as text; the spin editor limits it to whole numbers from
				// 1 to 1440.
				strValue = Utility.GetSafeString(spinEdit3.Text);
				clsTypistSettings.NotifyReminderInterval = strValue;

				boolValue = Utility.GetSafeBool(alertNotify[(int)Notify.MY_JOBS]);
				clsTypistSettings.NotifyMyJobs = boolValue;

				boolValue = Utility.GetSafeBool(alertNotify[(int)Notify.MY_PRIORITY]);
				clsTypistSettings.NotifyMyPriorityJobs = boolValue;

				boolValue = Utility.GetSafeBool(alertNotify[(int)Notify.MY_OVERDUE]);
				clsTypistSettings.NotifyMyOverdueJobs = boolValue;

				boolValue = Utility.GetSafeBool(alertNotify[(int)Notify.SH_JOBS]);
				clsTypistSettings.NotifyOtherJobs = boolValue;

				boolValue = Utility.GetSafeBool(alertNotify[(int)Notify.SH_PRIORITY]);
				clsTypistSettings.NotifyOtherPriorityJobs = boolValue;

				boolValue = Utility.GetSafeBool(alertNotify[(int)Notify.SH_OVERDUE]);
				clsTypistSettings.NotifyOtherOverdueJobs = boolValue;

				// emailNotify flags are stored as ints in the ...Method properties, and
				// LoadSettings reads them back with GetSafeBool.
				intValue = Utility.GetSafeInt(emailNotify[(int)Notify.MY_JOBS]);
				clsTypistSettings.NotifyMyJobsMethod = intValue;

				intValue = Utility.GetSafeInt(emailNotify[(int)Notify.MY_PRIORITY]);
				clsTypistSettings.NotifyMyPriorityJobsMethod = intValue;


				intValue = Utility.GetSafeInt(emailNotify[(int)Notify.MY_OVERDUE]);
				clsTypistSettings.NotifyMyOverdueJobsMethod = intValue;

				intValue = Utility.GetSafeInt(emailNotify[(int)Notify.SH_JOBS]);
				clsTypistSettings.NotifyOtherJobsMethod = intValue;

				intValue = Utility.GetSafeInt(emailNotify[(int)Notify.SH_PRIORITY]);
				clsTypistSettings.NotifyOtherPriorityJobsMethod = intValue;

				intValue = Utility.GetSafeInt(emailNotify[(int)Notify.SH_OVERDUE]);
				clsTypistSettings.NotifyOtherOverdueJobsMethod = intValue;

				boolValue = Utility.GetSafeBool(checkEdit8.Checked);
				clsTypistSettings.NotifyReminder = boolValue;

				for (int i = 0; i < 6; i += 1)
				{
					clsTypistSettings.SetNotifysoundpath(i, soundPath[i]);
				}

				// Runs with apply=true before the button states are saved. Filter boxes with no
				// IDs or a disabled button are therefore unchecked first, and that unchecking can
				// itself write the registry through their handlers.
				EnableFiltering(true);

                clsTypistSettings.NotificationAuthors_enabled = btnAuthorsNotifySelect.Enabled;
                clsTypistSettings.NotificationDepts_enabled = btnDeptNotifySelect.Enabled;

                IsDirty = false;

				return true;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in SaveSettings", ex);
				return false;
			}
		}

		/// <summary>
		/// Does nothing if no preview has been played yet.
		/// </summary>
		public void CancelPlaying()
		{
			if (player != null)
			{
				player.Stop();
			}
		}

		/// <summary>
		/// Fills the arrays and controls from clsTypistSettings. It returns false after logging if
		/// any step throws.
		/// </summary>
		private bool LoadSettings()
		{
			string strValue;
			int intValue;

			try
			{
				// Guards SaveNotify against the SelectedIndexChanged event raised when
				// comboBoxEdit1 is set below.
				loadingSettings = true;

				strValue = Utility.GetSafeString(clsTypistSettings.NotifyReminderInterval);
				intValue = Utility.GetSafeInt(strValue);
				// A stored interval of 0 or less shows 1, the spin editor's minimum. For example
				// "0" becomes "1" and "15" stays "15".
				if (intValue <= 0)
				{
					spinEdit3.Text = "1";
				}
				else
				{
					spinEdit3.Text = strValue;
				}

				// The boxes first show the alertNotify view, matching comboBoxEdit1 index 0. Each
				// assignment raises a handler that writes into an array, so the arrays are filled
				// afterwards from the settings, replacing whatever the handlers wrote.
				checkEdit2.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyMyJobs);
				checkEdit3.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyMyPriorityJobs);
				checkEdit4.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyMyOverdueJobs);
				checkEdit5.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyOtherJobs);
				checkEdit6.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyOtherPriorityJobs);
				checkEdit7.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyOtherOverdueJobs);

				alertNotify[(int)Notify.MY_JOBS] = Utility.GetSafeBool(clsTypistSettings.NotifyMyJobs);
				alertNotify[(int)Notify.MY_PRIORITY] = Utility.GetSafeBool(clsTypistSettings.NotifyMyPriorityJobs);
				alertNotify[(int)Notify.MY_OVERDUE] = Utility.GetSafeBool(clsTypistSettings.NotifyMyOverdueJobs);
				alertNotify[(int)Notify.SH_JOBS] = Utility.GetSafeBool(clsTypistSettings.NotifyOtherJobs);
				alertNotify[(int)Notify.SH_PRIORITY] = Utility.GetSafeBool(clsTypistSettings.NotifyOtherPriorityJobs);
				alertNotify[(int)Notify.SH_OVERDUE] = Utility.GetSafeBool(clsTypistSettings.NotifyOtherOverdueJobs);

				emailNotify[(int)Notify.MY_JOBS] = Utility.GetSafeBool(clsTypistSettings.NotifyMyJobsMethod);
				emailNotify[(int)Notify.MY_PRIORITY] = Utility.GetSafeBool(clsTypistSettings.NotifyMyPriorityJobsMethod);
				emailNotify[(int)Notify.MY_OVERDUE] = Utility.GetSafeBool(clsTypistSettings.NotifyMyOverdueJobsMethod);
				emailNotify[(int)Notify.SH_JOBS] = Utility.GetSafeBool(clsTypistSettings.NotifyOtherJobsMethod);
				emailNotify[(int)Notify.SH_PRIORITY] = Utility.GetSafeBool(clsTypistSettings.NotifyOtherPriorityJobsMethod);
				emailNotify[(int)Notify.SH_OVERDUE] = Utility.GetSafeBool(clsTypistSettings.NotifyOtherOverdueJobsMethod);

				checkEdit8.Checked = Utility.GetSafeBool(clsTypistSettings.NotifyReminder);

				// Setting comboBoxEdit1 raises SaveNotify, which returns because loadingSettings
				// is true.
				comboBoxEdit1.SelectedIndex = (int)Notify.MY_JOBS;
				comboBoxEdit7.SelectedIndex = (int)Notify.MY_JOBS;

				for (int i = 0; i < 6; i += 1)
				{
					soundPath[i] = Utility.GetSafeString(clsTypistSettings.GetNotifysoundpath(i));
				}

				// Only index 0's path is shown. It turns red when the file is missing, and black
				// when it exists or the path is empty.
				textEdit1.Text = soundPath[(int)Notify.MY_JOBS];

				// Check if the sound file exists

				if (soundPath[(int)Notify.MY_JOBS].Length > 0)
				{
					if (System.IO.File.Exists(textEdit1.Text) == false)
					{
						textEdit1.ForeColor = System.Drawing.Color.Red;
					}
					else
					{
						textEdit1.ForeColor = System.Drawing.Color.Black;
					}
				}
				else
				{
					textEdit1.ForeColor = System.Drawing.Color.Black;
				}

				// synchronize controls validity

				spinEdit3.Enabled = checkEdit8.Checked;
				// This may uncheck the priority and overdue boxes under a checked all-jobs box.
				// Their handlers then clear the matching alertNotify entries, so those stored
				// flags are dropped on the next save.
				EnableCheckboxControls();

                // The filter box is ticked only when the stored list is non-empty and its enabled
                // flag is set. On the first load its handler returns early because formLoaded is
                // false.
                List<int> depts = clsTypistSettings.NotificationDepts_get(out bool state);
                cbDeptNotify.Checked = depts.Count > 0 && state == true;

                List<int> auths = clsTypistSettings.NotificationAuthors_get(out state);
                cbAuthorNotify.Checked = auths.Count > 0 && state == true;

                EnableFiltering();
                loadingSettings = false;
				// Reset because the handlers raised above marked the pane dirty.
				IsDirty = false;
				return true;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in LoadSettings", ex);
				// The flag is cleared on failure too, so later comboBoxEdit1 changes still swap
				// views.
				loadingSettings = false;
				return false;
			}
		}

		/// <summary>
		/// index is comboBoxEdit1's new selection. Choosing 1 stores the boxes into alertNotify and
		/// shows emailNotify; choosing 0 does the reverse; any other value does nothing. The
		/// Checked assignments raise the box handlers, which under the new index write the loaded
		/// values back into the array now shown.
		/// </summary>
		private void SaveNotify(int index)
		{
            if (loadingSettings)
            {
                return;
            }

            if (index == 1)
			{
				// Save all controls

				alertNotify[(int)Notify.MY_JOBS] = Utility.GetSafeBool(checkEdit2.Checked);
				alertNotify[(int)Notify.MY_PRIORITY] = Utility.GetSafeBool(checkEdit3.Checked);
				alertNotify[(int)Notify.MY_OVERDUE] = Utility.GetSafeBool(checkEdit4.Checked);
				alertNotify[(int)Notify.SH_JOBS] = Utility.GetSafeBool(checkEdit5.Checked);
				alertNotify[(int)Notify.SH_PRIORITY] = Utility.GetSafeBool(checkEdit6.Checked);
				alertNotify[(int)Notify.SH_OVERDUE] = Utility.GetSafeBool(checkEdit7.Checked);

				// Load controls

				checkEdit2.Checked = emailNotify[(int)Notify.MY_JOBS];
				checkEdit3.Checked = emailNotify[(int)Notify.MY_PRIORITY];
				checkEdit4.Checked = emailNotify[(int)Notify.MY_OVERDUE];
                checkEdit5.Checked = emailNotify[(int)Notify.SH_JOBS];
				checkEdit6.Checked = emailNotify[(int)Notify.SH_PRIORITY];
				checkEdit7.Checked = emailNotify[(int)Notify.SH_OVERDUE];
			}
			else if (index == 0)
			{
				emailNotify[(int)Notify.MY_JOBS] = Utility.GetSafeBool(checkEdit2.Checked);
				emailNotify[(int)Notify.MY_PRIORITY] = Utility.GetSafeBool(checkEdit3.Checked);
				emailNotify[(int)Notify.MY_OVERDUE] = Utility.GetSafeBool(checkEdit4.Checked);
				emailNotify[(int)Notify.SH_JOBS] = Utility.GetSafeBool(checkEdit5.Checked);
				emailNotify[(int)Notify.SH_PRIORITY] = Utility.GetSafeBool(checkEdit6.Checked);
				emailNotify[(int)Notify.SH_OVERDUE] = Utility.GetSafeBool(checkEdit7.Checked);

				checkEdit2.Checked = alertNotify[(int)Notify.MY_JOBS];
				checkEdit3.Checked = alertNotify[(int)Notify.MY_PRIORITY];
				checkEdit4.Checked = alertNotify[(int)Notify.MY_OVERDUE];
				checkEdit5.Checked = alertNotify[(int)Notify.SH_JOBS];
				checkEdit6.Checked = alertNotify[(int)Notify.SH_PRIORITY];
				checkEdit7.Checked = alertNotify[(int)Notify.SH_OVERDUE];
			}
		}

		/// <summary>
		/// Keeps the all-jobs rule: while checkEdit2 or checkEdit5 is checked, its two dependent
		/// boxes are cleared and disabled. Clearing them raises their handlers, which update the
		/// array being shown.
		/// </summary>
		private void EnableCheckboxControls()
		{
			// My jobs must disable my priority and overdue
			// Other jobs must disable other priority and overdue

            if (checkEdit2.Checked == true)
            {
                checkEdit3.Checked = false;
                checkEdit4.Checked = false;
            }

            if (checkEdit5.Checked == true)
            {
                checkEdit6.Checked = false;
                checkEdit7.Checked = false;
            }

            checkEdit3.Enabled = !checkEdit2.Checked;
            checkEdit4.Enabled = !checkEdit2.Checked;
            checkEdit6.Enabled = !checkEdit5.Checked;
            checkEdit7.Enabled = !checkEdit5.Checked;
        }

        /// <summary>
        /// IsDirty is set on every call. The Apply request reaches optionsDialog only while
        /// stopEnableApplyButton is false.
        /// </summary>
        private void EnableApplyButton(bool value)
		{
            IsDirty = true;

            if (!stopEnableApplyButton)
            {
                optionsDialog.EnableApplyButton(value);
            }
		}

		/// <summary>
		/// Runs after each of the six boxes changes, and enables the filter, reminder and sound
		/// controls only if any box is checked. Unlike EnableFiltering it ignores the stored ID
		/// lists, so a select button just follows its own check box.
		/// </summary>
		private void ApplyEnableControls()
		{
			bool enable = false;

			if (checkEdit2.Checked == true ||
				checkEdit3.Checked == true ||
				checkEdit4.Checked == true ||
				checkEdit5.Checked == true ||
				checkEdit6.Checked == true ||
				checkEdit7.Checked == true)
			{
				enable = true;
			}

            cbDeptNotify.Enabled = enable;
            if (cbDeptNotify.Checked == false)
            {
                btnDeptNotifySelect.Enabled = false;
            }
            else
            {
                btnDeptNotifySelect.Enabled = enable;
            }

            cbAuthorNotify.Enabled = enable;
            if (cbAuthorNotify.Checked == false)
            {
                btnAuthorsNotifySelect.Enabled = false;
            }
            else
            {
                btnAuthorsNotifySelect.Enabled = enable;
            }

            checkEdit8.Enabled = enable;

            // The interval editor turns off with checkEdit8 and turns back on only when checkEdit8
            // is both enabled and checked. An enabled but unchecked checkEdit8 leaves it
            // unchanged.
            if (checkEdit8.Enabled == false) spinEdit3.Enabled = false;
            if ((checkEdit8.Enabled == true) && checkEdit8.Checked == true) spinEdit3.Enabled = true;           

            comboBoxEdit7.Enabled = enable;
			textEdit1.Enabled = enable;
			simpleButton1.Enabled = enable;
			deleteButton.Enabled = enable;
			simpleButton2.Enabled = enable;
		}

		/// <summary>
		/// Check if filtered departments and authors are selected if enabled
		/// </summary>
		private void EnableFiltering(bool apply = false)
		{
			bool enableAct = false;

			if (checkEdit2.Checked == true ||
				checkEdit3.Checked == true ||
				checkEdit4.Checked == true ||
				checkEdit5.Checked == true ||
				checkEdit6.Checked == true ||
				checkEdit7.Checked == true)
			{
				enableAct = true;
			}

            List<int> depts = clsTypistSettings.NotificationDepts_get(out bool state);
            List<int> auths = clsTypistSettings.NotificationAuthors_get(out state);
            cbDeptNotify.Enabled = enableAct;
			// A button is turned off when its box is disabled, or unchecked with no IDs, and
			// turned on when its box is enabled and checked with IDs. Otherwise it keeps its
			// state; for example, a checked box with an empty list leaves the button usable for
			// choosing IDs.
			if (cbDeptNotify.Enabled == false || (cbDeptNotify.Checked == false && depts.Count == 0))
			{
				btnDeptNotifySelect.Enabled = false;
			}
			if (cbDeptNotify.Enabled == true && cbDeptNotify.Checked == true && depts.Count > 0)
			{
				btnDeptNotifySelect.Enabled = true;
			}

			cbAuthorNotify.Enabled = enableAct;
			if (cbAuthorNotify.Enabled == false || (cbAuthorNotify.Checked == false && auths.Count == 0))
			{
				btnAuthorsNotifySelect.Enabled = false;
			}
			if (cbAuthorNotify.Enabled == true && cbAuthorNotify.Checked == true && auths.Count > 0)
			{
				btnAuthorsNotifySelect.Enabled = true;
			}


			// Unchecks a filter that has no IDs or a disabled button. Once formLoaded is true,
			// that change raises the check box handler, which clears the enabled flag and writes
			// the registry.
			if (apply)
			{
                if ((btnDeptNotifySelect.Enabled == false) || (depts.Count == 0))
				{
					cbDeptNotify.Checked = false;
					btnDeptNotifySelect.Enabled = false;
				}
				if ((btnAuthorsNotifySelect.Enabled == false) || (auths.Count == 0))
				{
					cbAuthorNotify.Checked = false;
					btnAuthorsNotifySelect.Enabled = false;
				}
			}

			// Reminder and sound controls are only enabled if one of the notification checkboxes is checked

			checkEdit8.Enabled = enableAct;

			if (checkEdit8.Enabled == false)
				spinEdit3.Enabled = false;
			if (checkEdit8.Enabled == true && checkEdit8.Checked == true)
				spinEdit3.Enabled = true;

			comboBoxEdit7.Enabled = enableAct;
			textEdit1.Enabled = enableAct;
			simpleButton1.Enabled = enableAct;
			deleteButton.Enabled = enableAct;
			simpleButton2.Enabled = enableAct;
		}

		
		/// <summary>
		/// The same pattern is used for all six boxes: index 0 of comboBoxEdit1 writes alertNotify
		/// and any other index writes emailNotify. Only checkEdit2 and checkEdit5 call
		/// EnableCheckboxControls, because they govern the other boxes.
		/// </summary>
		private void checkEdit2_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxEdit1.SelectedIndex == (int)Notify.MY_JOBS)
				{
					alertNotify[(int)Notify.MY_JOBS] = checkEdit2.Checked;
				}
				else
				{
					emailNotify[(int)Notify.MY_JOBS] = checkEdit2.Checked;
				}
				EnableCheckboxControls();
				EnableApplyButton(true);
				ApplyEnableControls();
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit2_CheckedChanged", ex);
				return;
			}
		}

		private void checkEdit3_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxEdit1.SelectedIndex == (int)Notify.MY_JOBS)
				{
					alertNotify[(int)Notify.MY_PRIORITY] = checkEdit3.Checked;
				}
				else
				{
					emailNotify[(int)Notify.MY_PRIORITY] = checkEdit3.Checked;
				}

				EnableApplyButton(true);
				ApplyEnableControls();
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit3_CheckedChanged", ex);
				return;
			}
		}

		private void checkEdit4_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxEdit1.SelectedIndex == (int)Notify.MY_JOBS)
				{
					alertNotify[(int)Notify.MY_OVERDUE] = checkEdit4.Checked;
				}
				else
				{
					emailNotify[(int)Notify.MY_OVERDUE] = checkEdit4.Checked;
				}

				EnableApplyButton(true);
				ApplyEnableControls();
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit4_CheckedChanged", ex);
				return;
			}
		}

		private void checkEdit5_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxEdit1.SelectedIndex == (int)Notify.MY_JOBS)
				{
					alertNotify[(int)Notify.SH_JOBS] = checkEdit5.Checked;
				}
				else
				{
					emailNotify[(int)Notify.SH_JOBS] = checkEdit5.Checked;
				}

				EnableCheckboxControls();
				EnableApplyButton(true);
				ApplyEnableControls();
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit5_CheckedChanged", ex);
				return;
			}
		}

		private void checkEdit6_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxEdit1.SelectedIndex == (int)Notify.MY_JOBS)
				{
					alertNotify[(int)Notify.SH_PRIORITY] = checkEdit6.Checked;
				}
				else
				{
					emailNotify[(int)Notify.SH_PRIORITY] = checkEdit6.Checked;
				}

				EnableApplyButton(true);
				ApplyEnableControls();
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit6_CheckedChanged", ex);
				return;
			}
		}

		private void checkEdit7_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (comboBoxEdit1.SelectedIndex == (int)Notify.MY_JOBS)
				{
					alertNotify[(int)Notify.SH_OVERDUE] = checkEdit7.Checked;
				}
				else
				{
					emailNotify[(int)Notify.SH_OVERDUE] = checkEdit7.Checked;
				}

				EnableApplyButton(true);
				ApplyEnableControls();
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit7_CheckedChanged", ex);
				return;
			}
		}

		/// <summary>
		/// The interval editor follows the reminder box directly, with no dependence on the six
		/// boxes.
		/// </summary>
		private void checkEdit8_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				spinEdit3.Enabled = checkEdit8.Checked;
				EnableApplyButton(true);
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in checkEdit8_CheckedChanged", ex);
				return;
			}
		}

		private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The flag is raised because the swap only changes the view, yet the check box
				// events it fires would otherwise enable Apply.
				stopEnableApplyButton = true;
				SaveNotify(comboBoxEdit1.SelectedIndex);

				stopEnableApplyButton = false;
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in comboBoxEdit1_SelectedIndexChanged", ex);
				return;
			}
		}

		private void comboBoxEdit7_SelectedIndexChanged(object sender, EventArgs e)
		{

			// Re-load filename
			try
			{
				// Setting textEdit1.Text raises textEdit1_EditValueChanged, so the flag keeps that
				// from enabling Apply.
				stopEnableApplyButton = true;

				textEdit1.Text = soundPath[comboBoxEdit7.SelectedIndex];

				// An empty path returns before the existence check, and the text colour is not
				// changed.
				if (textEdit1.Text.Length == 0)
				{
					stopEnableApplyButton = false;
					return;
				}

				if (System.IO.File.Exists(textEdit1.Text) == false)
				{
					textEdit1.ForeColor = System.Drawing.Color.Red;
				}
				else
				{
					textEdit1.ForeColor = System.Drawing.Color.Black;
				}

				stopEnableApplyButton = false;
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in comboBoxEdit7_SelectedIndexChanged", ex);
				return;
			}

		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Clears only the slot for the current comboBoxEdit7 index. Clicking with an empty
				// box does nothing.
				if (textEdit1.Text != string.Empty)
				{
					int index = comboBoxEdit7.SelectedIndex;
					soundPath[index] = string.Empty;
					textEdit1.Text = string.Empty;
					EnableApplyButton(true);
				}
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in deleteButton_Click", ex);
				return;
			}
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			try
			{
				if (fileDialog == null)
				{
					fileDialog = new OpenFileDialog();
					fileDialog.FileOk += new System.ComponentModel.CancelEventHandler(fileDialog_FileOk);
				}

				// With CheckFileExists set, FileOk fires only for an existing file, and the filter
				// offers only .wav files.
				fileDialog.CheckFileExists = true;
				fileDialog.CheckPathExists = true;
				fileDialog.Title = Client.Resources.LangStrings.OptionsSelectSoundFileDialogTitle;
				fileDialog.Filter = "WAV files (*.wav)|*.wav";
				fileDialog.DefaultExt = ".wav";
				fileDialog.ShowDialog();

				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in simpleButton1_Click", ex);
				return;
			}
		}

		private void simpleButton2_Click(object sender, EventArgs e)
		{
			try
			{
				// The colour is reset first, so a blank path ends black and a missing file ends
				// red.
				textEdit1.ForeColor = System.Drawing.Color.Black;

				// If blank, exit
				if (textEdit1.Text.Length == 0) return;

				// Check whether the file exists. If we can't play it, exit.
				if (System.IO.File.Exists(textEdit1.Text) == false)
				{
					textEdit1.ForeColor = System.Drawing.Color.Red;
					return;
				}

				try
				{
					// The single player is reused; stopping it first ends any earlier preview.
					if (player == null)
					{
						player = new System.Media.SoundPlayer();
					}
					else
					{
						player.Stop();
					}

					player.SoundLocation = textEdit1.Text;
					// PlaySync blocks the calling thread until playback ends. Any exception from
					// playback returns without being logged.
					player.PlaySync();
				}
				catch (Exception)
				{
					return;
				}

				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in simpleButton2_Click", ex);
				return;
			}
		}

		private void fileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{

			// Apply the filename
			try
			{
				// Stores the chosen file in the slot for the current comboBoxEdit7 item. Setting
				// the text also raises textEdit1_EditValueChanged.
				int index = comboBoxEdit7.SelectedIndex;
				soundPath[index] = fileDialog.FileName;
				textEdit1.Text = soundPath[index];
				EnableApplyButton(true);

				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in fileDialog_FileOk", ex);
				return;
			}
		}

		private void spinEdit3_EditValueChanged(object sender, System.EventArgs e)
		{
			
			// Register the user has changed the interval
			try
			{
				EnableApplyButton(true);
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in spinEdit3_EditValueChanged", ex);
				return;
			}
		}

		private void textEdit1_EditValueChanged(object sender, System.EventArgs e)
		{
			
			// Let the user know something has been changed
			try
			{
				// This also fires when code sets the text, which is why comboBoxEdit7's handler
				// suppresses the Apply request.
				EnableApplyButton(true);
				return;
			}
			catch (Exception ex)
			{
				Logger.Warning("Error in textEdit1_EditValueChanged", ex);
				return;
			}
		}

		private void loadDeptsNotify()
		{

		}

        private void btnDeptNotifySelect_Click(object sender, EventArgs e)
        {
            // The form gets the current IDs, the full ID-to-name map and this pane. After the
            // modal form closes, EnableFiltering(true) unchecks the filter if the list ended up
            // empty.
            int[] depts = clsTypistSettings.NotificationDepts_get().ToArray();
            NotifyDeptSelectForm notifyDepts = new NotifyDeptSelectForm(this, depts, allDepts);
            notifyDepts.ShowDialog();

            EnableFiltering(true);
        }

        private void btnAuthorsNotifySelect_Click(object sender, EventArgs e)
        {
            int[] auths = clsTypistSettings.NotificationAuthors_get().ToArray();
            NotifyAuthorSelectForm notifyAuthors = new NotifyAuthorSelectForm(this, auths, allAuthors);
            notifyAuthors.ShowDialog();

            EnableFiltering(true);
        }

		/// <summary>
		/// Does nothing until formLoaded is set, then marks the pane dirty.
		/// </summary>
		private void cbDeptNotify_CheckedChanged(object sender, EventArgs e)
		{
            if (!formLoaded)
            {
                return;
            }

            EnableApplyButton(true);

            bool state = (cbDeptNotify.Checked == true && cbDeptNotify.Enabled == true);
            var depts = clsTypistSettings.NotificationDepts_get(out bool enabled);

            // When the box is ticked but no departments are stored yet, only the select button is
            // enabled. The enabled flag and the registry stay untouched until IDs exist.
            if (cbDeptNotify.Checked == true && cbDeptNotify.Enabled == true && depts.Count <= 0)
            {
                btnDeptNotifySelect.Enabled = true;
            }
            else
            {
                // In every other case the button and stored flag follow the box, and the registry
                // is rewritten. For example, unchecking with stored IDs [3, 7] writes
                // "3,7,disabled".
                btnDeptNotifySelect.Enabled = state;
                clsTypistSettings.NotificationDepts_enabled = state;

                commitDeptsNotify(depts);
            }
        }

        /// <summary>
        /// Commits the list currently held in clsTypistSettings.
        /// </summary>
        public bool commitDeptsNotify()
        {
            return commitDeptsNotify(clsTypistSettings.NotificationDepts_get());
        }

        /// <summary>
        /// Builds a comma list of IDs and returns false if the registry write fails. Enabled [3, 7]
        /// gives "3,7", disabled gives "3,7,disabled", an empty disabled list gives "disabled", and
        /// an empty enabled list gives "".
        /// </summary>
        public bool commitDeptsNotify(List<int> depts)
        {
            bool state = clsTypistSettings.NotificationDepts_enabled;
            string rv = "";

            if (depts.Count > 0)
            {
                foreach (int i in depts)
                {
                    rv += i.ToString() + ",";
                }
            }

            // When disabled, the trailing comma is kept so "disabled" follows the last ID.
            if (!state)
            {
                rv += "disabled";
            }
            else if (rv.Length > 0 && rv[rv.Length - 1] == ',')
            {
                rv = rv.Substring(0, rv.Length - 1);
            }

            try
            {
                RegistryService reg = new RegistryService();
                // The per-user key name ends with UserId formatted with the pattern "000000".
                String regKey = @"SOFTWARE\DrabeTia\Users\" + UpgradeHelpers.VB6.Utils.StringsHelper.Format(clsTypistSettings.UserId, "000000");
                reg.WriteRegistryValue(rv, "NotifyDepartments", regKey, false);
            }
            catch (Exception ex)
            {
                // A registry failure is logged as an error, and false is returned.
                Logger.Error("Could not write to the registry, exception: " + ex, new object[0]);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirrors cbDeptNotify_CheckedChanged for authors, using NotificationAuthors_* and
        /// commitAuthorsNotify.
        /// </summary>
        private void cbAuthorNotify_CheckedChanged(object sender, EventArgs e)
		{
            if (!formLoaded)
            {
                return;
            }

            EnableApplyButton(true);

            bool state = (cbAuthorNotify.Checked == true && cbAuthorNotify.Enabled == true);
            var auths = clsTypistSettings.NotificationAuthors_get(out bool enabled);

            if (cbAuthorNotify.Checked == true && cbAuthorNotify.Enabled == true && auths.Count <= 0)
            {
                btnAuthorsNotifySelect.Enabled = true;
            }
            else
            {
                btnAuthorsNotifySelect.Enabled = state;
                clsTypistSettings.NotificationAuthors_enabled = state;

                commitAuthorsNotify(auths);
            }
        }

        public bool commitAuthorsNotify()
        {
            return commitAuthorsNotify(clsTypistSettings.NotificationAuthors_get());
        }

        /// <summary>
        /// Same string rules as commitDeptsNotify, written under the value name NotifyAuthors.
        /// </summary>
        public bool commitAuthorsNotify(List<int> authors)
        {
            bool state = clsTypistSettings.NotificationAuthors_enabled;
            string rv = "";

            if (authors.Count > 0)
            {
                foreach (int i in authors)
                {
                    rv += i.ToString() + ",";
                }
            }

            if (!state)
            {
                rv += "disabled";
            }
            else if (rv.Length > 0 && rv[rv.Length - 1] == ',')
            {
                rv = rv.Substring(0, rv.Length - 1);
            }

            try
            {
                RegistryService reg = new RegistryService();
                String regKey = @"SOFTWARE\DrabeTia\Users\" + UpgradeHelpers.VB6.Utils.StringsHelper.Format(clsTypistSettings.UserId, "000000");
                reg.WriteRegistryValue(rv, "NotifyAuthors", regKey, false);
            }
            catch (Exception ex)
            {
                Logger.Error("Could not write to the registry, exception: " + ex, new object[0]);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of either form, or any other sender,
        /// changes nothing.
        /// </summary>
        public void Notification_SetEnabledState(object sender, bool enabled)
        {
            if (sender.GetType() == typeof(NotifyDeptSelectForm))
            {
                clsTypistSettings.NotificationDepts_enabled = enabled;
            }
            else if (sender.GetType() == typeof(NotifyAuthorSelectForm))
            {
                clsTypistSettings.NotificationAuthors_enabled = enabled;
            }
            
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// checkEdit2 to checkEdit7 map to Notify indexes 0 to 5. checkEdit8 turns the reminder on,
        /// and spinEdit3 holds its interval.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit7;
        private DevExpress.XtraEditors.CheckEdit checkEdit6;
        private DevExpress.XtraEditors.CheckEdit checkEdit5;
        private DevExpress.XtraEditors.CheckEdit checkEdit4;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit7;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinEdit3;
        private DevExpress.XtraEditors.CheckEdit checkEdit8;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.CheckEdit cbDeptNotify;
        private DevExpress.XtraEditors.CheckEdit cbAuthorNotify;
        private DevExpress.XtraEditors.SimpleButton btnDeptNotifySelect;
        private DevExpress.XtraEditors.SimpleButton btnAuthorsNotifySelect;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from resources and wires every handler above. comboBoxEdit1 gets two
        /// items, which select the alertNotify or emailNotify view. comboBoxEdit7 gets six items
        /// that index soundPath. spinEdit3 accepts whole numbers from 1 to 1440.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationSettings));
            this.checkEdit7 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit3 = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.comboBoxEdit7 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit3 = new DevExpress.XtraEditors.SpinEdit();
            this.checkEdit8 = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.cbDeptNotify = new DevExpress.XtraEditors.CheckEdit();
            this.cbAuthorNotify = new DevExpress.XtraEditors.CheckEdit();
            this.btnDeptNotifySelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnAuthorsNotifySelect = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeptNotify.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAuthorNotify.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEdit7
            // 
            resources.ApplyResources(this.checkEdit7, "checkEdit7");
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Caption = resources.GetString("checkEdit7.Properties.Caption");
            this.checkEdit7.CheckedChanged += new System.EventHandler(this.checkEdit7_CheckedChanged);
            // 
            // checkEdit6
            // 
            resources.ApplyResources(this.checkEdit6, "checkEdit6");
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = resources.GetString("checkEdit6.Properties.Caption");
            this.checkEdit6.CheckedChanged += new System.EventHandler(this.checkEdit6_CheckedChanged);
            // 
            // checkEdit5
            // 
            resources.ApplyResources(this.checkEdit5, "checkEdit5");
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = resources.GetString("checkEdit5.Properties.Caption");
            this.checkEdit5.CheckedChanged += new System.EventHandler(this.checkEdit5_CheckedChanged);
            // 
            // checkEdit4
            // 
            resources.ApplyResources(this.checkEdit4, "checkEdit4");
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
            this.checkEdit4.CheckedChanged += new System.EventHandler(this.checkEdit4_CheckedChanged);
            // 
            // checkEdit3
            // 
            resources.ApplyResources(this.checkEdit3, "checkEdit3");
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = resources.GetString("checkEdit3.Properties.Caption");
            this.checkEdit3.CheckedChanged += new System.EventHandler(this.checkEdit3_CheckedChanged);
            // 
            // comboBoxEdit1
            // 
            resources.ApplyResources(this.comboBoxEdit1, "comboBoxEdit1");
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEdit1.Properties.Items"),
            resources.GetString("comboBoxEdit1.Properties.Items1")});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // checkEdit2
            // 
            resources.ApplyResources(this.checkEdit2, "checkEdit2");
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
            this.checkEdit2.CheckedChanged += new System.EventHandler(this.checkEdit2_CheckedChanged);
            // 
            // textEdit1
            // 
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.EditValueChanged += new System.EventHandler(this.textEdit1_EditValueChanged);
            // 
            // comboBoxEdit7
            // 
            resources.ApplyResources(this.comboBoxEdit7, "comboBoxEdit7");
            this.comboBoxEdit7.Name = "comboBoxEdit7";
            this.comboBoxEdit7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit7.Properties.Buttons"))))});
            this.comboBoxEdit7.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEdit7.Properties.Items"),
            resources.GetString("comboBoxEdit7.Properties.Items1"),
            resources.GetString("comboBoxEdit7.Properties.Items2"),
            resources.GetString("comboBoxEdit7.Properties.Items3"),
            resources.GetString("comboBoxEdit7.Properties.Items4"),
            resources.GetString("comboBoxEdit7.Properties.Items5")});
            this.comboBoxEdit7.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit7.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit7_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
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
            1440,
            0,
            0,
            0});
            this.spinEdit3.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit3.Properties.ValidateOnEnterKey = true;
            this.spinEdit3.EditValueChanged += new System.EventHandler(this.spinEdit3_EditValueChanged);
            // 
            // checkEdit8
            // 
            resources.ApplyResources(this.checkEdit8, "checkEdit8");
            this.checkEdit8.Name = "checkEdit8";
            this.checkEdit8.Properties.Caption = resources.GetString("checkEdit8.Properties.Caption");
            this.checkEdit8.CheckedChanged += new System.EventHandler(this.checkEdit8_CheckedChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Image = global::DrabeTia.Client.Properties.Resources.Play2Normal;
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Image = global::DrabeTia.Client.Properties.Resources.folder;
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Image = global::DrabeTia.Client.Properties.Resources.delete_16x16;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // cbDeptNotify
            // 
            resources.ApplyResources(this.cbDeptNotify, "cbDeptNotify");
            this.cbDeptNotify.Name = "cbDeptNotify";
            this.cbDeptNotify.Properties.Caption = resources.GetString("cbDeptNotify.Properties.Caption");
            this.cbDeptNotify.CheckedChanged += new System.EventHandler(this.cbDeptNotify_CheckedChanged);
            // 
            // cbAuthorNotify
            // 
            resources.ApplyResources(this.cbAuthorNotify, "cbAuthorNotify");
            this.cbAuthorNotify.Name = "cbAuthorNotify";
            this.cbAuthorNotify.Properties.Caption = resources.GetString("cbAuthorNotify.Properties.Caption");
            this.cbAuthorNotify.CheckedChanged += new System.EventHandler(this.cbAuthorNotify_CheckedChanged);
            // 
            // btnDeptNotifySelect
            // 
            resources.ApplyResources(this.btnDeptNotifySelect, "btnDeptNotifySelect");
            this.btnDeptNotifySelect.Name = "btnDeptNotifySelect";
            this.btnDeptNotifySelect.Click += new System.EventHandler(this.btnDeptNotifySelect_Click);
            // 
            // btnAuthorsNotifySelect
            // 
            resources.ApplyResources(this.btnAuthorsNotifySelect, "btnAuthorsNotifySelect");
            this.btnAuthorsNotifySelect.Name = "btnAuthorsNotifySelect";
            this.btnAuthorsNotifySelect.Click += new System.EventHandler(this.btnAuthorsNotifySelect_Click);
            // 
            // NotificationSettings
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NotificationSettings.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAuthorsNotifySelect);
            this.Controls.Add(this.btnDeptNotifySelect);
            this.Controls.Add(this.cbAuthorNotify);
            this.Controls.Add(this.cbDeptNotify);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spinEdit3);
            this.Controls.Add(this.checkEdit8);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.comboBoxEdit7);
            this.Controls.Add(this.checkEdit7);
            this.Controls.Add(this.checkEdit6);
            this.Controls.Add(this.checkEdit5);
            this.Controls.Add(this.checkEdit4);
            this.Controls.Add(this.checkEdit3);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.checkEdit2);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "NotificationSettings";
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeptNotify.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAuthorNotify.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
