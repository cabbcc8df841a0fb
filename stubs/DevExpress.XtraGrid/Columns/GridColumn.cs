// Stand-in for the DevExpress grid columns (DevExpress.XtraGrid.Columns.GridColumn, GridColumnCollection,
// GridColumnSortInfo, ColumnFilterInfo, OptionsColumn), a third-party library no registry serves: a
// column names the field it shows (or is unbound and asks its view for values), its caption, place,
// sort order, filter, appearance and the repository item that shows and edits its values.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;

		public bool AllowFocus { get; set; } = true;

		public bool ReadOnly { get; set; }

		public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

		public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;

		public bool ShowCaption { get; set; } = true;

		public bool TabStop { get; set; } = true;
	}

	/// <summary>A filter in the plain criteria text 033 writes: [Field] &lt;&gt; 'x' AND [Field] NOT LIKE 'y%' ...</summary>
	public class ColumnFilterInfo
	{
		public ColumnFilterInfo()
			: this(string.Empty)
		{
		}

		public ColumnFilterInfo(string filterString)
		{
			FilterString = filterString ?? string.Empty;
		}

		public string FilterString { get; private set; }
	}

	[ToolboxItem(false)]
	public class GridColumn : Component
	{
		private string fieldName = string.Empty;
		private string caption = string.Empty;
		private bool visible = true;
		private int visibleIndex = -1;
		private RepositoryItem columnEdit;
		private RepositoryItem defaultEdit;
		private ColumnSortOrder sortOrder;
		private ColumnFilterInfo filterInfo = new ColumnFilterInfo();
		private int width = 75;

		public GridColumn()
		{
			AppearanceCell = new AppearanceObject();
			AppearanceHeader = new AppearanceObject();
			OptionsColumn = new OptionsColumn();
			DisplayFormat = new FormatInfo();
		}

		public string Name { get; set; }

		public object Tag { get; set; }

		public AppearanceObject AppearanceCell { get; private set; }

		public AppearanceObject AppearanceHeader { get; private set; }

		public OptionsColumn OptionsColumn { get; private set; }

		public FormatInfo DisplayFormat { get; private set; }

		public UnboundColumnType UnboundType { get; set; }

		public ColumnSortMode SortMode { get; set; }

		public ColumnGroupInterval GroupInterval { get; set; }

		public int MinWidth { get; set; }

		public int MaxWidth { get; set; }

		/// <summary>The view holding this column.</summary>
		public ColumnView View { get; internal set; }

		public string FieldName
		{
			get { return fieldName; }
			set { fieldName = value ?? string.Empty; Changed(); }
		}

		/// <summary>The header text (the field name when none is set).</summary>
		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; Changed(); }
		}

		internal string DisplayCaption
		{
			get { return caption.Length > 0 ? caption : fieldName; }
		}

		public bool Visible
		{
			get { return visible && visibleIndex >= 0; }
			set
			{
				visible = value;
				if(value && visibleIndex < 0)
				{
					visibleIndex = View != null ? View.Columns.Count(column => column.Visible) : 0;
				}
				else if(!value)
				{
					visibleIndex = -1;
				}
				Changed();
			}
		}

		/// <summary>The place among the shown columns; -1 hides the column.</summary>
		public int VisibleIndex
		{
			get { return visibleIndex; }
			set { visibleIndex = value; visible = value >= 0; Changed(); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; Changed(); }
		}

		public RepositoryItem ColumnEdit
		{
			get { return columnEdit; }
			set { columnEdit = value; Changed(); }
		}

		/// <summary>The repository item in force: ColumnEdit, else a text item of the column's own.</summary>
		public RepositoryItem RealColumnEdit
		{
			get
			{
				if(columnEdit != null)
				{
					return columnEdit;
				}
				return defaultEdit ?? (defaultEdit = new RepositoryItemTextEdit());
			}
		}

		public ColumnSortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; View?.OnSortChanged(this); }
		}

		public ColumnFilterInfo FilterInfo
		{
			get { return filterInfo; }
			set { filterInfo = value ?? new ColumnFilterInfo(); View?.RefreshData(); }
		}

		internal bool IsUnbound
		{
			get { return UnboundType != UnboundColumnType.Bound; }
		}

		private void Changed()
		{
			View?.OnColumnsChanged();
		}
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		private readonly ColumnView view;

		internal GridColumnCollection(ColumnView view)
		{
			this.view = view;
		}

		/// <summary>The column showing a field (by field name, else by name), or null.</summary>
		public GridColumn this[string fieldName]
		{
			get
			{
				return this.FirstOrDefault(column => string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
					?? this.FirstOrDefault(column => string.Equals(column.Name, fieldName, StringComparison.OrdinalIgnoreCase));
			}
		}

		public void AddRange(GridColumn[] columns)
		{
			foreach(GridColumn column in columns)
			{
				Add(column);
			}
		}

		protected override void InsertItem(int index, GridColumn item)
		{
			base.InsertItem(index, item);
			item.View = view;
			view.OnColumnsChanged();
		}

		protected override void RemoveItem(int index)
		{
			this[index].View = null;
			base.RemoveItem(index);
			view.OnColumnsChanged();
		}
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; private set; }

		public ColumnSortOrder SortOrder { get; private set; }
	}

	public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
	{
		private readonly ColumnView view;

		internal GridColumnSortInfoCollection(ColumnView view)
		{
			this.view = view;
		}

		public void AddRange(GridColumnSortInfo[] infos)
		{
			foreach(GridColumnSortInfo info in infos)
			{
				Add(info);
			}
		}

		protected override void InsertItem(int index, GridColumnSortInfo item)
		{
			base.InsertItem(index, item);
			item.Column.SortOrder = item.SortOrder;
		}
	}
}
