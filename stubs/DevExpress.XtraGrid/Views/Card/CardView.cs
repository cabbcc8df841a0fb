// Stand-in for the DevExpress card view (DevExpress.XtraGrid.Views.Card.CardView and its options), a
// third-party library no registry serves. The card view shows the focused row as a card: a DataGridView
// with the card caption over two columns, one line per shown view column (field caption, value); values
// are edited in place with their column's repository item editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Card
{
	public class CardOptionsBehavior
	{
		public bool Editable { get; set; } = true;

		public bool AllowExpandCollapse { get; set; } = true;

		public bool AutoHorzWidth { get; set; }

		public bool FieldAutoHeight { get; set; }
	}

	public class CardOptionsView
	{
		public bool ShowCardExpandButton { get; set; } = true;

		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

		public bool ShowHorzScrollBar { get; set; } = true;

		public bool ShowLines { get; set; } = true;

		public bool ShowQuickCustomizeButton { get; set; } = true;

		public GridAnimationType AnimationType { get; set; }
	}

	public class CardViewAppearances
	{
		internal CardViewAppearances()
		{
			CardCaption = new AppearanceObject();
			FieldCaption = new AppearanceObject();
		}

		public AppearanceObject CardCaption { get; private set; }

		public AppearanceObject FieldCaption { get; private set; }
	}

	public class CardView : ColumnView
	{
		private List<GridColumn> fields = new List<GridColumn>();
		private bool redrawing;

		public CardView()
		{
			OptionsBehavior = new CardOptionsBehavior();
			OptionsView = new CardOptionsView();
			Appearance = new CardViewAppearances();
			Grid.RowHeadersVisible = false;
			Grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			Grid.MultiSelect = false;
			Grid.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable, Width = 110 });
			Grid.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
		}

		public CardOptionsBehavior OptionsBehavior { get; private set; }

		public CardOptionsView OptionsView { get; private set; }

		public CardViewAppearances Appearance { get; private set; }

		public int CardWidth { get; set; } = 200;

		public int MaximumCardColumns { get; set; } = -1;

		public int MaximumCardRows { get; set; } = -1;

		public int FocusedCardTopFieldIndex { get; set; }

		public ScrollVisibility VertScrollVisibility { get; set; }

		public string PaintStyleName { get; set; }

		/// <summary>The card caption: {0} is the record number, {1}... the shown fields' texts.</summary>
		public string CardCaptionFormat { get; set; } = "{0}";

		public string GetCardCaption(int rowHandle)
		{
			if(!IsValidRowHandle(rowHandle))
			{
				return string.Empty;
			}
			var args = new List<object> { rowHandle + 1 };
			args.AddRange(fields.Select(column => (object)GetRowCellDisplayText(rowHandle, column)));
			try
			{
				return string.Format(CardCaptionFormat, args.ToArray());
			}
			catch(FormatException)
			{
				return CardCaptionFormat;
			}
		}

		protected override bool CanEdit(GridColumn column)
		{
			return OptionsBehavior.Editable && base.CanEdit(column);
		}

		protected override void OnFocusedRowChanged()
		{
			UpdateCaption();
			Grid.Invalidate();
		}

		private void UpdateCaption()
		{
			Grid.Columns[1].HeaderText = GetCardCaption(FocusedRowHandle);
			Grid.ColumnHeadersDefaultCellStyle.BackColor = Appearance.CardCaption.Options.UseBackColor ? Appearance.CardCaption.BackColor : Grid.ColumnHeadersDefaultCellStyle.BackColor;
		}

		protected override void Redraw()
		{
			redrawing = true;
			try
			{
				fields = VisibleColumns.ToList();
				int count = IsValidRowHandle(FocusedRowHandle) || RowCount > 0 ? fields.Count : 0;
				if(Grid.RowCount != count)
				{
					Grid.RowCount = count;
				}
				Grid.Columns[0].DefaultCellStyle.BackColor = Appearance.FieldCaption.Options.UseBackColor ? Appearance.FieldCaption.BackColor : SystemColors.Control;
				Grid.Columns[1].DefaultCellStyle.WrapMode = OptionsBehavior.FieldAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
				Grid.AutoSizeRowsMode = OptionsBehavior.FieldAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
				UpdateCaption();
				Grid.Invalidate();
			}
			finally
			{
				redrawing = false;
			}
		}

		protected override object GetCellText(int gridRow, int gridColumn)
		{
			if(gridRow < 0 || gridRow >= fields.Count)
			{
				return null;
			}
			GridColumn column = fields[gridRow];
			if(gridColumn == 0)
			{
				return column.DisplayCaption;
			}
			object display = IsValidRowHandle(FocusedRowHandle) ? CellDisplay(FocusedRowHandle, column) : null;
			// A picture value shows as an empty cell in this stub, whereas DevExpress draws the
			// image in the card with the column's editor.
			return display is Image ? null : display;
		}

		protected override void FocusGridRow(int rowHandle)
		{
			Grid.Invalidate();
		}

		protected override void FocusCell(int rowHandle, GridColumn column)
		{
			int index = fields.IndexOf(column);
			if(index >= 0 && index < Grid.RowCount)
			{
				Grid.CurrentCell = Grid.Rows[index].Cells[1];
			}
		}

		protected override GridColumn GetFocusedColumn()
		{
			return Grid.CurrentCell != null && Grid.CurrentCell.RowIndex < fields.Count ? fields[Grid.CurrentCell.RowIndex] : null;
		}

		protected override Rectangle GetCellBounds(int rowHandle, GridColumn column)
		{
			int index = fields.IndexOf(column);
			return rowHandle == FocusedRowHandle && index >= 0 ? Grid.GetCellDisplayRectangle(1, index, false) : Rectangle.Empty;
		}

		protected override void SyncFocusFromGrid()
		{
			if(!redrawing && Grid.CurrentCell != null && Grid.CurrentCell.ColumnIndex == 0 && Grid.CurrentCell.RowIndex < Grid.RowCount)
			{
				Grid.CurrentCell = Grid.Rows[Grid.CurrentCell.RowIndex].Cells[1];
			}
		}
	}
}
