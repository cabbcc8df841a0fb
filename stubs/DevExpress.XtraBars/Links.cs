// Stand-in for the DevExpress bar link lists (DevExpress.XtraBars.LinkPersistInfo, LinksInfo,
// BarItemLinkCollection), a third-party library no registry serves: the designer's lists of the items a
// bar, menu or ribbon group shows, each entry a link with its own visibility and group start.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraBars
{
	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item)
			: this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			Link = new BarItemLink(item, beginGroup);
		}

		/// <summary>A link with user-defined values: the caption and width are taken when userDefines names them.</summary>
		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool keep, int width)
			: this(item, beginGroup)
		{
			Link.Visible = visible;
			if((userDefines & BarLinkUserDefines.Caption) != 0)
			{
				Link.Caption = caption;
			}
			if((userDefines & BarLinkUserDefines.Width) != 0)
			{
				Link.Width = width;
			}
		}

		public LinkPersistInfo(BarLinkUserDefines userDefines, bool keep, BarItem item, bool beginGroup)
			: this(item, beginGroup)
		{
		}

		public BarItem Item { get; private set; }

		/// <summary>The link this entry puts on its bar or menu.</summary>
		public BarItemLink Link { get; private set; }

	}

	public class LinksInfo : Collection<LinkPersistInfo>
	{
		public void AddRange(LinkPersistInfo[] infos)
		{
			foreach(LinkPersistInfo info in infos)
			{
				Add(info);
			}
		}

		/// <summary>The links of these entries followed by those of ItemLinks (when given).</summary>
		internal IEnumerable<BarItemLink> GetLinks(BarItemLinkCollection itemLinks)
		{
			IEnumerable<BarItemLink> links = this.Select(info => info.Link);
			return itemLinks == null ? links : links.Concat(itemLinks);
		}
	}

	public class BarItemLinkCollection : Collection<BarItemLink>
	{
		/// <summary>Raised when a link is added or removed.</summary>
		internal event EventHandler Changed;

		public BarItemLink Add(BarItem item)
		{
			return Add(item, false);
		}

		public BarItemLink Add(BarItem item, bool beginGroup)
		{
			var link = new BarItemLink(item, beginGroup);
			Add(link);
			return link;
		}

		public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool keep)
		{
			return Add(item, beginGroup);
		}

		protected override void InsertItem(int index, BarItemLink item)
		{
			base.InsertItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void RemoveItem(int index)
		{
			this[index].Detach();
			base.RemoveItem(index);
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
