// Stand-in for the DevExpress ribbon (DevExpress.XtraBars.Ribbon.RibbonForm, RibbonControl, RibbonPage,
// RibbonPageGroup, RibbonStatusBar, ApplicationMenu), a third-party library no registry serves. The ribbon
// is a Windows Forms panel at the top of its form: a quick-access ToolStrip (with the application menu's
// drop-down) over a TabControl holding one tab per page, each page showing its groups as captioned boxes
// of ToolStrip items. Item clicks raise the item's ItemClick and then the ribbon's.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
	public class RibbonForm : XtraForm
	{
		public RibbonControl Ribbon { get; set; }

		public RibbonStatusBar StatusBar { get; set; }
	}

	public class RibbonQuickAccessToolbar
	{
		internal RibbonQuickAccessToolbar()
		{
			ItemLinks = new BarItemLinkCollection();
		}

		public BarItemLinkCollection ItemLinks { get; private set; }
	}

	[ToolboxItem(false)]
	public class RibbonControl : Control, ISupportInitialize, IBarItemOwner
	{
		private readonly ToolStrip toolbarStrip;
		private readonly TabControl tabs;
		private readonly ToolStripDropDownButton applicationButton;
		private string applicationCaption = string.Empty;
		private string applicationDocumentCaption = string.Empty;

		public RibbonControl()
		{
			Items = new List<BarItem>();
			Pages = new List<RibbonPage>();
			RepositoryItems = new List<RepositoryItem>();
			Toolbar = new RibbonQuickAccessToolbar();
			ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem" };

			toolbarStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, ShowItemToolTips = true };
			applicationButton = new ToolStripDropDownButton { DisplayStyle = ToolStripItemDisplayStyle.Text, Text = "\u2630", ShowDropDownArrow = false };
			applicationButton.DropDownOpening += delegate
			{
				var menu = ApplicationButtonDropDownControl as PopupMenu;
				if(menu != null)
				{
					applicationButton.DropDown = menu.BuildMenu();
				}
			};
			applicationButton.DropDown = new ContextMenuStrip();
			tabs = new TabControl { Dock = DockStyle.Fill };
			Controls.Add(tabs);
			Controls.Add(toolbarStrip);
			Dock = DockStyle.Top;
			Height = 150;
		}

		public List<BarItem> Items { get; private set; }

		public List<RibbonPage> Pages { get; private set; }

		public List<RepositoryItem> RepositoryItems { get; private set; }

		public RibbonQuickAccessToolbar Toolbar { get; private set; }

		public BarButtonItem ExpandCollapseItem { get; private set; }

		public int MaxItemId { get; set; }

		/// <summary>The application menu (a PopupMenu) the application button drops down.</summary>
		public object ApplicationButtonDropDownControl { get; set; }

		public RibbonStatusBar StatusBar { get; set; }

		public string ApplicationCaption
		{
			get { return applicationCaption; }
			set { applicationCaption = value ?? string.Empty; }
		}

		/// <summary>The document's caption, shown beside the application button.</summary>
		public string ApplicationDocumentCaption
		{
			get { return applicationDocumentCaption; }
			set { applicationDocumentCaption = value ?? string.Empty; applicationButton.ToolTipText = applicationDocumentCaption; UpdateCaptionLabel(); }
		}

		/// <summary>Raised after an item's own ItemClick, for every item of this ribbon.</summary>
		public event ItemClickEventHandler ItemClick;

		public void BeginInit()
		{
		}

		/// <summary>Builds the quick-access toolbar and the pages from their links.</summary>
		public void EndInit()
		{
			// Unlike the DevExpress ribbon, which shows changes to pages and items as they are
			// made, this stub builds the toolbar and pages only here. Later changes to Pages or
			// Toolbar.ItemLinks show only after EndInit runs again.
			foreach(BarItem item in Items)
			{
				item.Owner = this;
			}
			toolbarStrip.Items.Clear();
			toolbarStrip.Items.Add(applicationButton);
			foreach(BarItemLink link in Toolbar.ItemLinks)
			{
				Own(link);
				link.AddTo(toolbarStrip.Items, false);
			}
			UpdateCaptionLabel();
			tabs.TabPages.Clear();
			foreach(RibbonPage page in Pages)
			{
				tabs.TabPages.Add(page.Build(this));
			}
		}

		internal void Own(BarItemLink link)
		{
			if(link.Item.Owner == null)
			{
				link.Item.Owner = this;
			}
		}

		private void UpdateCaptionLabel()
		{
			var label = toolbarStrip.Items.OfType<ToolStripLabel>().FirstOrDefault(item => item.Name == "documentCaption");
			if(label == null)
			{
				label = new ToolStripLabel { Name = "documentCaption", Alignment = ToolStripItemAlignment.Right };
				toolbarStrip.Items.Add(label);
			}
			label.Text = applicationDocumentCaption;
		}

		void IBarItemOwner.OnItemClick(ItemClickEventArgs e)
		{
			ItemClick?.Invoke(this, e);
		}
	}

	[ToolboxItem(false)]
	public class RibbonPage : Component
	{
		private string text = string.Empty;
		private TabPage tabPage;

		public RibbonPage()
		{
			Groups = new List<RibbonPageGroup>();
		}

		public List<RibbonPageGroup> Groups { get; private set; }

		public string Name { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; if(tabPage != null) { tabPage.Text = text; } }
		}

		internal TabPage Build(RibbonControl ribbon)
		{
			tabPage = new TabPage(text);
			var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
			foreach(RibbonPageGroup group in Groups)
			{
				flow.Controls.Add(group.Build(ribbon));
			}
			tabPage.Controls.Add(flow);
			return tabPage;
		}
	}

	[ToolboxItem(false)]
	public class RibbonPageGroup : Component
	{
		private string text = string.Empty;
		private bool visible = true;
		private GroupBox box;
		private ToolStrip strip;
		private RibbonControl ribbon;

		public RibbonPageGroup()
		{
			ItemLinks = new BarItemLinkCollection();
			ItemLinks.Changed += delegate { if(strip != null) { Fill(); } };
		}

		public BarItemLinkCollection ItemLinks { get; private set; }

		public string Name { get; set; }

		/// <summary>
		/// Ignored in this stub. In DevExpress, true shows a caption button in the group's corner.
		/// </summary>
		public bool ShowCaptionButton { get; set; } = true;

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; if(box != null) { box.Text = text; } }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; if(box != null) { box.Visible = visible; } }
		}

		internal Control Build(RibbonControl owner)
		{
			ribbon = owner;
			box = new GroupBox { Text = text, Visible = visible, Height = 80 };
			strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, ShowItemToolTips = true, CanOverflow = false };
			box.Controls.Add(strip);
			Fill();
			return box;
		}

		private void Fill()
		{
			strip.Items.Clear();
			foreach(BarItemLink link in ItemLinks)
			{
				ribbon.Own(link);
				link.AddTo(strip.Items, false);
			}
			int itemsWidth = strip.Items.Cast<ToolStripItem>().Where(item => item.Available).Sum(item => item.GetPreferredSize(Size.Empty).Width + item.Margin.Horizontal);
			box.Width = Math.Max(itemsWidth + 16, TextRenderer.MeasureText(text, box.Font).Width + 24);
		}
	}

	/// <summary>The status bar under a ribbon form.</summary>
	[ToolboxItem(false)]
	public class RibbonStatusBar : StatusStrip
	{
		public RibbonControl Ribbon { get; set; }
	}

	/// <summary>The menu the ribbon's application button drops down.</summary>
	public class ApplicationMenu : PopupMenu
	{
		public ApplicationMenu()
		{
		}

		public ApplicationMenu(IContainer container)
			: base(container)
		{
		}

		public RibbonControl Ribbon { get; set; }

		internal override IBarItemOwner OwnerOfItems
		{
			get { return (IBarItemOwner)Ribbon ?? Manager; }
		}
	}
}
