// Stand-in for the DevExpress drop-down editors (DevExpress.XtraEditors.ComboBoxEdit, ImageComboBoxEdit,
// LookUpEdit, FontEdit), a third-party library no registry serves: each is a Windows Forms ComboBox
// filled from its Properties (items, image-combo items, or a data source with display and value members).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>What the combo box editors share: the list style and the EditValueChanged event.</summary>
	public abstract class ComboBoxEditorBase<TItem> : ComboBox, BaseEdit where TItem : RepositoryItemPopupBase
	{
		private readonly EditorLink<TItem> link;
		private bool filling;
		private object lastValue;

		protected ComboBoxEditorBase(TItem item)
		{
			link = new EditorLink<TItem>(this, item, ApplyPropertiesCore);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TItem Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		public abstract object EditValue { get; set; }

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((TItem)item);
		}

		/// <summary>Refills the list from the settings, keeping the value.</summary>
		protected abstract void FillList();

		private void ApplyPropertiesCore()
		{
			object value = EditValue;
			filling = true;
			try
			{
				DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
				FillList();
				if(value != null)
				{
					EditValue = value;
				}
			}
			finally
			{
				filling = false;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			RaiseEditValueChanged();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if(DropDownStyle == ComboBoxStyle.DropDown && SelectedIndex < 0)
			{
				RaiseEditValueChanged();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if(link != null)
			{
				Properties.RaiseClick(this, e);
			}
		}

		/// <summary>Read-only editors keep their value: the list doesn't open and keys don't change it.</summary>
		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			if(Properties.ReadOnly)
			{
				BeginInvoke((MethodInvoker)(() => DroppedDown = false));
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(link != null && Properties.ReadOnly)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			base.OnKeyDown(e);
		}

		/// <summary>Tells of a new value once (the list may report one choice more than once).</summary>
		protected void RaiseEditValueChanged()
		{
			if(link == null || filling)
			{
				return;
			}
			object value = EditValue;
			if(Equals(value, lastValue))
			{
				return;
			}
			lastValue = value;
			link.RaiseEditValueChanged(EditValueChanged);
		}
	}

	/// <summary>A combo box of Properties.Items; EditValue is the chosen item, or the typed text.</summary>
	public class ComboBoxEdit : ComboBoxEditorBase<RepositoryItemComboBox>
	{
		public ComboBoxEdit()
			: base(new RepositoryItemComboBox())
		{
		}

		[Bindable(true)]
		public override object EditValue
		{
			get { return SelectedItem ?? (string.IsNullOrEmpty(Text) ? null : Text); }
			set
			{
				int index = value == null ? -1 : Items.IndexOf(value);
				if(index < 0 && value != null)
				{
					index = Items.Cast<object>().ToList().FindIndex(item => Convert.ToString(item) == Convert.ToString(value));
				}
				SelectedIndex = index;
				if(index < 0 && DropDownStyle == ComboBoxStyle.DropDown)
				{
					Text = value == null ? string.Empty : Convert.ToString(value);
				}
			}
		}

		protected override void FillList()
		{
			Items.Clear();
			Items.AddRange(Properties.Items.ToArray());
			AutoCompleteMode = Properties.AutoComplete && DropDownStyle == ComboBoxStyle.DropDown ? AutoCompleteMode.Append : AutoCompleteMode.None;
			AutoCompleteSource = AutoCompleteMode == AutoCompleteMode.None ? AutoCompleteSource.None : AutoCompleteSource.ListItems;
		}
	}

	/// <summary>A combo box of image-combo items; EditValue is the chosen item's Value.</summary>
	public class ImageComboBoxEdit : ComboBoxEditorBase<RepositoryItemImageComboBox>
	{
		public ImageComboBoxEdit()
			: base(new RepositoryItemImageComboBox())
		{
		}

		[Bindable(true)]
		public override object EditValue
		{
			get
			{
				var item = SelectedItem as ImageComboBoxItem;
				return item != null ? item.Value : null;
			}
			set { SelectedItem = Properties.Items.GetItem(value); }
		}

		protected override void FillList()
		{
			Items.Clear();
			Items.AddRange(Properties.Items.Cast<object>().ToArray());
		}
	}

	/// <summary>
	/// A combo box over Properties.DataSource showing DisplayMember; EditValue is the chosen row's
	/// ValueMember. CustomDisplayText may replace each text shown.
	/// </summary>
	public class LookUpEdit : ComboBoxEditorBase<RepositoryItemLookUpEdit>
	{
		public LookUpEdit()
			: base(new RepositoryItemLookUpEdit())
		{
			FormattingEnabled = true;
			// Its own binding context: lookups over one data source don't move each other's choice.
			BindingContext = new BindingContext();
		}

		/// <summary>Asked for the text shown for each value (the item's CustomDisplayText is asked too).</summary>
		public event CustomDisplayTextEventHandler CustomDisplayText;

		[Bindable(true)]
		public override object EditValue
		{
			get { return SelectedIndex < 0 ? null : SelectedValue; }
			set
			{
				if(value == null || value is DBNull || DataSource == null)
				{
					SelectedIndex = -1;
					return;
				}
				var row = Properties.GetRowByValue(value);
				SelectedIndex = row == null ? -1 : Items.IndexOf(row);
			}
		}

		protected override void FillList()
		{
			var source = Properties.DataSource;
			if(!ReferenceEquals(DataSource, source))
			{
				DataSource = null;
				if(source != null)
				{
					DataSource = source;
				}
			}
			if(source != null)
			{
				DisplayMember = Properties.DisplayMember;
				ValueMember = Properties.ValueMember;
			}
			MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
		}

		protected override void OnFormat(ListControlConvertEventArgs e)
		{
			base.OnFormat(e);
			object value = RepositoryItemLookUpEditBase.GetMember(e.ListItem, Properties.ValueMember);
			var args = new CustomDisplayTextEventArgs(value, Convert.ToString(e.Value));
			var handler = CustomDisplayText;
			if(handler != null)
			{
				handler(this, args);
			}
			e.Value = Properties.RaiseCustomDisplayText(value, args.DisplayText);
		}
	}

	/// <summary>A combo box of the installed font families; EditValue is the chosen family name.</summary>
	public class FontEdit : ComboBoxEditorBase<RepositoryItemFontEdit>
	{
		public FontEdit()
			: base(new RepositoryItemFontEdit())
		{
		}

		[Bindable(true)]
		public override object EditValue
		{
			get { return SelectedItem as string ?? (string.IsNullOrEmpty(Text) ? null : Text); }
			set
			{
				string name = value is Font ? ((Font)value).FontFamily.Name : Convert.ToString(value);
				SelectedIndex = Items.IndexOf(name);
			}
		}

		protected override void FillList()
		{
			if(Items.Count == 0)
			{
				using(var fonts = new InstalledFontCollection())
				{
					Items.AddRange(fonts.Families.Select(family => (object)family.Name).ToArray());
				}
			}
		}
	}
}
