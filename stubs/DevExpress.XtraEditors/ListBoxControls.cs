// Stand-in for the DevExpress list boxes (DevExpress.XtraEditors.ListBoxControl, CheckedListBoxControl),
// a third-party library no registry serves. ListBoxControl is a Windows Forms ListBox;
// CheckedListBoxControl is a CheckedListBox over CheckedListBoxItem objects, which carry their own check
// state: the list follows an item whose state is changed in code, and a click changes the item's state
// (ItemChecking may alter or refuse it first; ItemCheck tells of it after). A list bound to a DataSource
// keeps the check states itself.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class ListBoxControl : ListBox, ISupportInitialize
	{
		public ListBoxControl()
		{
			IntegralHeight = false;
		}

		/// <summary>Whether the item under the mouse is selected as the mouse moves (single selection only).</summary>
		public bool HotTrackItems { get; set; }

		public int ItemCount
		{
			get { return Items.Count; }
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(HotTrackItems && SelectionMode == SelectionMode.One)
			{
				int index = IndexFromPoint(e.Location);
				if(index >= 0 && index != SelectedIndex)
				{
					SelectedIndex = index;
				}
			}
		}
	}

	public class CheckedListBoxControl : CheckedListBox, ISupportInitialize, ICheckedItemsOwner
	{
		private readonly CheckedListBoxItemCollection items;
		private int syncing;
		private SortOrder sortOrder;

		public CheckedListBoxControl()
		{
			IntegralHeight = false;
			items = new CheckedListBoxItemCollection(this, base.Items);
		}

		/// <summary>Raised after an item's check state has changed by a click or SetItemChecked.</summary>
		public new event Controls.ItemCheckEventHandler ItemCheck;

		/// <summary>Raised before an item's check state changes: the handler may change NewValue or cancel.</summary>
		public event ItemCheckingEventHandler ItemChecking;

		public new CheckedListBoxItemCollection Items
		{
			get { return items; }
		}

		/// <summary>Whether the item under the mouse is highlighted (selected) as the mouse moves.</summary>
		public bool HotTrackItems { get; set; }

		/// <summary>
		/// The selection mode as set (the report wizard sets MultiExtended). A Windows Forms CheckedListBox refuses
		/// anything but One/None, so the mode is kept here and the list underneath selects one item at a time;
		/// the items chosen are the checked ones.
		/// </summary>
		public new SelectionMode SelectionMode { get; set; } = SelectionMode.One;

		public int ItemCount
		{
			get { return base.Items.Count; }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(HotTrackItems)
			{
				int index = IndexFromPoint(e.Location);
				if(index >= 0 && index != SelectedIndex)
				{
					SelectedIndex = index;
				}
			}
		}

		/// <summary>The number of checked items (for CheckedListBoxItem objects: whose CheckState is Checked).</summary>
		public int CheckedItemsCount
		{
			get
			{
				int count = 0;
				for(int i = 0; i < base.Items.Count; i++)
				{
					var item = base.Items[i] as CheckedListBoxItem;
					if(item != null ? item.CheckState == CheckState.Checked : GetItemCheckState(i) == CheckState.Checked)
					{
						count++;
					}
				}
				return count;
			}
		}

		/// <summary>
		/// The checked entries: each checked CheckedListBoxItem itself; for a list bound to a DataSource,
		/// each checked row's ValueMember value (the row when no ValueMember is set).
		/// </summary>
		public new IList CheckedItems
		{
			get
			{
				var result = new ArrayList();
				for(int i = 0; i < base.Items.Count; i++)
				{
					object entry = base.Items[i];
					var item = entry as CheckedListBoxItem;
					if(item != null ? item.CheckState != CheckState.Unchecked : GetItemCheckState(i) != CheckState.Unchecked)
					{
						result.Add(item ?? (string.IsNullOrEmpty(ValueMember) ? entry : FilterItemOnProperty(entry, ValueMember)));
					}
				}
				return ArrayList.ReadOnly(result);
			}
		}

		/// <summary>
		/// Ascending sorts the list by the items' texts; None keeps the order they were added in. A list
		/// bound to a DataSource shows the source's order (Windows Forms can't sort a bound list).
		/// </summary>
		public SortOrder SortOrder
		{
			get { return sortOrder; }
			set
			{
				sortOrder = value;
				Sorted = value != SortOrder.None && DataSource == null;
			}
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			if(DataSource != null && Sorted)
			{
				Sorted = false;
			}
			base.OnDataSourceChanged(e);
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		void ICheckedItemsOwner.ItemAdded(int index, CheckedListBoxItem item)
		{
			syncing++;
			try
			{
				SetItemCheckState(base.Items.IndexOf(item), item.CheckState);
			}
			finally
			{
				syncing--;
			}
			item.Changed -= OnItemChanged;
			item.Changed += OnItemChanged;
		}

		void ICheckedItemsOwner.ItemRemoved(CheckedListBoxItem item)
		{
			if(!base.Items.Contains(item))
			{
				item.Changed -= OnItemChanged;
			}
		}

		/// <summary>An item changed in code (or in another list showing it): show its state here.</summary>
		private void OnItemChanged(object sender, EventArgs e)
		{
			if(syncing > 0)
			{
				return;
			}
			syncing++;
			try
			{
				for(int i = 0; i < base.Items.Count; i++)
				{
					var item = base.Items[i] as CheckedListBoxItem;
					if(item == sender && GetItemCheckState(i) != item.CheckState)
					{
						SetItemCheckState(i, item.CheckState);
					}
				}
			}
			finally
			{
				syncing--;
			}
		}

		protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
		{
			if(syncing > 0 || ice.Index < 0 || ice.Index >= base.Items.Count)
			{
				return;
			}
			var item = base.Items[ice.Index] as CheckedListBoxItem;
			if(item != null && !item.Enabled)
			{
				ice.NewValue = ice.CurrentValue;
				return;
			}
			var checking = new ItemCheckingEventArgs(ice.Index, ice.NewValue, ice.CurrentValue);
			var checkingHandler = ItemChecking;
			if(checkingHandler != null)
			{
				checkingHandler(this, checking);
			}
			ice.NewValue = checking.Cancel ? ice.CurrentValue : checking.NewValue;
			if(ice.NewValue == ice.CurrentValue)
			{
				return;
			}
			if(item != null)
			{
				syncing++;
				try
				{
					item.CheckState = ice.NewValue;
				}
				finally
				{
					syncing--;
				}
			}
			var checkHandler = ItemCheck;
			if(checkHandler != null)
			{
				checkHandler(this, new Controls.ItemCheckEventArgs(ice.Index, ice.NewValue));
			}
		}
	}
}
