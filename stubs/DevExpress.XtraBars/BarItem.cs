// Stand-in for the DevExpress bar items (DevExpress.XtraBars.BarItem, BarItemLink, ItemClickEventArgs,
// BarShortcut), a third-party library no registry serves. An item is shown through its links: each link
// on a bar, menu or ribbon group gets a Windows Forms ToolStripItem that carries the item's caption,
// glyph, enabled state, visibility and tool tip, and whose click raises the item's ItemClick (and that of
// the bar manager or ribbon holding it).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link)
		{
			Item = item;
			Link = link;
		}

		public BarItem Item { get; private set; }

		public BarItemLink Link { get; private set; }
	}

	/// <summary>A key combination that clicks an item.</summary>
	public class BarShortcut
	{
		public BarShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; private set; }
	}

	/// <summary>What holds items and hears their clicks: a bar manager or a ribbon.</summary>
	internal interface IBarItemOwner
	{
		void OnItemClick(ItemClickEventArgs e);
	}

	[ToolboxItem(false)]
	public class BarItem : Component
	{
		private string caption = string.Empty;
		private Image glyph;
		private Image largeGlyph;
		private bool enabled = true;
		private BarItemVisibility visibility = BarItemVisibility.Always;
		private SuperToolTip superTip;
		private string shortcutKeyDisplayString = string.Empty;
		private BarItemPaintStyle paintStyle;
		internal readonly List<BarItemLink> links = new List<BarItemLink>();

		public string Name { get; set; }

		public int Id { get; set; }

		public object Tag { get; set; }

		public int ImageIndex { get; set; } = -1;

		public BarShortcut ItemShortcut { get; set; }

		internal IBarItemOwner Owner { get; set; }

		public BarManager Manager
		{
			get { return Owner as BarManager; }
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; UpdateLinks(); }
		}

		public Image Glyph
		{
			get { return glyph; }
			set { glyph = value; UpdateLinks(); }
		}

		public Image LargeGlyph
		{
			get { return largeGlyph; }
			set { largeGlyph = value; UpdateLinks(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; UpdateLinks(); }
		}

		public BarItemVisibility Visibility
		{
			get { return visibility; }
			set { visibility = value; UpdateLinks(); }
		}

		public SuperToolTip SuperTip
		{
			get { return superTip; }
			set
			{
				if(superTip != null)
				{
					superTip.Changed -= SuperTipChanged;
				}
				superTip = value;
				if(superTip != null)
				{
					superTip.Changed += SuperTipChanged;
				}
				UpdateLinks();
			}
		}

		public string ShortcutKeyDisplayString
		{
			get { return shortcutKeyDisplayString; }
			set { shortcutKeyDisplayString = value ?? string.Empty; UpdateLinks(); }
		}

		public BarItemPaintStyle PaintStyle
		{
			get { return paintStyle; }
			set { paintStyle = value; UpdateLinks(); }
		}

		public event ItemClickEventHandler ItemClick;

		public event ItemClickEventHandler ItemPress;

		/// <summary>Clicks the item as its first link would.</summary>
		internal void PerformClick()
		{
			OnClick(links.Count > 0 ? links[0] : null);
		}

		/// <summary>Whether the item's visibility lets it show at run time.</summary>
		internal bool IsShown
		{
			get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; }
		}

		/// <summary>Makes the Windows Forms item of a link: a menu item inside drop-down menus, else a bar button.</summary>
		internal virtual ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripItem strip = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			HookStripItem(strip, link);
			return strip;
		}

		internal void HookStripItem(ToolStripItem strip, BarItemLink link)
		{
			strip.Click += delegate { OnClick(link); };
			strip.MouseDown += delegate { OnPress(link); };
		}

		/// <summary>Copies the item's state onto a link's Windows Forms item.</summary>
		internal virtual void ApplyTo(ToolStripItem strip, BarItemLink link)
		{
			string text = link.Caption ?? caption;
			strip.Text = text;
			strip.Image = glyph ?? largeGlyph;
			bool inMenu = strip is ToolStripMenuItem;
			strip.DisplayStyle = strip.Image == null ? ToolStripItemDisplayStyle.Text
				: inMenu || paintStyle == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText
				: paintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
				: ToolStripItemDisplayStyle.Image;
			strip.Enabled = enabled;
			string tip = superTip != null && superTip.Items.Count > 0 ? superTip.ToString() : text;
			strip.ToolTipText = tip;
			var menuItem = strip as ToolStripMenuItem;
			if(menuItem != null)
			{
				menuItem.ShortcutKeyDisplayString = shortcutKeyDisplayString.Length > 0 ? shortcutKeyDisplayString : null;
			}
		}

		internal void UpdateLinks()
		{
			foreach(BarItemLink link in links.ToArray())
			{
				link.Update();
			}
		}

		private void SuperTipChanged(object sender, EventArgs e)
		{
			UpdateLinks();
		}

		/// <summary>A click on a link: raises ItemClick on the item and then on its owner.</summary>
		internal virtual void OnClick(BarItemLink link)
		{
			if(!enabled)
			{
				return;
			}
			var args = new ItemClickEventArgs(this, link);
			ItemClick?.Invoke(Owner ?? (object)this, args);
			Owner?.OnItemClick(args);
		}

		internal void OnPress(BarItemLink link)
		{
			if(enabled)
			{
				ItemPress?.Invoke(Owner ?? (object)this, new ItemClickEventArgs(this, link));
			}
		}
	}

	/// <summary>One place an item shows in (a bar, a menu, a ribbon group), with its Windows Forms item.</summary>
	public class BarItemLink
	{
		private bool visible = true;
		private bool beginGroup;
		private ToolStripItem strip;
		private ToolStripSeparator separator;

		internal BarItemLink(BarItem item, bool beginGroup)
		{
			Item = item;
			this.beginGroup = beginGroup;
		}

		public BarItem Item { get; private set; }

		public bool BeginGroup
		{
			get { return beginGroup; }
			set { beginGroup = value; Update(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Update(); }
		}

		/// <summary>The caption the link shows instead of its item's (null: the item's).</summary>
		internal string Caption { get; set; }

		/// <summary>The width the link gives an edit item (0: the item's own).</summary>
		internal int Width { get; set; }

		/// <summary>Adds the link's Windows Forms item (and a separator when it begins a group) to a strip's items.</summary>
		internal void AddTo(ToolStripItemCollection items, bool inMenu)
		{
			Detach();
			if(!Item.links.Contains(this))
			{
				Item.links.Add(this);
			}
			separator = new ToolStripSeparator();
			items.Add(separator);
			strip = Item.CreateStripItem(this, inMenu);
			items.Add(strip);
			Update();
		}

		internal void Detach()
		{
			if(strip != null)
			{
				strip.Owner?.Items.Remove(strip);
				strip = null;
			}
			if(separator != null)
			{
				separator.Owner?.Items.Remove(separator);
				separator = null;
			}
		}

		internal ToolStripItem StripItem
		{
			get { return strip; }
		}

		internal void Update()
		{
			if(strip == null)
			{
				return;
			}
			bool shown = visible && Item.IsShown;
			Item.ApplyTo(strip, this);
			strip.Available = shown;
			separator.Available = shown && beginGroup && separator.Owner != null && separator.Owner.Items.IndexOf(separator) > 0;
		}
	}
}
