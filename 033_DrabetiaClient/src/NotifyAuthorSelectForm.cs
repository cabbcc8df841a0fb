/*
 * Lets the user choose which author ids get notifications. Every known author is loaded into a
 * hidden master checked list, and a visible list shows the authors that match the filter text.
 * Checking an item in the visible list copies its state onto the master list. The master list's
 * checked count decides which buttons are enabled, and Add copies checked authors into the chosen
 * list. Saving sends the chosen int ids to the owning NotificationSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Drabetia.Dictation.Data;
using Drabetia.Dictation.Client.Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrabeTia.Client.OptionControls;

namespace DrabeTia.Client
{
	public partial class NotifyAuthorSelectForm : XtraForm
	{
		/// <summary>
		/// Stays false until the constructor has filled the lists, so tbFilter_TextChanged ignores
		/// the text reset that reInitFilteredList makes during construction.
		/// </summary>
		bool formReadyForEvents = false;

		Dictionary<int, string> _allAuthors = null;
		int[] _authorsSelected = null;
        bool _changesMade = false;
        NotificationSettings sender;

        /// <summary>
        /// Setting this also enables or disables OK and Apply, so both buttons work only while
        /// there are unsaved changes.
        /// </summary>
        private bool ChangesMade
        {
            get
            {
                return _changesMade;
            }
            set
            {
                _changesMade = value;
                btnOK.Enabled = value;
                btnApply.Enabled = value;
            }
        }


		/// <summary>
		/// Shown in place of a null or empty author name; the filter treats any description
		/// containing it as if it held only the id.
		/// </summary>
		const string NameNotFoundStr = "{ name not found }";

		public NotifyAuthorSelectForm(NotificationSettings sender, int[] authorsSelected, Dictionary<int, string> allAuthors)
		{
			this._allAuthors = allAuthors;
			this._authorsSelected = authorsSelected;
            this.sender = sender;

            InitializeComponent();

            myInitComponent();

            foreach (KeyValuePair<int, string> kvp in this._allAuthors)
			{
				// For example, key 12 with an empty name gives "12 - { name not found }", and key
				// 7 named "X" gives "7 - X".
				string description = kvp.Key + " - " + (string.IsNullOrEmpty(kvp.Value) ? NotifyAuthorSelectForm.NameNotFoundStr : kvp.Value);
				CheckedListBoxItem item = new CheckedListBoxItem(kvp.Key, description, CheckState.Unchecked, true);
				clbAllAuthorList.Items.Add(item);
			}
            
			// Chosen ids keep the order of authorsSelected. An id that is not in allAuthors finds
			// no item and is silently left out.
			foreach (int authId in authorsSelected)
			{
                foreach (CheckedListBoxItem item in clbAllAuthorList.Items)
				{
					if (int.Parse(item.Value.ToString()) == authId)
					{
						this.clbAuthorList.Items.Add(new CheckedListBoxItem(item.Value, item.Description, CheckState.Unchecked, true));
						break;
					}
				}
			}

            this.reInitFilteredList();
            this.reInitMainListButtons();

            this.formReadyForEvents = true;

            this.Activate();
		}

        private void myInitComponent()
        {
            clbFiltered.Size = new System.Drawing.Size(clbFiltered.Size.Width, 357);
            clbAllAuthorList.Visible = false;

            // Subscribed after the designer's clbFiltered_ItemCheck, so each check change in the
            // visible list re-evaluates the buttons after the master list has been synced.
            this.clbFiltered.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbAllAuthorList_ItemCheck);

            this.ChangesMade = false;
        }

        private void reInitFilteredList()
        {
            // Clearing the text fires tbFilter_TextChanged once events are enabled, but the list
            // is then cleared and rebuilt here anyway, so it ends up holding every author.
            this.tbFilter.Text = "";
            this.clbFiltered.Items.Clear();

            foreach (CheckedListBoxItem item in clbAllAuthorList.Items)
            {
                this.clbFiltered.Items.Add(item);
            }
        }

		private void reInitMainListButtons()
		{
			this.btnAddSelected.Enabled = this.btnUncheck.Enabled = this.clbAllAuthorList.CheckedItemsCount > 0;
		}

		private void UncheckAll()
		{
            // Checked items are copied into a separate collection first, because changing check
            // states while enumerating CheckedItems would alter the collection being read.
            CheckedListBoxItemCollection itemList = new CheckedListBoxItemCollection(this.clbFiltered.CheckedItems.Count + this.clbAllAuthorList.CheckedItems.Count + this.clbAuthorList.SelectedItems.Count);
            foreach (CheckedListBoxItem item in this.clbFiltered.CheckedItems)
            {
                itemList.Add(item);
            }

            foreach (CheckedListBoxItem item in this.clbAllAuthorList.CheckedItems)
            {
                itemList.Add(item);
            }

			foreach (CheckedListBoxItem item in itemList)
			{
				item.CheckState = CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Moves each checked master item into the chosen list and unchecks it. Ids that are
		/// already chosen are skipped, so pressing Add twice adds nothing new.
		/// </summary>
		private void AddSelected()
		{
			bool changeFlag = false;

			foreach (CheckedListBoxItem item in this.clbAllAuthorList.Items)
			{
				if (item.CheckState == CheckState.Checked)
				{
					item.CheckState = CheckState.Unchecked;
					bool foundMatch = false;
					if (this.clbAuthorList.Items.Count > 0)
					{
						foreach (CheckedListBoxItem listItem in this.clbAuthorList.Items)
						{
							int itemId = Int32.Parse(item.Value.ToString());
							int listItemId;
							// If an item's Value does not parse as an int, it is read as a
							// ListBoxItem and its inner Value is parsed instead.
							try { listItemId = Int32.Parse(listItem.Value.ToString()); }
							catch { listItemId = Int32.Parse(((ListBoxItem)listItem.Value).Value.ToString()); }

							if (itemId == listItemId)
							{
								foundMatch = true;
								break;
							}
						}
					}
					// Only a real addition marks the form as changed, so a run that meets only
					// duplicates leaves OK and Apply unchanged.
					if (!foundMatch)
					{
						clbAuthorList.Items.Add(new CheckedListBoxItem(item.Value, item.Description, CheckState.Checked, true));
						changeFlag = true;
					}
				}
			}

			if (changeFlag) this.ChangesMade = true;
		}
		
		/// <summary>
		/// close is true for OK and false for Apply. Before the ids are committed, the owner is
		/// told whether any author is chosen.
		/// </summary>
		private void Save(bool close)
		{
            this.sender.Notification_SetEnabledState(this, clbAuthorList.ItemCount > 0);

			List<int> authorIdList = new List<int>();
			foreach (CheckedListBoxItem item in this.clbAuthorList.Items)
			{
				// Only values whose runtime type is exactly int are sent; any other value is
				// skipped.
				if (item.Value.GetType() != typeof(int)) continue;
				authorIdList.Add((int)item.Value);
			}

			// ChangesMade is cleared only when the owner reports success, so a failed commit keeps
			// OK and Apply enabled. OK still closes the form either way.
			if (sender.commitAuthorsNotify(authorIdList))
			{
                this.ChangesMade = false;
            }

            if (close)
            {
                this.Close();
		    }
        }

		#region UI
		private void btnOK_Click(object sender, EventArgs e)
        {
            Save(true);
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
            Save(false);
		}

		private void btnAddSelected_Click(object sender, EventArgs e)
		{
			this.AddSelected();
		}

		private void btnUncheck_Click(object sender, EventArgs e)
		{
			this.UncheckAll();
		}

		private void btnRemoveSelected_Click(object sender, EventArgs e)
		{
            bool changeFlag = false;
            // Selected items are copied before removal, because removing items changes
            // SelectedItems while it would be enumerated.
            ListBoxItemCollection listItems = new ListBoxItemCollection();
			foreach (var item in this.clbAuthorList.SelectedItems)
			{
				listItems.Add(item);
			}

			foreach (var item in listItems)
			{
				this.clbAuthorList.Items.Remove(item);
				changeFlag = true;
			}

			if (changeFlag) this.ChangesMade = true;
		}

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            this.reInitFilteredList();
        }
		#endregion

		#region Filter logic
        private void clbAllAuthorList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            this.reInitMainListButtons();
        }

        /// <summary>
        /// Copies the clicked item's check state onto the first master item whose value has the
        /// same string form, keeping the master list the source for AddSelected and the buttons.
        /// </summary>
        private void clbFiltered_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            var item = new CheckedListBoxItem(this.clbFiltered.Items[e.Index]);
            var id = item.Value.ToString();

            foreach (CheckedListBoxItem listItem in this.clbAllAuthorList.Items)
            {
                if (listItem.Value.ToString() == id)
                {
                    listItem.CheckState = item.CheckState;
                    return;
                }
            }
        }

        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            if (!this.formReadyForEvents) { return; }
            this.clbFiltered.Items.Clear();

            var filter = this.tbFilter.Text;
            foreach (CheckedListBoxItem authItem in this.clbAllAuthorList.Items)
            {
                string id = authItem.Value.ToString();
                string name = authItem.Description;
                // The id replaces a placeholder description for matching, so typing "name" does
                // not list every author without a name.
                if (name.IndexOf(NotifyAuthorSelectForm.NameNotFoundStr, StringComparison.OrdinalIgnoreCase) >= 0)
                    name = id;

                // This is a case-insensitive substring match on the id or the description. An
                // empty filter matches every author, because IndexOf of an empty string returns 0.
                // For example, filter "2" keeps ids 2, 12 and 20.
                bool unfilteredId = id.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
                bool unfilteredName = name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;

                bool unfiltered = (unfilteredId || unfilteredName);
                if (unfiltered)
                {
                    this.clbFiltered.Items.Add(authItem);
                }
            }
        }
		#endregion
	}
}
