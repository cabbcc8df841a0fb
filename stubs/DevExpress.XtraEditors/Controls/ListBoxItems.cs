// Stand-in for the DevExpress list box items (DevExpress.XtraEditors.Controls: ListBoxItem,
// CheckedListBoxItem, their collections and the check events), a third-party library no registry serves.
// A checked item keeps its own check state; every checked list showing the item follows it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
	public class ListBoxItem
	{
		public ListBoxItem()
		{
		}

		public ListBoxItem(object value)
		{
			Value = value;
		}

		public object Value { get; set; }

		public override string ToString()
		{
			return Convert.ToString(Value);
		}
	}

	/// <summary>A plain list of list box items.</summary>
	public class ListBoxItemCollection : CollectionBase
	{
		public int Add(object item)
		{
			return List.Add(item);
		}
	}

	public class CheckedListBoxItem : ListBoxItem
	{
		private CheckState checkState;
		private bool enabled = true;

		public CheckedListBoxItem()
		{
		}

		public CheckedListBoxItem(object value)
			: base(value)
		{
		}

		public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
			: base(value)
		{
			Description = description;
			this.checkState = checkState;
			this.enabled = enabled;
		}

		/// <summary>Raised when CheckState or Enabled changes.</summary>
		public event EventHandler Changed;

		public string Description { get; set; }

		public CheckState CheckState
		{
			get { return checkState; }
			set
			{
				if(checkState != value)
				{
					checkState = value;
					OnChanged();
				}
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnChanged(); }
		}

		/// <summary>The description, else the value's text: what a list shows.</summary>
		public override string ToString()
		{
			return Description ?? base.ToString();
		}

		private void OnChanged()
		{
			var handler = Changed;
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// The items of a checked list box control, or a plain list of checked items when made on its own.
	/// An owned collection is a view of the Windows Forms list underneath (in its order, sorted or not).
	/// </summary>
	public class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>, IEnumerable
	{
		private readonly IList items;
		private readonly ICheckedItemsOwner owner;

		public CheckedListBoxItemCollection()
			: this(4)
		{
		}

		public CheckedListBoxItemCollection(int capacity)
		{
			items = new ArrayList(capacity);
		}

		internal CheckedListBoxItemCollection(ICheckedItemsOwner owner, IList ownerItems)
		{
			this.owner = owner;
			items = ownerItems;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public CheckedListBoxItem this[int index]
		{
			get { return (CheckedListBoxItem)items[index]; }
		}

		public int Add(CheckedListBoxItem item)
		{
			int index = items.Add(item);
			if(owner != null)
			{
				owner.ItemAdded(index, item);
			}
			return index;
		}

		public int Add(object value, string description, CheckState checkState, bool enabled)
		{
			return Add(new CheckedListBoxItem(value, description, checkState, enabled));
		}

		public void Remove(CheckedListBoxItem item)
		{
			items.Remove(item);
			if(owner != null)
			{
				owner.ItemRemoved(item);
			}
		}

		public void Clear()
		{
			var removed = items.OfType<CheckedListBoxItem>().ToArray();
			items.Clear();
			if(owner != null)
			{
				foreach(var item in removed)
				{
					owner.ItemRemoved(item);
				}
			}
		}

		public IEnumerator<CheckedListBoxItem> GetEnumerator()
		{
			return items.Cast<CheckedListBoxItem>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	internal interface ICheckedItemsOwner
	{
		void ItemAdded(int index, CheckedListBoxItem item);

		void ItemRemoved(CheckedListBoxItem item);
	}

	/// <summary>An item's check state has changed.</summary>
	public class ItemCheckEventArgs : EventArgs
	{
		public ItemCheckEventArgs(int index, CheckState state)
		{
			Index = index;
			State = state;
		}

		public int Index { get; private set; }

		public CheckState State { get; private set; }
	}

	public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

	/// <summary>An item's check state is about to change: the handler may change NewValue or cancel.</summary>
	public class ItemCheckingEventArgs : System.ComponentModel.CancelEventArgs
	{
		public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue)
		{
			Index = index;
			NewValue = newValue;
			OldValue = oldValue;
		}

		public int Index { get; private set; }

		public CheckState NewValue { get; set; }

		public CheckState OldValue { get; private set; }
	}

	public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);

	/// <summary>Lets a handler replace the text an editor shows for its value.</summary>
	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		public object Value { get; private set; }

		public string DisplayText { get; set; }
	}

	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}
