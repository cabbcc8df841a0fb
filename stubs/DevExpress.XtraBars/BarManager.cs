// Stand-in for the DevExpress bar manager (DevExpress.XtraBars.BarManager, Bar, BarDockControl,
// StandaloneBarDockControl, PopupMenu), a third-party library no registry serves. Each bar is a Windows
// Forms ToolStrip built from its links when the manager's EndInit runs; it sits in the manager's top,
// bottom, left or right dock control or in its standalone dock control. The manager clicks the items
// whose ItemShortcut is pressed on its form, and a popup menu is a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarManager : Component, ISupportInitialize, IBarItemOwner
	{
		private Control form;
		private bool built;

		public BarManager()
		{
			Bars = new List<Bar>();
			DockControls = new List<BarDockControl>();
			Items = new List<BarItem>();
			RepositoryItems = new List<RepositoryItem>();
		}

		public BarManager(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public List<Bar> Bars { get; private set; }

		public List<BarDockControl> DockControls { get; private set; }

		public List<BarItem> Items { get; private set; }

		public List<RepositoryItem> RepositoryItems { get; private set; }

		public bool AllowCustomization { get; set; }

		public Bar MainMenu { get; set; }

		public int MaxItemId { get; set; }

		/// <summary>The form (or user control) the bars belong to; its keys are checked against the item shortcuts.</summary>
		public Control Form
		{
			get { return form; }
			set
			{
				if(form != null)
				{
					form.KeyDown -= FormKeyDown;
				}
				form = value;
				if(form != null)
				{
					var owner = form as Form;
					if(owner != null)
					{
						owner.KeyPreview = true;
					}
					form.KeyDown += FormKeyDown;
				}
			}
		}

		/// <summary>Raised after an item's own ItemClick, for every item of this manager.</summary>
		public event ItemClickEventHandler ItemClick;

		public void BeginInit()
		{
		}

		/// <summary>Builds the bars into their dock controls.</summary>
		public void EndInit()
		{
			BarDockStyle[] sides = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };
			int side = 0;
			foreach(BarDockControl dock in DockControls)
			{
				dock.Manager = this;
				if(!(dock is StandaloneBarDockControl) && side < sides.Length)
				{
					dock.SetSide(sides[side++]);
				}
			}
			foreach(BarItem item in Items)
			{
				item.Owner = this;
			}
			foreach(Bar bar in Bars)
			{
				bar.Manager = this;
				bar.Build();
			}
			built = true;
		}

		void IBarItemOwner.OnItemClick(ItemClickEventArgs e)
		{
			ItemClick?.Invoke(this, e);
		}

		internal BarDockControl GetDockControl(BarDockStyle style)
		{
			return DockControls.FirstOrDefault(dock => !(dock is StandaloneBarDockControl) && dock.Side == style)
				?? DockControls.FirstOrDefault(dock => !(dock is StandaloneBarDockControl));
		}

		private void FormKeyDown(object sender, KeyEventArgs e)
		{
			if(!built || e.Handled)
			{
				return;
			}
			foreach(BarItem item in Items)
			{
				if(item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled && item.IsShown)
				{
					item.PerformClick();
					e.Handled = true;
					e.SuppressKeyPress = true;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Form = null;
			}
			base.Dispose(disposing);
		}
	}

	public class OptionsBar
	{
		public bool AllowQuickCustomization { get; set; } = true;

		public bool DisableCustomization { get; set; }

		public bool DrawDragBorder { get; set; } = true;

		public bool UseWholeRow { get; set; }

		public bool MultiLine { get; set; }
	}

	/// <summary>A tool bar: a ToolStrip showing the links of LinksPersistInfo.</summary>
	public class Bar
	{
		private BarDockStyle dockStyle = BarDockStyle.Top;
		private string text = string.Empty;
		private ToolStrip strip;
		private StandaloneBarDockControl standalone;

		public Bar()
		{
			OptionsBar = new OptionsBar();
			LinksPersistInfo = new LinksInfo();
		}

		public string BarName { get; set; }

		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

		public int DockCol { get; set; }

		public int DockRow { get; set; }

		public Point FloatLocation { get; set; }

		public Size FloatSize { get; set; }

		public int BarItemHorzIndent { get; set; }

		public int BarItemVertIndent { get; set; }

		public OptionsBar OptionsBar { get; private set; }

		public LinksInfo LinksPersistInfo { get; private set; }

		internal BarManager Manager { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; if(strip != null) { strip.Text = text; } }
		}

		public BarDockStyle DockStyle
		{
			get { return dockStyle; }
			set
			{
				if(dockStyle == value)
				{
					return;
				}
				dockStyle = value;
				Place();
				DockChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public StandaloneBarDockControl StandaloneBarDockControl
		{
			get { return standalone; }
			set { standalone = value; Place(); }
		}

		public event EventHandler DockChanged;

		internal void Build()
		{
			if(strip == null)
			{
				strip = new ToolStrip
				{
					GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden,
					Text = text,
					Stretch = OptionsBar.UseWholeRow || Manager != null && Manager.MainMenu == this,
					CanOverflow = true,
					ShowItemToolTips = true,
					Padding = new Padding(BarItemHorzIndent, BarItemVertIndent, 0, 0)
				};
			}
			Fill();
			Place();
		}

		private void Fill()
		{
			foreach(BarItemLink link in LinksPersistInfo.GetLinks(null))
			{
				link.Detach();
			}
			strip.Items.Clear();
			foreach(BarItemLink link in LinksPersistInfo.GetLinks(null))
			{
				if(link.Item.Owner == null)
				{
					link.Item.Owner = Manager;
				}
				link.AddTo(strip.Items, false);
			}
		}

		/// <summary>Puts the strip into the dock control of the bar's dock style.</summary>
		private void Place()
		{
			if(strip == null)
			{
				return;
			}
			BarDockControl target = dockStyle == BarDockStyle.Standalone && standalone != null ? standalone
				: Manager?.GetDockControl(dockStyle == BarDockStyle.Standalone ? BarDockStyle.Top : dockStyle);
			if(target == null || strip.Parent == target)
			{
				return;
			}
			var oldDock = strip.Parent as BarDockControl;
			target.AddStrip(strip);
			oldDock?.Relayout();
		}
	}

	/// <summary>The strip of a form edge that holds the bars docked there.</summary>
	[ToolboxItem(false)]
	public class BarDockControl : Panel
	{
		public BarDockControl()
		{
			Side = BarDockStyle.None;
			Appearance = new AppearanceObject();
		}

		public AppearanceObject Appearance { get; private set; }

		internal BarManager Manager { get; set; }

		internal BarDockStyle Side { get; private set; }

		internal void SetSide(BarDockStyle side)
		{
			Side = side;
			Dock = side == BarDockStyle.Top ? DockStyle.Top : side == BarDockStyle.Bottom ? DockStyle.Bottom
				: side == BarDockStyle.Left ? DockStyle.Left : DockStyle.Right;
			Relayout();
		}

		internal virtual void AddStrip(ToolStrip strip)
		{
			strip.Dock = Side == BarDockStyle.Left ? DockStyle.Left : Side == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
			if(Side == BarDockStyle.Left || Side == BarDockStyle.Right)
			{
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			}
			Controls.Add(strip);
			strip.SizeChanged += delegate { Relayout(); };
			Relayout();
		}

		/// <summary>Sizes an edge strip to the bars it holds (nothing when it holds none).</summary>
		internal virtual void Relayout()
		{
			var strips = Controls.OfType<ToolStrip>().ToList();
			if(Side == BarDockStyle.Left || Side == BarDockStyle.Right)
			{
				Width = strips.Sum(strip => strip.Width);
			}
			else if(Side != BarDockStyle.None)
			{
				Height = strips.Sum(strip => strip.Height);
			}
		}
	}

	/// <summary>A dock control placed anywhere on the form; its bars fill it.</summary>
	[ToolboxItem(false)]
	public class StandaloneBarDockControl : BarDockControl
	{
		internal override void AddStrip(ToolStrip strip)
		{
			strip.Dock = DockStyle.Fill;
			Controls.Add(strip);
		}

		internal override void Relayout()
		{
		}
	}

	/// <summary>A context menu of links, shown with ShowPopup.</summary>
	public class PopupMenu : Component, ISupportInitialize
	{
		private ContextMenuStrip menu;

		public PopupMenu()
		{
			LinksPersistInfo = new LinksInfo();
			ItemLinks = new BarItemLinkCollection();
		}

		public PopupMenu(IContainer container)
			: this()
		{
			container.Add(this);
		}

		public string Name { get; set; }

		public BarManager Manager { get; set; }

		public LinksInfo LinksPersistInfo { get; private set; }

		public BarItemLinkCollection ItemLinks { get; private set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Shows the menu at a screen point.</summary>
		public void ShowPopup(Point point)
		{
			BuildMenu().Show(point);
		}

		internal ContextMenuStrip BuildMenu()
		{
			if(menu == null)
			{
				menu = new ContextMenuStrip { ShowItemToolTips = true };
			}
			foreach(BarItemLink link in LinksPersistInfo.GetLinks(ItemLinks))
			{
				link.Detach();
			}
			menu.Items.Clear();
			foreach(BarItemLink link in LinksPersistInfo.GetLinks(ItemLinks))
			{
				if(link.Item.Owner == null)
				{
					link.Item.Owner = OwnerOfItems;
				}
				link.AddTo(menu.Items, true);
			}
			return menu;
		}

		internal virtual IBarItemOwner OwnerOfItems
		{
			get { return Manager; }
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && menu != null)
			{
				menu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
