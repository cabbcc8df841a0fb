// Stand-in for the DevExpress editor item classes (DevExpress.XtraEditors.Controls: ComboBoxItemCollection,
// ImageComboBoxItem, RadioGroupItem, LookUpColumnInfo and their collections), a third-party library no
// registry serves. Each collection raises Changed so the editor showing it can refill its Windows Forms list.
using System;
using System.Collections.ObjectModel;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>A collection that tells its owner when it changes.</summary>
	public class NotifyingCollection<T> : Collection<T>
	{
		public event EventHandler Changed;

		public void AddRange(T[] items)
		{
			foreach(var item in items)
			{
				Items.Add(item);
			}
			OnChanged();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}

		protected internal void OnChanged()
		{
			var handler = Changed;
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>The items of a combo box editor: any objects, shown by their text.</summary>
	public class ComboBoxItemCollection : NotifyingCollection<object>
	{
	}

	/// <summary>An item of an image combo box: the value it stands for, the text shown, an image index.</summary>
	public class ImageComboBoxItem
	{
		public ImageComboBoxItem()
		{
			ImageIndex = -1;
		}

		public ImageComboBoxItem(string description, object value, int imageIndex)
		{
			Description = description;
			Value = value;
			ImageIndex = imageIndex;
		}

		public string Description { get; set; }

		public object Value { get; set; }

		public int ImageIndex { get; set; }

		public override string ToString()
		{
			return Description ?? Convert.ToString(Value);
		}
	}

	public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem>
	{
		/// <summary>The item whose value equals the given one, or null.</summary>
		public ImageComboBoxItem GetItem(object value)
		{
			foreach(var item in this)
			{
				if(Equals(item.Value, value) || (item.Value != null && value != null && item.Value.ToString() == value.ToString()))
				{
					return item;
				}
			}
			return null;
		}
	}

	/// <summary>A choice of a radio group: its value, the text shown, whether it can be chosen.</summary>
	public class RadioGroupItem
	{
		private bool enabled = true;

		public RadioGroupItem()
		{
		}

		public RadioGroupItem(object value, string description)
			: this(value, description, true)
		{
		}

		public RadioGroupItem(object value, string description, bool enabled)
		{
			Value = value;
			Description = description;
			this.enabled = enabled;
		}

		/// <summary>Raised when Enabled changes.</summary>
		public event EventHandler Changed;

		public object Value { get; set; }

		public string Description { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				var handler = Changed;
				if(handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
		}

		public override string ToString()
		{
			return Description;
		}
	}

	public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
	{
	}

	/// <summary>A column of a lookup editor's drop-down: the field shown and how.</summary>
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo()
		{
			Visible = true;
		}

		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
		{
			FieldName = fieldName;
			Caption = caption;
			Width = width;
			FormatType = formatType;
			FormatString = formatString;
			Visible = visible;
			Alignment = alignment;
		}

		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
			: this(fieldName, caption, width, formatType, formatString, visible, alignment)
		{
			SortOrder = sortOrder;
		}

		public string FieldName { get; set; }

		public string Caption { get; set; }

		public int Width { get; set; }

		public FormatType FormatType { get; set; }

		public string FormatString { get; set; }

		public bool Visible { get; set; }

		public HorzAlignment Alignment { get; set; }

		public ColumnSortOrder SortOrder { get; set; }
	}

	public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
	{
	}
}
