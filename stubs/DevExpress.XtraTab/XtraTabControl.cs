// Stand-in for the DevExpress tab control (DevExpress.XtraTab.XtraTabControl, XtraTabPage), a third-party
// library no registry serves: a Windows Forms TabControl whose pages can be hidden (PageVisible) and keep
// their place; SelectedTabPage and SelectedTabPageIndex count every page, shown or hidden.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	[ToolboxItem(false)]
	public class XtraTabPage : TabPage
	{
		private bool pageVisible = true;

		public XtraTabPage()
		{
		}

		/// <summary>Whether the page's tab shows; a hidden page keeps its place among the pages.</summary>
		public bool PageVisible
		{
			get { return pageVisible; }
			set
			{
				pageVisible = value;
				Owner?.UpdatePageVisibility(this);
			}
		}

		internal XtraTabControl Owner { get; set; }
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
		private XtraTabPage pendingSelection;
		private bool initializing;

		/// <summary>The selected page (kept until EndInit when set while the control initializes).</summary>
		public XtraTabPage SelectedTabPage
		{
			get { return SelectedTab as XtraTabPage; }
			set
			{
				if(initializing || value == null || !TabPages.Contains(value))
				{
					pendingSelection = value;
					return;
				}
				SelectedTab = value;
			}
		}

		public int SelectedTabPageIndex
		{
			get { return pages.IndexOf(SelectedTabPage); }
			set
			{
				if(value >= 0 && value < pages.Count)
				{
					SelectedTabPage = pages[value];
				}
			}
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			foreach(XtraTabPage page in pages.ToArray())
			{
				UpdatePageVisibility(page);
			}
			if(pendingSelection != null)
			{
				SelectedTabPage = pendingSelection;
				pendingSelection = null;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			var page = e.Control as XtraTabPage;
			if(page != null && !pages.Contains(page))
			{
				pages.Add(page);
				page.Owner = this;
			}
		}

		internal void UpdatePageVisibility(XtraTabPage page)
		{
			if(initializing)
			{
				return;
			}
			bool shown = TabPages.Contains(page);
			if(page.PageVisible && !shown)
			{
				int index = pages.Take(pages.IndexOf(page)).Count(other => TabPages.Contains(other));
				TabPages.Insert(index, page);
			}
			else if(!page.PageVisible && shown)
			{
				TabPages.Remove(page);
			}
		}
	}
}
