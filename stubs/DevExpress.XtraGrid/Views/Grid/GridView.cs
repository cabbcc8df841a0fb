// Stand-in for the DevExpress grid view (DevExpress.XtraGrid.Views.Grid.GridView, its options, enums and
// event arguments, and DevExpress.XtraGrid.Views.Grid.ViewInfo's GridHitInfo and GridCellInfo), a
// third-party library no registry serves. The grid view is a DataGridView in virtual mode: one grid
// column per shown view column (in VisibleIndex order, captions as headers), one grid row per row handle,
// plus the new item row when NewItemRowPosition is Bottom; the current cell is the focused row and column,
// clicks on headers sort when the view allows it, and RowStyle/CustomDrawCell shape the cells.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum NewItemRowPosition
	{
		None,
		Top,
		Bottom
	}

	public enum GroupFooterShowMode
	{
		Hidden,
		VisibleIfExpanded,
		VisibleAlways
	}

	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus,
		RowFullFocus
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

	/// <summary>Asks for the look of a row: a handler sets Appearance's colours and font.</summary>
	public class RowStyleEventArgs : EventArgs
	{
		public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
		{
			RowHandle = rowHandle;
			Appearance = appearance;
		}

		public int RowHandle { get; private set; }

		public AppearanceObject Appearance { get; private set; }
	}

	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

	public class InitNewRowEventArgs : EventArgs
	{
		public InitNewRowEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; private set; }
	}

	public class GridView : ColumnView
	{
		private bool redrawing;

		public GridView()
		{
			OptionsBehavior = new GridOptionsBehavior();
			OptionsCustomization = new GridOptionsCustomization();
			OptionsLayout = new GridOptionsLayout();
			OptionsMenu = new GridOptionsMenu();
			OptionsSelection = new GridOptionsSelection();
			OptionsView = new GridOptionsView();
			OptionsFilter = new GridOptionsFilter();
			Appearance = new GridViewAppearances();
			Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Grid.RowHeadersVisible = false;
			Grid.ColumnHeaderMouseClick += OnHeaderClick;
			// The focus rectangle is never drawn, whatever FocusRectStyle holds, unlike
			// DevExpress, which draws focus as that style asks.
			Grid.RowPrePaint += (sender, e) => e.PaintParts &= ~DataGridViewPaintParts.Focus;
		}

		public GridOptionsBehavior OptionsBehavior { get; private set; }

		public GridOptionsCustomization OptionsCustomization { get; private set; }

		public GridOptionsLayout OptionsLayout { get; private set; }

		public GridOptionsMenu OptionsMenu { get; private set; }

		public GridOptionsSelection OptionsSelection { get; private set; }

		public GridOptionsView OptionsView { get; private set; }

		public GridOptionsFilter OptionsFilter { get; private set; }

		public GridViewAppearances Appearance { get; private set; }

		public GroupFooterShowMode GroupFooterShowMode { get; set; }

		public DrawFocusRectStyle FocusRectStyle { get; set; }

		public event RowStyleEventHandler RowStyle;

		public event InitNewRowEventHandler InitNewRow;

		public int SelectedRowsCount
		{
			get { return GetSelectedRows().Length; }
		}

		/// <summary>The handles of the selected rows (the focused row when nothing else is selected).</summary>
		public int[] GetSelectedRows()
		{
			int[] rows = Grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).Where(IsValidRowHandle).OrderBy(index => index).ToArray();
			if(rows.Length == 0 && IsValidRowHandle(FocusedRowHandle))
			{
				rows = new[] { FocusedRowHandle };
			}
			return rows;
		}

		public void SelectRange(int startRowHandle, int endRowHandle)
		{
			int from = Math.Min(startRowHandle, endRowHandle);
			int to = Math.Max(startRowHandle, endRowHandle);
			for(int handle = from; handle <= to; handle++)
			{
				if(IsValidRowHandle(handle))
				{
					Grid.Rows[handle].Selected = true;
				}
			}
		}

		/// <summary>Scrolls so the row shows.</summary>
		public void MakeRowVisible(int rowHandle, bool invalidate)
		{
			int index = GridRowOf(rowHandle);
			if(index < 0 || index >= Grid.RowCount)
			{
				return;
			}
			if(!Grid.Rows[index].Displayed)
			{
				Grid.FirstDisplayedScrollingRowIndex = index;
			}
			if(invalidate)
			{
				Grid.InvalidateRow(index);
			}
		}

		/// <summary>No row of this view has detail rows.</summary>
		public bool IsMasterRowEmpty(int rowHandle)
		{
			return true;
		}

		/// <summary>What is at a point of the grid control: row, column, cell.</summary>
		public GridHitInfo CalcHitInfo(Point point)
		{
			DataGridView.HitTestInfo hit = Grid.HitTest(point.X, point.Y);
			var info = new GridHitInfo { HitPoint = point };
			// Only cells and row indicators are resolved. A point on a column header leaves Column
			// null and InRow false, whereas DevExpress reports the header's column.
			if(hit.Type == DataGridViewHitTestType.Cell)
			{
				info.RowHandle = HandleOfGridRow(hit.RowIndex);
				info.Column = ColumnOfGridColumn(hit.ColumnIndex);
				info.InRow = true;
			}
			else if(hit.Type == DataGridViewHitTestType.RowHeader)
			{
				info.RowHandle = HandleOfGridRow(hit.RowIndex);
				info.InRow = true;
			}
			return info;
		}

		internal override void OnInitNewRow(int rowHandle)
		{
			InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));
		}

		protected override bool CanEdit(GridColumn column)
		{
			return OptionsBehavior.Editable && base.CanEdit(column);
		}

		private bool ShowsNewItemRow
		{
			get { return OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.Editable && OptionsBehavior.AllowAddRows != DefaultBoolean.False; }
		}

		private int HandleOfGridRow(int gridRow)
		{
			if(gridRow < 0)
			{
				return GridControl.InvalidRowHandle;
			}
			return gridRow < RowCount ? gridRow : GridControl.NewItemRowHandle;
		}

		/// <summary>
		/// The new item row always follows the last data row here, even with
		/// NewItemRowPosition.Top, which DevExpress shows above the data rows.
		/// </summary>
		private int GridRowOf(int rowHandle)
		{
			return rowHandle == GridControl.NewItemRowHandle ? (ShowsNewItemRow ? RowCount : -1) : rowHandle;
		}

		private GridColumn ColumnOfGridColumn(int gridColumn)
		{
			return gridColumn >= 0 && gridColumn < Grid.Columns.Count ? Grid.Columns[gridColumn].Tag as GridColumn : null;
		}

		protected override void Redraw()
		{
			redrawing = true;
			try
			{
				List<GridColumn> shown = VisibleColumns.ToList();
				bool same = Grid.Columns.Count == shown.Count && shown.Select((column, i) => Grid.Columns[i].Tag == column).All(x => x);
				if(!same)
				{
					Grid.Columns.Clear();
					foreach(GridColumn column in shown)
					{
						DataGridViewColumn gridColumn = column.RealColumnEdit is RepositoryItemPictureEdit ? (DataGridViewColumn)new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom } : new DataGridViewTextBoxColumn();
						gridColumn.Tag = column;
						gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
						Grid.Columns.Add(gridColumn);
					}
				}
				foreach(DataGridViewColumn gridColumn in Grid.Columns)
				{
					var column = (GridColumn)gridColumn.Tag;
					gridColumn.HeaderText = column.DisplayCaption;
					gridColumn.Width = Math.Max(Math.Max(column.Width, column.MinWidth), 20);
					gridColumn.MinimumWidth = Math.Max(column.MinWidth, 2);
					if(column.MaxWidth > 0)
					{
						gridColumn.Width = Math.Min(gridColumn.Width, column.MaxWidth);
					}
					gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
						: column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
					gridColumn.DefaultCellStyle.WrapMode = column.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
				}
				if(Grid.Columns.Count > 0)
				{
					Grid.Columns[Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				}
				Grid.RowHeadersVisible = OptionsView.ShowIndicator;
				Grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
				Grid.MultiSelect = false;
				Grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
				int count = RowCount + (ShowsNewItemRow ? 1 : 0);
				if(Grid.Columns.Count == 0)
				{
					count = 0;
				}
				if(Grid.RowCount != count)
				{
					Grid.RowCount = count;
				}
				Grid.Invalidate();
			}
			finally
			{
				redrawing = false;
			}
		}

		protected override object GetCellText(int gridRow, int gridColumn)
		{
			GridColumn column = ColumnOfGridColumn(gridColumn);
			int handle = HandleOfGridRow(gridRow);
			if(column == null || !IsValidRowHandle(handle))
			{
				return null;
			}
			object display = CellDisplay(handle, column);
			if(Grid.Columns[gridColumn] is DataGridViewImageColumn && !(display is Image))
			{
				return null;
			}
			return display;
		}

		protected override void FormatCell(DataGridViewCellFormattingEventArgs e)
		{
			GridColumn column = ColumnOfGridColumn(e.ColumnIndex);
			int handle = HandleOfGridRow(e.RowIndex);
			if(column == null)
			{
				return;
			}
			var appearance = new AppearanceObject();
			RowStyle?.Invoke(this, new RowStyleEventArgs(handle, appearance));
			Color back = Pick(column.AppearanceCell.Options.UseBackColor, column.AppearanceCell.BackColor, Pick(appearance.Options.UseBackColor, appearance.BackColor, Color.Empty));
			Color fore = Pick(column.AppearanceCell.Options.UseForeColor, column.AppearanceCell.ForeColor, Pick(appearance.Options.UseForeColor, appearance.ForeColor, Color.Empty));
			Font font = column.AppearanceCell.Options.UseFont && column.AppearanceCell.Font != null ? column.AppearanceCell.Font
				: appearance.Options.UseFont ? appearance.Font : null;
			if(!back.IsEmpty)
			{
				e.CellStyle.BackColor = back;
			}
			if(!fore.IsEmpty)
			{
				e.CellStyle.ForeColor = fore;
			}
			if(font != null)
			{
				e.CellStyle.Font = font;
			}
		}

		private static Color Pick(bool use, Color color, Color fallback)
		{
			return use && !color.IsEmpty ? color : fallback;
		}

		protected override void PaintCell(DataGridViewCellPaintingEventArgs e)
		{
			GridColumn column = ColumnOfGridColumn(e.ColumnIndex);
			if(column == null || e.RowIndex < 0)
			{
				return;
			}
			int handle = HandleOfGridRow(e.RowIndex);
			RaiseCustomDrawCell(new RowCellCustomDrawEventArgs(handle, column, new GridCellInfo()));
		}

		private void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridColumn column = ColumnOfGridColumn(e.ColumnIndex);
			if(column == null || e.Button != MouseButtons.Left || !OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DefaultBoolean.True || column.OptionsColumn.AllowSort == DefaultBoolean.False)
			{
				return;
			}
			// Modifier keys are ignored, so each click sorts by this column alone. DevExpress adds
			// a sort column with Shift and clears one with Ctrl.
			ColumnSortOrder next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			foreach(GridColumn other in Columns.Where(other => other != column && other.SortOrder != ColumnSortOrder.None).ToList())
			{
				other.SortOrder = ColumnSortOrder.None;
			}
			SortInfo.Clear();
			column.SortOrder = next;
		}

		protected override void FocusGridRow(int rowHandle)
		{
			int index = GridRowOf(rowHandle);
			if(redrawing || index < 0 || index >= Grid.RowCount || Grid.Columns.Count == 0)
			{
				return;
			}
			int columnIndex = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : 0;
			if(Grid.CurrentCell == null || Grid.CurrentCell.RowIndex != index)
			{
				Grid.CurrentCell = Grid.Rows[index].Cells[columnIndex];
			}
		}

		protected override void FocusCell(int rowHandle, GridColumn column)
		{
			int index = GridRowOf(rowHandle);
			DataGridViewColumn gridColumn = Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if(index >= 0 && index < Grid.RowCount && gridColumn != null)
			{
				Grid.CurrentCell = Grid.Rows[index].Cells[gridColumn.Index];
			}
		}

		protected override GridColumn GetFocusedColumn()
		{
			return Grid.CurrentCell != null ? ColumnOfGridColumn(Grid.CurrentCell.ColumnIndex) : null;
		}

		protected override Rectangle GetCellBounds(int rowHandle, GridColumn column)
		{
			int index = GridRowOf(rowHandle);
			DataGridViewColumn gridColumn = Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			return index >= 0 && gridColumn != null ? Grid.GetCellDisplayRectangle(gridColumn.Index, index, false) : Rectangle.Empty;
		}

		protected override void SyncFocusFromGrid()
		{
			if(redrawing || Grid.CurrentCell == null)
			{
				return;
			}
			SetFocusFromGrid(HandleOfGridRow(Grid.CurrentCell.RowIndex));
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>What lies at a point of a grid view.</summary>
	public class GridHitInfo
	{
		public GridHitInfo()
		{
			RowHandle = GridControl.InvalidRowHandle;
		}

		public Point HitPoint { get; internal set; }

		public int RowHandle { get; internal set; }

		public GridColumn Column { get; internal set; }

		public bool InRow { get; internal set; }

	}

	/// <summary>The drawing information of a grid cell.</summary>
	public class GridCellInfo
	{
		internal GridCellInfo()
		{
		}

		/// <summary>Where the cell's detail expand button goes (empty: none; this stand-in draws none).</summary>
		public Rectangle CellButtonRect { get; set; }
	}
}
