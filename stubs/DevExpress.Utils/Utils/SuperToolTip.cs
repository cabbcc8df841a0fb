// Stand-in for the DevExpress rich tool tip (DevExpress.Utils.SuperToolTip and its items), a third-party
// library no registry serves: a list of titled and plain text items; Setup replaces them from setup
// arguments. Owners show ToString() as the tool tip text and listen to Changed.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Utils
{
	public class SuperToolTip
	{
		public SuperToolTip()
		{
			Items = new ToolTipItemCollection(this);
		}

		/// <summary>Raised when the items change.</summary>
		public event EventHandler Changed;

		public ToolTipItemCollection Items { get; private set; }

		/// <summary>Replaces the items with the title, contents and footer of the arguments that have text.</summary>
		public void Setup(SuperToolTipSetupArgs info)
		{
			Items.Clear();
			if(!string.IsNullOrEmpty(info.Title.Text))
			{
				Items.Add(info.Title);
			}
			if(!string.IsNullOrEmpty(info.Contents.Text))
			{
				Items.Add(info.Contents);
			}
			if(!string.IsNullOrEmpty(info.Footer.Text))
			{
				Items.Add(info.Footer);
			}
		}

		/// <summary>The items' texts, one a line.</summary>
		public override string ToString()
		{
			return string.Join(Environment.NewLine, Items.Select(item => item.Text).Where(text => !string.IsNullOrEmpty(text)));
		}

		internal void OnChanged()
		{
			var handler = Changed;
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}

	public class ToolTipItemCollection : Collection<BaseToolTipItem>
	{
		private readonly SuperToolTip owner;

		internal ToolTipItemCollection(SuperToolTip owner)
		{
			this.owner = owner;
		}

		/// <summary>Adds a plain item with the text.</summary>
		public ToolTipItem Add(string text)
		{
			var item = new ToolTipItem { Text = text };
			Add(item);
			return item;
		}

		protected override void InsertItem(int index, BaseToolTipItem item)
		{
			base.InsertItem(index, item);
			owner.OnChanged();
		}

		protected override void SetItem(int index, BaseToolTipItem item)
		{
			base.SetItem(index, item);
			owner.OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			owner.OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			owner.OnChanged();
		}
	}

	public abstract class BaseToolTipItem
	{
		public string Text { get; set; }
	}

	public class ToolTipItem : BaseToolTipItem
	{
	}

	public class ToolTipTitleItem : ToolTipItem
	{
	}

	/// <summary>The parts a SuperToolTip is set up from.</summary>
	public class SuperToolTipSetupArgs
	{
		public SuperToolTipSetupArgs()
		{
			Title = new ToolTipTitleItem();
			Contents = new ToolTipItem();
			Footer = new ToolTipTitleItem();
		}

		public ToolTipTitleItem Title { get; private set; }

		public ToolTipItem Contents { get; private set; }

		public ToolTipTitleItem Footer { get; private set; }
	}
}
