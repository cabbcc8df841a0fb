// Stand-in for the DevExpress grid control (DevExpress.XtraGrid.GridControl and its enums), a third-party
// library no registry serves. The grid control is a Windows Forms control that hosts the DataGridView of
// its main view and hands the data source (DataTable, DataView, BindingSource or list) to its views; the
// mouse, keyboard and drag events of the DataGridView are raised as the grid control's own.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
	public enum ColumnSortMode
	{
		Default,
		Value,
		DisplayText,
		Custom
	}

	public enum ColumnGroupInterval
	{
		Default,
		Value,
		Date,
		DateMonth,
		DateYear,
		DateRange,
		Alphabetical,
		DisplayText
	}

	/// <summary>The navigator's settings (kept; this stand-in shows no navigator).</summary>
	public class ControlNavigator
	{
		public string AccessibleDescription { get; set; }

		public string AccessibleName { get; set; }

		public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

		public AnchorStyles Anchor { get; set; }

		public Image BackgroundImage { get; set; }

		public ImageLayout BackgroundImageLayout { get; set; }

		public ImeMode ImeMode { get; set; }

		public Size MaximumSize { get; set; }

		public DevExpress.XtraEditors.NavigatorButtonsTextLocation TextLocation { get; set; }

		public string ToolTip { get; set; }

		public ToolTipIconType ToolTipIconType { get; set; }

		public string ToolTipTitle { get; set; }
	}

	public class GridControl : Control, ISupportInitialize
	{
		/// <summary>The row handle of a view's new item row.</summary>
		public const int NewItemRowHandle = -2147483647;

		/// <summary>The row handle of a view's auto filter row.</summary>
		internal const int AutoFilterRowHandle = -2147483646;

		/// <summary>The row handle that stands for no row.</summary>
		internal const int InvalidRowHandle = -2147483648;

		private object dataSource;
		private BaseView mainView;
		private bool initializing;

		public GridControl()
		{
			ViewCollection = new List<BaseView>();
			RepositoryItems = new List<RepositoryItem>();
			EmbeddedNavigator = new ControlNavigator();
			Size = new Size(400, 200);
		}

		public List<BaseView> ViewCollection { get; private set; }

		public List<RepositoryItem> RepositoryItems { get; private set; }

		public ControlNavigator EmbeddedNavigator { get; private set; }

		/// <summary>The view that shows the data.</summary>
		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				if(mainView == value)
				{
					return;
				}
				mainView?.Detach();
				mainView = value;
				if(mainView != null)
				{
					mainView.GridControl = this;
					if(!ViewCollection.Contains(mainView))
					{
						ViewCollection.Add(mainView);
					}
					if(!initializing)
					{
						mainView.Attach();
					}
				}
			}
		}

		/// <summary>The data the main view shows: a DataTable, DataView, BindingSource, IListSource or IList.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				if(!initializing)
				{
					mainView?.SetDataSource(value);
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
			if(mainView != null)
			{
				mainView.Attach();
				mainView.SetDataSource(dataSource);
			}
		}

		public void RefreshDataSource()
		{
			mainView?.SetDataSource(dataSource);
		}

		/// <summary>Hooks the view's DataGridView so its input events are raised as the grid control's.</summary>
		internal void Host(Control inner)
		{
			inner.Dock = DockStyle.Fill;
			inner.AllowDrop = AllowDrop;
			inner.Click += (sender, e) => OnClick(e);
			inner.DoubleClick += (sender, e) => OnDoubleClick(e);
			inner.MouseDown += (sender, e) => OnMouseDown(e);
			inner.MouseUp += (sender, e) => OnMouseUp(e);
			inner.MouseMove += (sender, e) => OnMouseMove(e);
			inner.KeyDown += (sender, e) => OnKeyDown(e);
			inner.DragEnter += (sender, e) => OnDragEnter(e);
			inner.DragOver += (sender, e) => OnDragOver(e);
			inner.DragDrop += (sender, e) => OnDragDrop(e);
			Controls.Add(inner);
		}

		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set
			{
				base.AllowDrop = value;
				foreach(Control inner in Controls)
				{
					inner.AllowDrop = value;
				}
			}
		}
	}
}
