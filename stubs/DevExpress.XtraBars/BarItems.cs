// Stand-in for the DevExpress bar item kinds (DevExpress.XtraBars.BarButtonItem, BarCheckItem,
// BarEditItem, BarStaticItem, BarSubItem, BarListItem, BarButtonGroup), a third-party library no registry
// serves. Buttons are ToolStripButtons (menu items in drop-downs), check items toggle and raise
// CheckedChanged, edit items host the editor their repository item makes, sub items and lists drop down.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarButtonItem : BarItem
	{
	}

	public class BarCheckItem : BarItem
	{
		private bool isChecked;

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if(isChecked == value)
				{
					return;
				}
				isChecked = value;
				UpdateLinks();
				CheckedChanged?.Invoke(Owner ?? (object)this, new ItemClickEventArgs(this, links.Count > 0 ? links[0] : null));
			}
		}

		/// <summary>Whether the check button shows pressed: the same state as Checked.</summary>
		public bool Down
		{
			get { return Checked; }
			set { Checked = value; }
		}

		/// <summary>Raised whenever Checked changes, by a click or by code.</summary>
		public event ItemClickEventHandler CheckedChanged;

		internal override void ApplyTo(ToolStripItem strip, BarItemLink link)
		{
			base.ApplyTo(strip, link);
			var button = strip as ToolStripButton;
			if(button != null)
			{
				button.Checked = isChecked;
			}
			var menuItem = strip as ToolStripMenuItem;
			if(menuItem != null)
			{
				menuItem.Checked = isChecked;
			}
		}

		internal override void OnClick(BarItemLink link)
		{
			if(Enabled)
			{
				Checked = !isChecked;
			}
			base.OnClick(link);
		}
	}

	public class BarStaticItem : BarItem
	{
		/// <summary>
		/// Stored here but never drawn. In DevExpress, Border sets the border drawn around the
		/// static item.
		/// </summary>
		public BorderStyles Border { get; set; }

		public StringAlignment TextAlignment { get; set; }

		internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
		{
			var label = new ToolStripLabel();
			HookStripItem(label, link);
			return label;
		}

		internal override void ApplyTo(ToolStripItem strip, BarItemLink link)
		{
			base.ApplyTo(strip, link);
			strip.DisplayStyle = strip.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
			strip.TextAlign = TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight
				: TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
		}
	}

	/// <summary>An item that shows an editor (track bar, combo box, colour or font picker ...) made from Edit.</summary>
	public class BarEditItem : BarItem
	{
		private RepositoryItem edit;
		private object editValue;
		private bool settingEditors;
		private readonly List<BaseEdit> editors = new List<BaseEdit>();

		public RepositoryItem Edit
		{
			get { return edit; }
			set { edit = value; }
		}

		public int EditHeight { get; set; }

		public HorzAlignment CaptionAlignment { get; set; }

		/// <summary>Setting it raises EditValueChanged, also when the value is the same.</summary>
		public object EditValue
		{
			get { return editValue; }
			set
			{
				editValue = value;
				settingEditors = true;
				try
				{
					foreach(BaseEdit editor in editors)
					{
						if(!Equals(editor.EditValue, value))
						{
							editor.EditValue = value;
						}
					}
				}
				finally
				{
					settingEditors = false;
				}
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler EditValueChanged;

		internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
		{
			BaseEdit editor = edit != null ? edit.CreateEditor() : new TextEdit();
			var control = (Control)editor;
			if(editValue != null)
			{
				editor.EditValue = editValue;
			}
			editor.EditValueChanged += delegate
			{
				if(!settingEditors)
				{
					EditValue = editor.EditValue;
				}
			};
			control.MouseDown += delegate { OnPress(link); };
			editors.Add(editor);
			control.Disposed += delegate { editors.Remove(editor); };

			var panel = new Panel { BackColor = Color.Transparent, Margin = new Padding(1, 0, 1, 0) };
			var label = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft };
			control.Dock = DockStyle.Fill;
			panel.Controls.Add(control);
			panel.Controls.Add(label);
			var host = new ToolStripControlHost(panel) { AutoSize = false };
			int width = link.Width > 0 ? link.Width : 100;
			int height = EditHeight > 0 ? EditHeight : Math.Max(control.PreferredSize.Height, 22);
			host.Size = new Size(width, height);
			panel.MinimumSize = host.Size;
			host.Tag = label;
			return host;
		}

		internal override void ApplyTo(ToolStripItem strip, BarItemLink link)
		{
			strip.Enabled = Enabled;
			string tip = SuperTip != null && SuperTip.Items.Count > 0 ? SuperTip.ToString() : Caption;
			strip.ToolTipText = tip;
			var label = strip.Tag as Label;
			if(label != null)
			{
				label.Text = PaintStyle == BarItemPaintStyle.CaptionGlyph || Glyph == null ? Caption : string.Empty;
				label.Image = Glyph;
				label.Visible = label.Text.Length > 0 || label.Image != null;
				if(label.Image != null)
				{
					label.Padding = new Padding(label.Image.Width + 2, 0, 0, 0);
				}
				int width = link.Width > 0 ? link.Width : 100;
				var host = (ToolStripControlHost)strip;
				host.Control.MinimumSize = new Size(width + (label.Visible ? label.PreferredWidth : 0), host.Control.MinimumSize.Height);
				strip.Width = host.Control.MinimumSize.Width;
			}
		}
	}

	/// <summary>A drop-down holding the items of its links.</summary>
	public class BarSubItem : BarItem
	{
		public BarSubItem()
		{
			LinksPersistInfo = new LinksInfo();
		}

		public LinksInfo LinksPersistInfo { get; private set; }

		internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripDropDownItem strip = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			strip.MouseDown += delegate { OnPress(link); };
			strip.DropDownOpening += delegate { OnClick(link); };
			foreach(BarItemLink child in LinksPersistInfo.GetLinks(null))
			{
				child.AddTo(strip.DropDownItems, true);
			}
			return strip;
		}
	}

	/// <summary>A drop-down listing Strings; choosing one clicks the item.</summary>
	public class BarListItem : BarItem
	{
		public BarListItem()
		{
			Strings = new List<object>();
		}

		public List<object> Strings { get; private set; }

		internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripDropDownItem strip = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			strip.DropDownOpening += delegate
			{
				strip.DropDownItems.Clear();
				foreach(object text in Strings)
				{
					var entry = new ToolStripMenuItem(Convert.ToString(text));
					entry.Click += delegate { OnClick(link); };
					strip.DropDownItems.Add(entry);
				}
			};
			strip.DropDownItems.Add(new ToolStripMenuItem());
			return strip;
		}
	}

	/// <summary>Items shown side by side as one group.</summary>
	public class BarButtonGroup : BarItem
	{
		public BarButtonGroup()
		{
			ItemLinks = new BarItemLinkCollection();
		}

		public BarItemLinkCollection ItemLinks { get; private set; }

		/// <summary>
		/// The group's links are put in a drop-down here, whereas DevExpress shows a
		/// BarButtonGroup's items side by side in the bar.
		/// </summary>
		internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
		{
			var strip = new ToolStripDropDownButton();
			foreach(BarItemLink child in ItemLinks)
			{
				child.AddTo(strip.DropDownItems, true);
			}
			return strip;
		}
	}
}
