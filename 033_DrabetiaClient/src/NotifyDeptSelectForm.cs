/*
 * Lets the user pick departments for notifications from a checked list built from allDepts.
 * Selected ids that are missing from allDepts are shown as indeterminate entries. OK sends the
 * sorted ids of every entry that is not unchecked to the owning NotificationSettings, then closes
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Drabetia.Dictation.Data;
using Drabetia.Dictation.Client.Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrabeTia.Client.OptionControls;

namespace DrabeTia.Client
{
	public partial class NotifyDeptSelectForm : DevExpress.XtraEditors.XtraForm
	{
		Dictionary<int, string> allDepts;
		int[] _deptsSelected = null;

		NotificationSettings sender;

        public NotifyDeptSelectForm(NotificationSettings sender, int[] deptsSelected, Dictionary<int, String> allDepts)
		{
			this.sender = sender;
			this.allDepts = allDepts;
			this._deptsSelected = deptsSelected;
			this.InitializeComponent();

            clbDeptSelecter.Items.Clear();
            foreach (KeyValuePair<int, string> apptRow in allDepts)
			{
				// Departments already in deptsSelected start checked.
				CheckState chState = Array.IndexOf(deptsSelected, apptRow.Key) >= 0 ? CheckState.Checked : CheckState.Unchecked;
				clbDeptSelecter.Items.Add(apptRow.Key, apptRow.Value, chState, true);
			}

			foreach (int deptId in deptsSelected)
			{
				bool foundId = allDepts.ContainsKey(deptId);
				if (!foundId)
				{
					// The "000" format pads the id to three digits, so id 7 reads "Department 007:
					// ...".
					this.clbDeptSelecter.Items.Add(deptId, "Department " + deptId.ToString("000") + ": Cannot find Department in Facility", CheckState.Indeterminate, true);
				}
			}

            this.Activate();
		}

		#region UI
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			List<int> deptIdList = new List<int>();
			List<Object> selectedValues = new List<object>();
			foreach (CheckedListBoxItem item in clbDeptSelecter.Items)
			{
				// Indeterminate entries count as selected, so missing departments stay in the sent
				// list until the user unchecks them.
				if (item.CheckState != CheckState.Unchecked)
				{
					selectedValues.Add(item.Value);
				}
			}

			foreach (Object value in selectedValues)
			{
				if (value.GetType() != typeof(int)) continue;

				deptIdList.Add((int)value);
			}

			// sort the list so it's the same each time
			deptIdList.Sort();

			// The owner is told whether any department remains chosen before the list is
			// committed.
			this.sender.Notification_SetEnabledState(this, deptIdList.Count > 0);
			this.sender.commitDeptsNotify(deptIdList);

			this.Close();
		}

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region UI Event Handlers
        private void NotifyDeptSelectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

		//*if the selected value is not in the allDepts than the 
		//the checked list box won't allow it to be selected
		private void clbDeptSelecter_ItemChecking(object sender, ItemCheckingEventArgs e)
		{
			// A click on an indeterminate entry always clears it to unchecked.
			if (e.OldValue == CheckState.Indeterminate)
			{
				e.NewValue = CheckState.Unchecked;
				return;
			}

			// Any other click on an id that is not in allDepts becomes indeterminate instead of
			// checked, so missing departments toggle only between unchecked and indeterminate.
			bool found = allDepts.ContainsKey((int)clbDeptSelecter.Items[e.Index].Value);
			if (!found)
			{
				e.NewValue = CheckState.Indeterminate;
			}
		}

        #endregion
    }
}
