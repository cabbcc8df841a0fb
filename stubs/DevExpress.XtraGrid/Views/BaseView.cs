// Stand-in for the DevExpress grid views' base (DevExpress.XtraGrid.Views.Base.BaseView, ColumnView and
// their event arguments), a third-party library no registry serves. A column view reads its grid
// control's data source (DataTable, DataView, BindingSource, IListSource or IList) through the list's
// property descriptors: row handles number the rows as shown (after the columns' filters and sort
// orders), unbound columns ask CustomUnboundColumnData, and cells are edited with the editor their
// column's repository item makes, placed over the cell; CellValueChanging, CellValueChanged,
// FocusedRowChanged, RowUpdated and DoubleClick are raised as the user works in the grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	public enum GridAnimationType
	{
		Default,
		NeverAnimate,
		AnimateFocusedItem,
		AnimateAllContent
	}

	public enum ScrollVisibility
	{
		Never,
		Always,
		Auto
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }

		public object Value { get; private set; }
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	/// <summary>Asks for (IsGetData) or hands over (IsSetData) the value of an unbound column in a data row.</summary>
	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			IsGetData = isGetAction;
		}

		public GridColumn Column { get; private set; }

		public int ListSourceRowIndex { get; private set; }

		public object Value { get; set; }

		public bool IsGetData { get; private set; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
			DisplayText = displayText;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }

		public object Value { get; private set; }

		public string DisplayText { get; set; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int focusedRowHandle)
		{
			FocusedRowHandle = focusedRowHandle;
		}

		public int FocusedRowHandle { get; private set; }
	}

	public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

	public class RowObjectEventArgs : EventArgs
	{
		public RowObjectEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; private set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	/// <summary>Raised before a cell is drawn; a handler may change the cell's drawing information.</summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cell)
		{
			RowHandle = rowHandle;
			Column = column;
			Cell = cell;
		}

		public int RowHandle { get; private set; }

		public GridColumn Column { get; private set; }

		/// <summary>The drawing information of the cell (a GridCellInfo in grid views).</summary>
		public object Cell { get; private set; }
	}

	[ToolboxItem(false)]
	public abstract class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }

		public GridControl GridControl { get; set; }

		public BorderStyles BorderStyle { get; set; }

		/// <summary>
		/// BeginInit and EndInit do nothing here, unlike DevExpress, where the view holds back its
		/// updates between them while it is being initialized.
		/// </summary>
		public virtual void BeginInit()
		{
		}

		public virtual void EndInit()
		{
		}

		public abstract void RefreshData();

		internal abstract void Attach();

		internal abstract void Detach();

		internal abstract void SetDataSource(object dataSource);
	}

	/// <summary>A view of columns over the rows of the data source.</summary>
	public abstract class ColumnView : BaseView
	{
		private IList list;
		private PropertyDescriptorCollection properties;
		private List<int> order = new List<int>();
		private int focusedRowHandle = GridControl.InvalidRowHandle;
		private BaseEdit activeEditor;
		private int editorRow;
		private GridColumn editorColumn;
		private bool closingEditor;
		protected readonly DataGridView Grid;

		protected ColumnView()
		{
			Columns = new GridColumnCollection(this);
			SortInfo = new GridColumnSortInfoCollection(this);
			Grid = new DataGridView
			{
				VirtualMode = true,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				AutoGenerateColumns = false,
				MultiSelect = true,
				BackgroundColor = SystemColors.Window,
				BorderStyle = System.Windows.Forms.BorderStyle.None
			};
			Grid.CellValueNeeded += (sender, e) => e.Value = GetCellText(e.RowIndex, e.ColumnIndex);
			Grid.CurrentCellChanged += (sender, e) => SyncFocusFromGrid();
			Grid.CellDoubleClick += (sender, e) => { if(e.RowIndex >= 0) { ShowEditor(); } };
			Grid.DoubleClick += (sender, e) => DoubleClick?.Invoke(this, e);
			Grid.Click += (sender, e) => Click?.Invoke(this, e);
			Grid.KeyDown += OnGridKeyDown;
			Grid.Scroll += (sender, e) => CloseEditor();
			Grid.CellFormatting += (sender, e) => FormatCell(e);
			Grid.CellPainting += (sender, e) => PaintCell(e);
		}

		public GridColumnCollection Columns { get; private set; }

		public GridColumnSortInfoCollection SortInfo { get; private set; }

		/// <summary>The rows shown (after filter).</summary>
		internal int RowCount
		{
			get { return order.Count; }
		}

		public IList<GridColumn> VisibleColumns
		{
			get { return Columns.Where(column => column.Visible).OrderBy(column => column.VisibleIndex).ToList(); }
		}

		/// <summary>The value being edited in the open cell editor.</summary>
		public object EditingValue
		{
			get { return activeEditor != null ? activeEditor.EditValue : null; }
			set { if(activeEditor != null) { activeEditor.EditValue = value; } }
		}

		public event EventHandler DoubleClick;

		public event EventHandler Click;

		public event KeyEventHandler KeyDown;

		public event CustomColumnDataEventHandler CustomUnboundColumnData;

		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

		public event CellValueChangedEventHandler CellValueChanged;

		public event CellValueChangedEventHandler CellValueChanging;

		public event FocusedRowChangedEventHandler FocusedRowChanged;

		public event RowObjectEventHandler RowUpdated;

		public event RowCellCustomDrawEventHandler CustomDrawCell;

		/// <summary>The focused row's handle (GridControl.InvalidRowHandle when there is none).</summary>
		public int FocusedRowHandle
		{
			get { return focusedRowHandle; }
			set
			{
				if(!IsValidRowHandle(value) && value != GridControl.NewItemRowHandle)
				{
					return;
				}
				SetFocusedRow(value);
				FocusGridRow(value);
			}
		}

		public GridColumn FocusedColumn
		{
			get { return GetFocusedColumn(); }
			set { if(value != null) { FocusCell(focusedRowHandle, value); } }
		}

		// ---- data ----

		internal override void SetDataSource(object dataSource)
		{
			var bindingList = list as IBindingList;
			if(bindingList != null)
			{
				bindingList.ListChanged -= OnListChanged;
			}
			list = ResolveList(dataSource);
			properties = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
			bindingList = list as IBindingList;
			if(bindingList != null)
			{
				bindingList.ListChanged += OnListChanged;
			}
			RefreshData();
		}

		private static IList ResolveList(object dataSource)
		{
			if(dataSource == null)
			{
				return null;
			}
			var table = dataSource as DataTable;
			if(table != null)
			{
				return table.DefaultView;
			}
			var set = dataSource as DataSet;
			if(set != null)
			{
				return set.Tables[0].DefaultView;
			}
			var source = dataSource as IListSource;
			if(source != null)
			{
				return source.GetList();
			}
			return dataSource as IList ?? (dataSource as IEnumerable)?.Cast<object>().ToList();
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if(e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
			{
				properties = ListBindingHelper.GetListItemProperties(list);
			}
			if(Grid.InvokeRequired)
			{
				Grid.BeginInvoke(new Action(RefreshData));
			}
			else
			{
				RefreshData();
			}
		}

		/// <summary>Reads the rows again: filters, sorts and redraws.</summary>
		public override void RefreshData()
		{
			if(dataUpdates > 0)
			{
				return;
			}
			int focusedSource = GetDataSourceRowIndex(focusedRowHandle);
			var rows = new List<int>();
			if(list != null)
			{
				for(int i = 0; i < list.Count; i++)
				{
					if(PassesFilters(i))
					{
						rows.Add(i);
					}
				}
				List<GridColumn> sortColumns = SortColumns();
				if(sortColumns.Count > 0)
				{
					rows.Sort((a, b) => CompareRows(a, b, sortColumns));
				}
			}
			order = rows;
			int newFocus = focusedSource >= 0 ? order.IndexOf(focusedSource) : -1;
			if(newFocus < 0 && order.Count > 0)
			{
				newFocus = Math.Min(Math.Max(focusedRowHandle, 0), order.Count - 1);
			}
			Redraw();
			SetFocusedRow(newFocus >= 0 ? newFocus : GridControl.InvalidRowHandle);
			FocusGridRow(focusedRowHandle);
		}

		private List<GridColumn> SortColumns()
		{
			var columns = SortInfo.Select(info => info.Column).Where(column => column.SortOrder != ColumnSortOrder.None).ToList();
			columns.AddRange(Columns.Where(column => column.SortOrder != ColumnSortOrder.None && !columns.Contains(column)));
			return columns;
		}

		private int CompareRows(int a, int b, List<GridColumn> sortColumns)
		{
			foreach(GridColumn column in sortColumns)
			{
				object x = GetListValue(a, column);
				object y = GetListValue(b, column);
				int result = CompareValues(x, y);
				if(result != 0)
				{
					return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
				}
			}
			return a.CompareTo(b);
		}

		private static int CompareValues(object x, object y)
		{
			bool xNull = x == null || x is DBNull;
			bool yNull = y == null || y is DBNull;
			if(xNull || yNull)
			{
				return xNull == yNull ? 0 : xNull ? -1 : 1;
			}
			var comparable = x as IComparable;
			if(comparable != null && x.GetType() == y.GetType())
			{
				return comparable.CompareTo(y);
			}
			return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>Whether a data row passes every column filter ([Field] = / &lt;&gt; 'v', [Field] [NOT] LIKE 'p%', joined by AND).</summary>
		private bool PassesFilters(int listIndex)
		{
			foreach(GridColumn column in Columns)
			{
				string filter = column.FilterInfo.FilterString.Trim();
				if(filter.Length == 0)
				{
					continue;
				}
				foreach(string condition in Regex.Split(filter, @"\s+AND\s+", RegexOptions.IgnoreCase))
				{
					Match match = Regex.Match(condition.Trim(), @"^\[(?<field>[^\]]+)\]\s*(?<op>=|<>|NOT\s+LIKE|LIKE)\s*'(?<value>(?:[^']|'')*)'$", RegexOptions.IgnoreCase);
					if(!match.Success)
					{
						// A condition not in one of these four forms is skipped, so every row
						// passes it. Matched conditions compare the cell's text, ignoring case.
						// DevExpress instead parses the whole criteria language and applies every
						// condition.
						continue;
					}
					GridColumn target = Columns[match.Groups["field"].Value];
					string text = Convert.ToString(target != null ? GetListValue(listIndex, target) : GetFieldValue(listIndex, match.Groups["field"].Value));
					string value = match.Groups["value"].Value.Replace("''", "'");
					string op = Regex.Replace(match.Groups["op"].Value.ToUpperInvariant(), @"\s+", " ");
					bool pass;
					if(op == "=" || op == "<>")
					{
						pass = string.Equals(text, value, StringComparison.OrdinalIgnoreCase) == (op == "=");
					}
					else
					{
						string pattern = "^" + Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$";
						pass = Regex.IsMatch(text ?? string.Empty, pattern, RegexOptions.IgnoreCase) == (op == "LIKE");
					}
					if(!pass)
					{
						return false;
					}
				}
			}
			return true;
		}

		private object GetFieldValue(int listIndex, string fieldName)
		{
			PropertyDescriptor property = properties != null ? properties.Find(fieldName, true) : null;
			return property != null ? property.GetValue(list[listIndex]) : null;
		}

		private object GetListValue(int listIndex, GridColumn column)
		{
			if(list == null || listIndex < 0 || listIndex >= list.Count)
			{
				return null;
			}
			PropertyDescriptor property = properties != null && column.FieldName.Length > 0 ? properties.Find(column.FieldName, true) : null;
			if(property != null && !column.IsUnbound)
			{
				return property.GetValue(list[listIndex]);
			}
			var args = new CustomColumnDataEventArgs(column, listIndex, property != null ? property.GetValue(list[listIndex]) : null, true);
			CustomUnboundColumnData?.Invoke(this, args);
			return args.Value;
		}

		public bool IsValidRowHandle(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < order.Count;
		}

		public bool IsNewItemRow(int rowHandle)
		{
			return rowHandle == GridControl.NewItemRowHandle;
		}

		public bool IsFilterRow(int rowHandle)
		{
			return rowHandle == GridControl.AutoFilterRowHandle;
		}

		public bool IsFirstRow
		{
			get { return focusedRowHandle == 0; }
		}

		public bool IsLastRow
		{
			get { return order.Count > 0 && focusedRowHandle == order.Count - 1; }
		}

		/// <summary>The index in the data source of a row, or -1.</summary>
		public int GetDataSourceRowIndex(int rowHandle)
		{
			return IsValidRowHandle(rowHandle) ? order[rowHandle] : -1;
		}

		/// <summary>The handle of the row showing a data source index, or GridControl.InvalidRowHandle.</summary>
		public int GetRowHandle(int dataSourceIndex)
		{
			int handle = order.IndexOf(dataSourceIndex);
			return handle >= 0 ? handle : GridControl.InvalidRowHandle;
		}

		/// <summary>The row object (a DataRowView for tables), or null.</summary>
		public object GetRow(int rowHandle)
		{
			return IsValidRowHandle(rowHandle) ? list[order[rowHandle]] : null;
		}

		public DataRow GetDataRow(int rowHandle)
		{
			var view = GetRow(rowHandle) as DataRowView;
			return view != null ? view.Row : null;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			if(column == null)
			{
				return null;
			}
			// While its editor is open, a cell gives the editor's unposted value here. In
			// DevExpress, GetRowCellValue gives the stored value until the edit is posted, and
			// EditingValue holds the edited one.
			if(rowHandle == editorRow && column == editorColumn && activeEditor != null)
			{
				return activeEditor.EditValue;
			}
			return IsValidRowHandle(rowHandle) ? GetListValue(order[rowHandle], column) : null;
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			GridColumn column = Columns[fieldName];
			if(column != null)
			{
				return GetRowCellValue(rowHandle, column);
			}
			return IsValidRowHandle(rowHandle) ? GetFieldValue(order[rowHandle], fieldName) : null;
		}

		internal string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			object value = GetRowCellValue(rowHandle, column);
			string text = column.RealColumnEdit.GetDisplayText(value);
			if(CustomColumnDisplayText != null)
			{
				var args = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text);
				CustomColumnDisplayText(this, args);
				text = args.DisplayText;
			}
			return text;
		}

		/// <summary>Writes a cell's value into the data source (or hands it to CustomUnboundColumnData) and raises CellValueChanged.</summary>
		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			if(column == null || !IsValidRowHandle(rowHandle))
			{
				return;
			}
			int listIndex = order[rowHandle];
			object row = list[listIndex];
			PropertyDescriptor property = properties != null && column.FieldName.Length > 0 ? properties.Find(column.FieldName, true) : null;
			if(property != null && !column.IsUnbound)
			{
				property.SetValue(row, ConvertTo(value, property.PropertyType));
			}
			else
			{
				CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, value, false));
			}
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
			Grid.Invalidate();
		}

		private static object ConvertTo(object value, Type type)
		{
			if(value == null || value is DBNull)
			{
				return type == typeof(object) || !type.IsValueType || Nullable.GetUnderlyingType(type) != null ? (type == typeof(object) ? value : null) : value;
			}
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if(target.IsInstanceOfType(value))
			{
				return value;
			}
			if(target.IsEnum)
			{
				return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
			}
			try
			{
				return Convert.ChangeType(value, target);
			}
			catch(Exception)
			{
				return value;
			}
		}

		public void DeleteRow(int rowHandle)
		{
			if(!IsValidRowHandle(rowHandle))
			{
				return;
			}
			CloseEditor();
			var rowView = list[order[rowHandle]] as DataRowView;
			if(rowView != null)
			{
				rowView.Delete();
			}
			else
			{
				list.RemoveAt(order[rowHandle]);
			}
			if(!(list is IBindingList))
			{
				RefreshData();
			}
		}

		/// <summary>Adds a row to the data source (IBindingList.AddNew), focuses it and raises InitNewRow.</summary>
		public void AddNewRow()
		{
			CloseEditor();
			var bindingList = list as IBindingList;
			if(bindingList == null || !bindingList.AllowNew)
			{
				return;
			}
			object row = bindingList.AddNew();
			int listIndex = list.IndexOf(row);
			RefreshData();
			int handle = GetRowHandle(listIndex);
			if(IsValidRowHandle(handle))
			{
				// The added row is focused by its ordinary handle here, unlike DevExpress, where
				// the focused handle is GridControl.NewItemRowHandle until the new row is
				// committed.
				FocusedRowHandle = handle;
				OnInitNewRow(handle);
			}
		}

		internal virtual void OnInitNewRow(int rowHandle)
		{
		}

		/// <summary>Closes the cell editor and ends the focused row's edit; false when that fails.</summary>
		public bool UpdateCurrentRow()
		{
			CloseEditor();
			object row = GetRow(focusedRowHandle);
			var editable = row as IEditableObject;
			try
			{
				if(editable != null)
				{
					editable.EndEdit();
				}
			}
			catch(Exception)
			{
				return false;
			}
			if(row != null)
			{
				RowUpdated?.Invoke(this, new RowObjectEventArgs(focusedRowHandle));
			}
			return true;
		}

		/// <summary>Drops the focused row's pending edit (the open editor's value and the row's own edit).</summary>
		public void CancelUpdateCurrentRow()
		{
			HideEditor();
			var editable = GetRow(focusedRowHandle) as IEditableObject;
			if(editable != null)
			{
				editable.CancelEdit();
			}
			Grid.Invalidate();
		}

		private int dataUpdates;

		/// <summary>Holds back refreshes until EndDataUpdate.</summary>
		public void BeginDataUpdate()
		{
			dataUpdates++;
		}

		public void EndDataUpdate()
		{
			if(dataUpdates > 0 && --dataUpdates == 0)
			{
				RefreshData();
			}
		}

		/// <summary>Gives the view's grid the keyboard focus.</summary>
		public bool Focus()
		{
			return Grid.Focus();
		}

		// ---- focus ----

		private void SetFocusedRow(int handle)
		{
			if(handle == focusedRowHandle)
			{
				return;
			}
			CloseEditor();
			focusedRowHandle = handle;
			OnFocusedRowChanged();
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(handle));
		}

		protected virtual void OnFocusedRowChanged()
		{
		}

		protected void SetFocusFromGrid(int handle)
		{
			SetFocusedRow(handle);
		}

		// ---- cell editors ----

		/// <summary>Opens the editor of the focused cell when the view and column allow editing.</summary>
		private void ShowEditor()
		{
			int handle = focusedRowHandle;
			GridColumn column = GetFocusedColumn();
			if(column == null || !IsValidRowHandle(handle) || !CanEdit(column))
			{
				return;
			}
			CloseEditor();
			Rectangle bounds = GetCellBounds(handle, column);
			if(bounds.IsEmpty)
			{
				return;
			}
			BaseEdit editor = column.RealColumnEdit.CreateEditor();
			var control = (Control)editor;
			editor.EditValue = GetRowCellValue(handle, column);
			editorRow = handle;
			editorColumn = column;
			activeEditor = editor;
			editor.EditValueChanged += delegate
			{
				if(activeEditor == editor)
				{
					CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(editorRow, editorColumn, editor.EditValue));
				}
			};
			control.Bounds = bounds;
			control.KeyDown += (sender, e) =>
			{
				if(e.KeyCode == Keys.Enter && !(control is TextBoxBase && ((TextBoxBase)control).Multiline))
				{
					CloseEditor();
					Grid.Focus();
					e.Handled = true;
				}
				else if(e.KeyCode == Keys.Escape)
				{
					HideEditor();
					Grid.Focus();
					e.Handled = true;
				}
			};
			control.Leave += delegate { if(activeEditor == editor) { CloseEditor(); } };
			Grid.Controls.Add(control);
			control.Focus();
		}

		/// <summary>Writes the open editor's value into its cell and closes the editor.</summary>
		public void CloseEditor()
		{
			if(activeEditor == null || closingEditor)
			{
				return;
			}
			closingEditor = true;
			try
			{
				BaseEdit editor = activeEditor;
				int row = editorRow;
				GridColumn column = editorColumn;
				object value = editor.EditValue;
				activeEditor = null;
				editorColumn = null;
				if(!Equals(value, GetRowCellValue(row, column)))
				{
					SetRowCellValue(row, column, value);
				}
				((Control)editor).Dispose();
			}
			finally
			{
				closingEditor = false;
			}
		}

		/// <summary>Closes the open editor without keeping its value.</summary>
		private void HideEditor()
		{
			if(activeEditor == null)
			{
				return;
			}
			var control = (Control)activeEditor;
			activeEditor = null;
			editorColumn = null;
			control.Dispose();
		}

		protected virtual bool CanEdit(GridColumn column)
		{
			return column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && !column.RealColumnEdit.ReadOnly;
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			KeyDown?.Invoke(this, e);
			if(!e.Handled && e.KeyCode == Keys.F2)
			{
				ShowEditor();
				e.Handled = true;
			}
		}

		// ---- display ----

		internal override void Attach()
		{
			if(GridControl != null && Grid.Parent != GridControl)
			{
				GridControl.Host(Grid);
			}
			Redraw();
		}

		internal override void Detach()
		{
			Grid.Parent?.Controls.Remove(Grid);
		}

		internal void OnColumnsChanged()
		{
			Redraw();
		}

		internal void OnSortChanged(GridColumn column)
		{
			if(column.SortOrder == ColumnSortOrder.None)
			{
				foreach(GridColumnSortInfo info in SortInfo.Where(info => info.Column == column).ToList())
				{
					SortInfo.Remove(info);
				}
			}
			RefreshData();
		}

		/// <summary>Rebuilds the DataGridView's columns and rows from the view.</summary>
		protected abstract void Redraw();

		protected abstract void FocusGridRow(int rowHandle);

		protected abstract void FocusCell(int rowHandle, GridColumn column);

		protected abstract GridColumn GetFocusedColumn();

		protected abstract Rectangle GetCellBounds(int rowHandle, GridColumn column);

		protected abstract object GetCellText(int gridRow, int gridColumn);

		protected abstract void SyncFocusFromGrid();

		protected virtual void FormatCell(DataGridViewCellFormattingEventArgs e)
		{
		}

		protected virtual void PaintCell(DataGridViewCellPaintingEventArgs e)
		{
		}

		/// <summary>The cell's display value: an image for image values, else the display text.</summary>
		protected object CellDisplay(int rowHandle, GridColumn column)
		{
			object value = GetRowCellValue(rowHandle, column);
			if(value is Image)
			{
				return value;
			}
			return GetRowCellDisplayText(rowHandle, column);
		}

		protected void RaiseCustomDrawCell(RowCellCustomDrawEventArgs args)
		{
			CustomDrawCell?.Invoke(this, args);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Grid.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
