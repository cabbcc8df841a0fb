// Stand-in for the DevExpress layout control (DevExpress.XtraLayout.LayoutControl, LayoutControlGroup,
// LayoutControlItem, BaseLayoutItem and DevExpress.XtraLayout.Utils), a third-party library no registry
// serves. The layout control is a Windows Forms panel that places each item's control (and its caption
// label) at the item's designed location and size inside its group, scaled to the panel's size; a hidden
// item or group leaves its room to the visible item just above it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility
	{
		Always,
		Never,
		OnlyInCustomization,
		OnlyInRuntime
	}

	/// <summary>Space around an item's control, in the order left, top, right, bottom.</summary>
	public struct Padding
	{
		public Padding(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType
	{
		Default,
		SupportHorzAlignment,
		Custom
	}

	public class LayoutAppearanceCollection
	{
		internal LayoutAppearanceCollection()
		{
			DisabledLayoutGroupCaption = new AppearanceObject();
			DisabledLayoutItem = new AppearanceObject();
		}

		public AppearanceObject DisabledLayoutGroupCaption { get; private set; }

		public AppearanceObject DisabledLayoutItem { get; private set; }
	}

	[ToolboxItem(false)]
	public abstract class BaseLayoutItem : Component, ISupportInitialize
	{
		private LayoutVisibility visibility = LayoutVisibility.Always;
		private string text = string.Empty;

		public string Name { get; set; }

		public Point Location { get; set; }

		public Size Size { get; set; }

		public Size MinSize { get; set; }

		public Size MaxSize { get; set; }

		public SizeConstraintsType SizeConstraintsType { get; set; }

		public Utils.Padding Padding { get; set; }

		public Utils.Padding Spacing { get; set; }

		public bool TextVisible { get; set; } = true;

		public Locations TextLocation { get; set; }

		public Size TextSize { get; set; }

		public int TextToControlDistance { get; set; } = 5;

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; Owner?.PerformLayout(); }
		}

		public LayoutVisibility Visibility
		{
			get { return visibility; }
			set { visibility = value; Owner?.PerformLayout(); }
		}

		internal LayoutControl Owner { get; set; }

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit() { }

		internal bool IsShown
		{
			get { return visibility == LayoutVisibility.Always || visibility == LayoutVisibility.OnlyInRuntime; }
		}

		/// <summary>Places the item into bounds (in the layout control's coordinates), or hides it.</summary>
		internal abstract void Arrange(Rectangle bounds, bool shown);
	}

	public class LayoutControlItem : BaseLayoutItem
	{
		private Label caption;

		public Control Control { get; set; }

		public ContentAlignment ControlAlignment { get; set; }

		internal override void Arrange(Rectangle bounds, bool shown)
		{
			if(Control == null)
			{
				return;
			}
			bool showText = shown && TextVisible && Text.Length > 0;
			if(showText && caption == null && Owner != null)
			{
				caption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
				Owner.Controls.Add(caption);
			}
			if(caption != null)
			{
				caption.Visible = showText;
			}
			Control.Visible = shown;
			if(!shown)
			{
				return;
			}
			Rectangle inner = Rectangle.FromLTRB(bounds.Left + Padding.Left, bounds.Top + Padding.Top, bounds.Right - Padding.Right, bounds.Bottom - Padding.Bottom);
			// The caption always goes left of the control because TextLocation is never read,
			// whereas DevExpress can put it above, right or below.
			if(showText)
			{
				int textWidth = TextSize.Width > 0 ? TextSize.Width : caption.PreferredWidth;
				caption.Text = Text;
				caption.Bounds = new Rectangle(inner.Left, inner.Top, textWidth, Math.Min(inner.Height, Math.Max(TextSize.Height, caption.PreferredHeight)));
				inner = Rectangle.FromLTRB(inner.Left + textWidth + TextToControlDistance, inner.Top, inner.Right, inner.Bottom);
			}
			Control.Bounds = inner;
		}
	}

	public class LayoutControlGroup : BaseLayoutItem
	{
		public LayoutControlGroup()
		{
			Items = new List<BaseLayoutItem>();
		}

		public List<BaseLayoutItem> Items { get; private set; }

		internal IEnumerable<BaseLayoutItem> AllItems()
		{
			foreach(BaseLayoutItem item in Items)
			{
				yield return item;
				var group = item as LayoutControlGroup;
				if(group != null)
				{
					foreach(BaseLayoutItem inner in group.AllItems())
					{
						yield return inner;
					}
				}
			}
		}

		/// <summary>Places the items at their designed spots scaled into bounds; hidden ones give their height to the visible one above.</summary>
		internal override void Arrange(Rectangle bounds, bool shown)
		{
			int designWidth = Math.Max(1, Items.Count > 0 ? Items.Max(item => item.Location.X + item.Size.Width) : Size.Width);
			int designHeight = Math.Max(1, Items.Count > 0 ? Items.Max(item => item.Location.Y + item.Size.Height) : Size.Height);
			double scaleX = (double)bounds.Width / designWidth;
			var spans = Items.ToDictionary(item => item, item => new Rectangle(item.Location, item.Size));
			foreach(BaseLayoutItem hidden in Items.Where(item => !item.IsShown))
			{
				Rectangle gap = spans[hidden];
				BaseLayoutItem above = Items.FirstOrDefault(item => item.IsShown && spans[item].Bottom == gap.Top && spans[item].Left < gap.Right && spans[item].Right > gap.Left);
				if(above != null)
				{
					Rectangle span = spans[above];
					spans[above] = new Rectangle(span.X, span.Y, span.Width, span.Height + gap.Height);
				}
			}
			double scaleY = (double)bounds.Height / designHeight;
			foreach(BaseLayoutItem item in Items)
			{
				Rectangle span = spans[item];
				int left = bounds.Left + (int)(span.Left * scaleX);
				int right = bounds.Left + (int)(span.Right * scaleX);
				int top = bounds.Top + (int)(span.Top * scaleY);
				int bottom = bounds.Top + (int)(span.Bottom * scaleY);
				// MaxSize caps an item here but MinSize is never applied, so a small panel can
				// squeeze an item below it, unlike DevExpress.
				if(item.MaxSize.Width > 0 && right - left > item.MaxSize.Width)
				{
					left = right - item.MaxSize.Width;
				}
				if(item.MaxSize.Height > 0 && bottom - top > item.MaxSize.Height)
				{
					top = bottom - item.MaxSize.Height;
				}
				item.Arrange(Rectangle.FromLTRB(left, top, right, bottom), shown && item.IsShown);
			}
		}
	}

	/// <summary>Also the style controller of the editors on it.</summary>
	public class LayoutControl : Panel, DevExpress.XtraEditors.IStyleController, ISupportInitialize
	{
		private LayoutControlGroup root;
		private readonly AppearanceObject styleAppearance = new AppearanceObject();

		AppearanceObject DevExpress.XtraEditors.IStyleController.Appearance
		{
			get { return styleAppearance; }
		}

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit() { }

		public LayoutControl()
		{
			Appearance = new LayoutAppearanceCollection();
		}

		public LayoutAppearanceCollection Appearance { get; private set; }

		public LayoutControlGroup Root
		{
			get { return root; }
			set { root = value; PerformLayout(); }
		}

		/// <summary>Lays the items out again from their designed places.</summary>
		public void SetDefaultLayout()
		{
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if(root == null)
			{
				return;
			}
			root.Owner = this;
			foreach(BaseLayoutItem item in root.AllItems())
			{
				item.Owner = this;
			}
			root.Arrange(ClientRectangle, true);
		}
	}
}
