/*
 * Shows the template list as a read-only grid. Its columns are a leading button column with
 * resource text, then unique ID, store dialog name and basket path, bound by DataPropertyName.
 * initializeComponent creates and adds the grid, builds its columns in createGridTableStyle, and
 * then attaches the base handlers. The panel also holds a NavigateTemplateAction that is assigned
 * through the IAction property; no code in this class invokes it.
 */
using RalviVik.MFP.RALRIVEX.Common.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Implements a template grid UI.
   /// </summary>
   [DesignerCategory("Code")]
   internal sealed class TemplateGridPanel : AbstractPanel
   {
      private DataGridView m_grid;
      /// <summary>
      /// Typed storage for the action exposed as IAction.
      /// </summary>
      private NavigateTemplateAction m_navigateTemplateAction;
      /// <summary>
      /// Creates a new instance of TemplateGridPanel and populates it with the template grid.
      /// </summary>
      public TemplateGridPanel(TemplateGridDataBinder binder)
         : base(binder)
      {
         initializeComponent();
      }

      #region Public Properties
      /// <summary>
      /// Return table grid.
      /// </summary>
      public DataGridView Grid
      {
         get
         {
            return m_grid;
         }
      }
      /// <summary>
      /// Gets or sets navigate template action.
      /// </summary>
      public IAction NavigateTemplateAction
      {
         get
         {
            return m_navigateTemplateAction;
         }
         set
         {
            // The as cast stores null for any IAction that is not a NavigateTemplateAction, and
            // the getter then returns null.
            m_navigateTemplateAction = value as NavigateTemplateAction;
         }
      }

      #endregion

      #region Private privateMethods

      private void initializeComponent()
      {
         SuspendLayout();

         m_grid = new DataGridView();

         m_grid.Dock = DockStyle.Fill;
         m_grid.ShowCellToolTips = false;
         m_grid.RowHeadersVisible = false;
         m_grid.MultiSelect = false;
         m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         m_grid.AutoGenerateColumns = false;
         m_grid.ScrollBars = ScrollBars.Both;
         m_grid.EditMode = DataGridViewEditMode.EditOnEnter;
         m_grid.AllowUserToOrderColumns = true;
         m_grid.AllowUserToResizeColumns = true;
         // Rows are as tall as the Edit resource and the edit column as wide, so each button cell
         // matches its size.
         m_grid.RowTemplate.Height = Resources.Edit.Height;
         m_grid.AllowUserToResizeRows = false;
         Controls.AddRange(new Control[] { m_grid });

         // Must follow grid creation, because columns are added through the Grid property.
         createGridTableStyle();

         ResumeLayout(false);
         attachHandlers();
      }

      private void createGridTableStyle()
      {
         DataGridViewButtonColumn editColumn = new DataGridViewButtonColumn();
         editColumn.Width = Resources.Edit.Width;
         // The Name gives this unbound column a key by which code can find it; it has no
         // DataPropertyName.
         editColumn.Name = "grid.edit.column.name";
         editColumn.HeaderText = string.Empty;
         editColumn.Text = Resources.EditColumnText;
         editColumn.Resizable = DataGridViewTriState.False;
         // Every button shows the column's Text, not a per-row value.
         editColumn.UseColumnTextForButtonValue = true;

         DataGridViewTextBoxColumn templateUniqueIDColumn = new DataGridViewTextBoxColumn();
         templateUniqueIDColumn.DataPropertyName = "TemplateUniqueID";
         templateUniqueIDColumn.ReadOnly = true;
         templateUniqueIDColumn.HeaderText = Resources.TemplateUniqueIDColumn;
         templateUniqueIDColumn.Width = 100;
         templateUniqueIDColumn.SortMode = DataGridViewColumnSortMode.Automatic;

         DataGridViewTextBoxColumn storeDialogNameColumn = new DataGridViewTextBoxColumn();
         storeDialogNameColumn.DataPropertyName = "StoreDialogName";
         storeDialogNameColumn.ReadOnly = true;
         // Shows a null store dialog name as an empty cell.
         storeDialogNameColumn.DefaultCellStyle.NullValue = string.Empty;
         storeDialogNameColumn.HeaderText = Resources.StoreDialogNameColumn;
         storeDialogNameColumn.Width = 120;
         storeDialogNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;

         DataGridViewTextBoxColumn basketPathColumn = new DataGridViewTextBoxColumn();
         basketPathColumn.DataPropertyName = "BasketPath";
         basketPathColumn.ReadOnly = true;
         basketPathColumn.DefaultCellStyle.NullValue = string.Empty;
         basketPathColumn.HeaderText = Resources.BasketPathColumn;
         basketPathColumn.Width = 120;
         basketPathColumn.SortMode = DataGridViewColumnSortMode.Automatic;

         #region column into Grid
         Grid.Columns.Add(editColumn);
         Grid.Columns.Add(templateUniqueIDColumn);
         Grid.Columns.Add(storeDialogNameColumn);
         Grid.Columns.Add(basketPathColumn);

         Grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
         Grid.RowHeadersVisible = false;
         // With auto-generation off, only these four columns appear, whatever properties the bound
         // rows carry.
         Grid.AutoGenerateColumns = false;
         #endregion
      }
      #endregion
   }
}
