/*
 * Panel that shows the folder list in a single grid filling the panel, with data supplied through
 * the FolderGridDataBinder passed to the base. Columns are defined explicitly and mapped by
 * DataPropertyName to the SHARED_OR_FTP, FolderName and FOLDER data fields. A frozen button column
 * comes first, named from configuration. The grid allows one full-row selection at a time, and its
 * data columns are read-only. The navigate action is stored for the owner to set and read.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace RalviVik.MFP.RALRIVEX.Administration
{
	[DesignerCategory("Code")]
	internal sealed class FolderGridPanel : AbstractPanel
	{
		private DataGridView m_grid;
		private NavigateFolderAction m_navigateFolderAction;

		public FolderGridPanel (FolderGridDataBinder binder) : base (binder)
		{
			initializeComponent ();
		}

		public DataGridView Grid {
			get { return m_grid; }
		}

		public IAction NavigateFolderAction {
			get { return m_navigateFolderAction; }
			// The as cast keeps only NavigateFolderAction instances, so any other IAction is
			// stored as null.
			set { m_navigateFolderAction = value as NavigateFolderAction; }
		}

		private void initializeComponent ()
		{
			// Layout is held until all grid settings and columns are in place. It resumes without
			// forcing an immediate layout pass.
			SuspendLayout ();

			m_grid = new DataGridView ();
			m_grid.Dock = DockStyle.Fill;
			m_grid.ShowCellToolTips = false;
			m_grid.RowHeadersVisible = false;
			m_grid.MultiSelect = false;              
			m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Prevents binding from adding a column for every data field, so only the columns
			// built in createGridTableStyle appear.
			m_grid.AutoGenerateColumns = false;
			m_grid.ScrollBars = ScrollBars.Both;
			// Editing starts as soon as a cell gets focus.
			m_grid.EditMode = DataGridViewEditMode.EditOnEnter;
			m_grid.AllowUserToOrderColumns = true;
			m_grid.AllowUserToResizeColumns = true;
			// Rows are as tall as the Edit image, so the button column's image fits without
			// clipping.
			m_grid.RowTemplate.Height = Resources.Edit.Height;
			m_grid.AllowUserToResizeRows = false;

			Controls.AddRange (new Control[]{ m_grid });

			createGridTableStyle ();

			ResumeLayout (false);

			// FolderGridPanel has no override, so this runs the empty base version.
			attachHandlers ();
		}

		private void createGridTableStyle ()
		{
			DataGridViewButtonColumn editColumn = new DataGridViewButtonColumn ();
			// The button column is exactly as wide as the Edit image and cannot be resized.
			editColumn.Width = Resources.Edit.Width;
			// Named from the shared configuration constant, so other code can find this column by
			// name.
			editColumn.Name = Configuration.GRID_EDIT_COLUMN_NAME;
			editColumn.HeaderText = string.Empty;
			// Frozen keeps the edit button in view while the grid scrolls horizontally.
			editColumn.Frozen = true;
			editColumn.Text = Resources.EditColumnText;
			editColumn.Resizable = DataGridViewTriState.False;
			// Every button shows the fixed column text instead of a bound cell value.
			editColumn.UseColumnTextForButtonValue = true;

			DataGridViewTextBoxColumn sharedOrFTPColumn = new DataGridViewTextBoxColumn ();
			sharedOrFTPColumn.DataPropertyName = "SHARED_OR_FTP";
			sharedOrFTPColumn.ReadOnly = true;
			sharedOrFTPColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			sharedOrFTPColumn.HeaderText = Resources.FolderTypeColumn;
			sharedOrFTPColumn.Width = 70;
			sharedOrFTPColumn.SortMode = DataGridViewColumnSortMode.Automatic;

			DataGridViewTextBoxColumn folderNameColumn = new DataGridViewTextBoxColumn ();
			folderNameColumn.DataPropertyName = "FolderName";
			folderNameColumn.ReadOnly = true;
			folderNameColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			folderNameColumn.DefaultCellStyle.NullValue = string.Empty;
			folderNameColumn.HeaderText = Resources.FolderNameColumn;
			folderNameColumn.Width = 120;
			folderNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;

			DataGridViewTextBoxColumn folderPathColumn = new DataGridViewTextBoxColumn ();
			folderPathColumn.DataPropertyName = "FOLDER";
			folderPathColumn.ReadOnly = true;
			folderPathColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			folderPathColumn.DefaultCellStyle.NullValue = string.Empty;
			folderPathColumn.HeaderText = Resources.FolderPathColumn;
			folderPathColumn.Width = 120;
			folderPathColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			// This column takes whatever width the fixed 70- and 120-pixel columns leave.
			folderPathColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			DataGridViewCheckBoxColumn activeColumn = new DataGridViewCheckBoxColumn ();
			activeColumn.DataPropertyName = "ACTIVE";
			activeColumn.ReadOnly = true;
			activeColumn.FalseValue = false;
			activeColumn.Width = 30;
			activeColumn.SortMode = DataGridViewColumnSortMode.Automatic;

			// Add order sets the initial left-to-right order, which users can rearrange because
			// column reordering is allowed.
			Grid.Columns.Add (editColumn);
			Grid.Columns.Add (sharedOrFTPColumn);
			Grid.Columns.Add (folderNameColumn);
			Grid.Columns.Add (folderPathColumn);
			Grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
			Grid.RowHeadersVisible = false;
			Grid.AutoGenerateColumns = false;
		}
	}
}
