/*
 * Builds the template editor. It has a header, fields for unique ID, store dialog, sample template
 * and basket folder, two basket radio buttons and a four-column mapping grid. initializeComponent
 * creates every control, puts the fields in a top-docked panel, places that panel and the
 * fill-docked grid in one group box, and then attaches handlers. InitLayout later positions the
 * fields with absolute bounds and sizes the top panel to fit them. Public getters expose the
 * controls, so a validator such as TemplateDetailsValidator can read them. The only handler here
 * fills the basket box from a folder browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RalviVik.MFP.RALRIVEX.Common.Data;

namespace RalviVik.MFP.RALRIVEX.Administration
{
   /// <summary>
   /// Implements a templates details UI.
   /// </summary>
   internal sealed class TemplateDetailsPanel : AbstractPanel
   {
      /// <summary>
      /// Mapping grid; its four columns are created in createGridTableStyle and bind by property
      /// name, not by auto-generation.
      /// </summary>
      private DataGridView m_grid;
      /// <summary>
      /// Top-docked host for the header and field controls; InitLayout sets its height to fit them.
      /// </summary>
      private Panel m_panel;
      private GroupBox m_headerGroup;
      private Label m_headerLabel;
      private GroupBox m_detailsGroup;
      private Label m_uniqueIDLabel;
      private TextBox m_uniqueIDBox;
      private RadioButton m_backUpRadio;
      private RadioButton m_mainTargetRadio;
      private Label m_storeDialogLabel;
      private TextBox m_storeDialogBox;
      private Button m_loadTemplateButton;
      private Label m_templateLabel;
      private TextBox m_templateBox;
      private Label m_basketLabel;
      private TextBox m_basketBox;
      private Button m_basketButton;
      /// <summary>
      /// Combo column bound to ElementGuid; this class never fills its item list, which is reached
      /// through KeyNameColumn.
      /// </summary>
      private DataGridViewComboBoxColumn m_keyNameColumn;

      #region Construction

      /// <summary>
      /// Creates a new instance of TemplateDetailsPanel and populates it with the mapping grid.
      /// </summary>
      public TemplateDetailsPanel(TemplateDetailsDataBinder binder, TemplateDetailsValidator validator)
         : base(binder, validator)
      {
         // initializeComponent ends by attaching handlers, so the browse button works once
         // construction finishes.
         initializeComponent();
      }

      #endregion

      #region public properties
      /// <summary>
      /// Returns unique id box.
      /// </summary>
      public TextBox UniqueIDBox
      {
         get
         {
            return m_uniqueIDBox;
         }
      }
      /// <summary>
      /// Return basket back up radio.
      /// </summary>
      public RadioButton BasketBackUpRadio
      {
         get
         {
            return m_backUpRadio;
         }
      }
      /// <summary>
      /// Returns basket main target radio.
      /// </summary>
      public RadioButton BasketMainTargetRadio
      {
         get
         {
            return m_mainTargetRadio;
         }
      }
      /// <summary>
      /// Returns store dialog box.
      /// </summary>
      public TextBox StoreDialogBox
      {
         get
         {
            return m_storeDialogBox;
         }
      }
      /// <summary>
      /// Returns browse basket button.
      /// </summary>
      public Button BrowseBasketButton
      {
         get
         {
            return m_basketButton;
         }
      }
      /// <summary>
      /// Returns sample template box.
      /// </summary>
      public TextBox SampleTemplateBox
      {
         get
         {
            return m_templateBox;
         }
      }
      /// <summary>
      /// Returns basket box.
      /// </summary>
      public TextBox BasketBox
      {
         get
         {
            return m_basketBox;
         }
      }
      /// <summary>
      /// Returns load sample template button.
      /// </summary>
      public Button LoadSampleTemplateButton
      {
         get
         {
            return m_loadTemplateButton;
         }
      }
      /// <summary>
      /// Return key name column.
      /// </summary>
      public DataGridViewComboBoxColumn KeyNameColumn
      {
         get
         {
            return m_keyNameColumn;
         }
      }
      /// <summary>
      /// Return grid with details.
      /// </summary>
      public DataGridView Grid
      {
         get
         {
            return m_grid;
         }
      }
      #endregion

      #region Private privateMethods

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Removes the basket browse handler along with whatever the base detaches.
            detachHandlers();
         }
         base.Dispose(disposing);
      }

      #region AttachDetach

      protected override void attachHandlers()
      {
         base.attachHandlers();
         // Base handlers are attached first, then the browse button click.
         m_basketButton.Click += new EventHandler(onBrowseBasketButtonClick);
      }

      protected override void detachHandlers()
      {
         base.detachHandlers();
         m_basketButton.Click -= new EventHandler(onBrowseBasketButtonClick);
      }
      #endregion


      protected override void InitLayout()
      {
         base.InitLayout();

         // Keeps the label's own font family and changes only the size (11 points) and the style
         // (italic).
         m_headerLabel.Font = new Font(m_headerLabel.Font.FontFamily, 11, FontStyle.Italic);
         m_headerLabel.ForeColor = Color.FromArgb(120, 170, 200);
         m_headerLabel.TextAlign = ContentAlignment.BottomLeft;
         m_headerLabel.SetBounds(0, 0, 400, 20);

         // The layout is one label column, x 0 to 200, with inputs starting at x 200. The header
         // ends at y 20, so this row starts at 32 and ends at 52.
         m_uniqueIDLabel.SetBounds(0, m_headerLabel.Bottom + 12, 200, 20);

         m_uniqueIDBox.SetBounds(m_uniqueIDLabel.Right, m_uniqueIDLabel.Top, 400, 20);

         // Rows then start at 72 (store dialog), 102 (template) and 132 (basket); each is 20 high
         // with a 10 gap, except a 20 gap above this row.
         m_storeDialogLabel.SetBounds(m_uniqueIDLabel.Left, m_uniqueIDLabel.Bottom + 20, 200, 20);

         m_storeDialogBox.SetBounds(m_storeDialogLabel.Right, m_storeDialogLabel.Top, 400, 20);

         m_templateLabel.SetBounds(m_uniqueIDLabel.Left, m_storeDialogLabel.Bottom + 10, 200, 20);

         // A 330-wide box (200 to 530), a 20 gap and a 50-wide button end at x 600, the same right
         // edge as the 400-wide boxes.
         m_templateBox.SetBounds(m_templateLabel.Right, m_templateLabel.Top, 330, 20);

         m_loadTemplateButton.SetBounds(m_templateBox.Right + 20, m_templateLabel.Top, 50, 20);

         m_basketLabel.SetBounds(m_uniqueIDLabel.Left, m_templateLabel.Bottom + 10, 200, 20);

         m_basketBox.SetBounds(m_basketLabel.Right, m_basketLabel.Top, 330, 20);

         m_basketButton.SetBounds(m_basketBox.Right + 20, m_basketLabel.Top, 50, 20);

         // The radios sit under the input column at x 200, at y 162 and y 192.
         m_backUpRadio.SetBounds(m_uniqueIDLabel.Right, m_basketLabel.Bottom + 10, 400, 20);

         m_mainTargetRadio.SetBounds(m_backUpRadio.Left, m_backUpRadio.Bottom + 10, 400, 20);

         // With the bounds set above, this gives 192 + 20 + 10 = 222, which is just tall enough
         // for the last radio plus a 10 margin.
         m_panel.Height = m_mainTargetRadio.Bottom + 10;

      }

      /// <summary>
      /// Design time method to lay out the components onto the form.
      /// </summary>
      private void initializeComponent()
      {
         // Suspending layout stops each added control from triggering a relayout during
         // construction.
         SuspendLayout();

         AutoScroll = true;
         Padding = new Padding(12);

         m_grid = new DataGridView();

         m_grid.Dock = DockStyle.Fill;
         m_grid.ShowCellToolTips = false;
         m_grid.RowHeadersVisible = false;
         m_grid.MultiSelect = false;
         m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         m_grid.AutoGenerateColumns = false;
         m_grid.ScrollBars = ScrollBars.Both;
         // EditOnEnter opens a cell for editing as soon as it is selected, so checkbox and combo
         // cells react to the first click.
         m_grid.EditMode = DataGridViewEditMode.EditOnEnter;
         m_grid.AllowUserToOrderColumns = true;
         m_grid.AllowUserToResizeColumns = true;
         m_grid.AllowUserToResizeRows = false;

         addComponent(m_grid);

         // Must run after m_grid is assigned, because it adds columns through the Grid property.
         createGridTableStyle();

         #region Header
         m_panel = new Panel();
         m_panel.Dock = DockStyle.Top;

         m_headerGroup = new GroupBox();
         addComponent(m_headerGroup);

         m_headerLabel = new Label();
         addComponent(m_headerLabel);
         m_headerLabel.Text = Resources.TemplatesHeaderLabel;

         #endregion

         m_detailsGroup = new GroupBox();
         addComponent(m_detailsGroup);
         // Fills this panel; its padding insets the grid and the top panel from the group box
         // border.
         m_detailsGroup.Dock = DockStyle.Fill;
         m_detailsGroup.Padding = new Padding(12, 0, 18, 12);

         m_uniqueIDLabel = new Label();
         addComponent(m_uniqueIDLabel);
         m_uniqueIDLabel.Text = Resources.UniqueIDValueLabel;

         m_uniqueIDBox = new TextBox();
         addComponent(m_uniqueIDBox);
         // TabIndex values follow the visual order from top to bottom (10, 40, 60, 65, 70, 80, 90,
         // 100), not the order of the AddRange call.
         m_uniqueIDBox.TabIndex = 10;

         m_storeDialogLabel = new Label();
         addComponent(m_storeDialogLabel);
         m_storeDialogLabel.Text = Resources.StoreDialogLabel;

         m_storeDialogBox = new TextBox();
         addComponent(m_storeDialogBox);
         m_storeDialogBox.TabIndex = 40;
         // Disabled, so the user cannot type here, yet the validator requires it to be non-empty;
         // its text must come from code.
         m_storeDialogBox.Enabled = false;

         m_templateLabel = new Label();
         addComponent(m_templateLabel);
         m_templateLabel.Text = Resources.SampleTemplateLabel;

         m_templateBox = new TextBox();
         addComponent(m_templateBox);
         m_templateBox.TabIndex = 60;

         m_loadTemplateButton = new Button();
         addComponent(m_loadTemplateButton);
         m_loadTemplateButton.TabIndex = 65;
         m_loadTemplateButton.Text = Resources.LoadTemplateButton;

         m_basketLabel = new Label();
         addComponent(m_basketLabel);
         m_basketLabel.Text = Resources.BasketLabel;

         m_basketBox = new TextBox();
         addComponent(m_basketBox);
         m_basketBox.TabIndex = 70;

         m_basketButton = new Button();
         addComponent(m_basketButton);
         m_basketButton.TabIndex = 80;
         m_basketButton.Text = Resources.BasketFolderBrowseButton;

         // These are the only radio buttons in m_panel, so checking one unchecks the other.
         m_backUpRadio = new RadioButton();
         addComponent(m_backUpRadio);
         m_backUpRadio.TabIndex = 90;
         m_backUpRadio.Text = Resources.BasketBackUpRadio;
         m_backUpRadio.TextAlign = ContentAlignment.MiddleLeft;
         m_backUpRadio.CheckAlign = ContentAlignment.MiddleLeft;

         m_mainTargetRadio = new RadioButton();
         addComponent(m_mainTargetRadio);
         m_mainTargetRadio.TabIndex = 100;
         m_mainTargetRadio.Text = Resources.BasketMainTargetRadio;
         m_mainTargetRadio.TextAlign = ContentAlignment.MiddleLeft;
         m_mainTargetRadio.CheckAlign = ContentAlignment.MiddleLeft;

         #region Controls.AddRange
         // Every field control goes into m_panel, so InitLayout's coordinates are relative to that
         // panel.
         m_panel.Controls.AddRange(new Control[] { m_headerLabel,
            m_uniqueIDLabel, m_uniqueIDBox, m_backUpRadio,
            m_mainTargetRadio,
            m_storeDialogLabel, m_storeDialogBox,
            m_basketButton,
            m_templateLabel,  m_templateBox, m_loadTemplateButton,
            m_basketLabel,  m_basketBox});

         // WinForms docks the last control in the collection first. m_panel therefore takes its
         // top strip before the grid fills what is left.
         m_detailsGroup.Controls.AddRange(new Control[] { m_grid, m_panel });

         Controls.AddRange(new Control[] { m_detailsGroup });
         #endregion

         // ResumeLayout(false) defers the pending layout. Handlers are attached only after
         // m_basketButton exists.
         ResumeLayout(false);
         attachHandlers();
      }

      /// <summary>
      /// The columns bind to IsUsed, FieldName, FieldType and ElementGuid; the validator checks
      /// IsUsed and ElementGuid of the mapping rows.
      /// </summary>
      private void createGridTableStyle()
      {
         DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
         checkBoxColumn.Name = "grid.check.column.name";
         checkBoxColumn.HeaderText = Resources.IsInUseColumn;
         // Frozen keeps the in-use checkbox visible during horizontal scrolling.
         checkBoxColumn.Frozen = true;
         checkBoxColumn.Resizable = DataGridViewTriState.False;
         checkBoxColumn.DataPropertyName = "IsUsed";
         checkBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
         checkBoxColumn.Width = 30;

         DataGridViewTextBoxColumn storeDialogFieldColumn = new DataGridViewTextBoxColumn();
         storeDialogFieldColumn.DataPropertyName = "FieldName";
         storeDialogFieldColumn.ReadOnly = true;
         storeDialogFieldColumn.HeaderText = Resources.StoreDialogFieldColumn;
         storeDialogFieldColumn.Width = 200;
         // Fill makes this column share the leftover grid width with the key name column.
         storeDialogFieldColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         storeDialogFieldColumn.SortMode = DataGridViewColumnSortMode.Automatic;

         DataGridViewTextBoxColumn storeDialogFieldTypeColumn = new DataGridViewTextBoxColumn();
         storeDialogFieldTypeColumn.DataPropertyName = "FieldType";
         storeDialogFieldTypeColumn.ReadOnly = true;
         // Shows a database null as an empty cell instead of the grid's default null text.
         storeDialogFieldTypeColumn.DefaultCellStyle.NullValue = string.Empty;
         storeDialogFieldTypeColumn.HeaderText = Resources.StoreDialogFieldTypeColumn;
         storeDialogFieldTypeColumn.Width = 100;
         storeDialogFieldTypeColumn.SortMode = DataGridViewColumnSortMode.Automatic;

         m_keyNameColumn = new DataGridViewComboBoxColumn();
         m_keyNameColumn.DataPropertyName = "ElementGuid";
         m_keyNameColumn.HeaderText = Resources.KeyNameColumn;
         m_keyNameColumn.Width = 150;
         // An unset key shows blank. A used row whose ElementGuid is Guid.Empty fails validation.
         m_keyNameColumn.DefaultCellStyle.NullValue = string.Empty;
         m_keyNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         m_keyNameColumn.SortMode = DataGridViewColumnSortMode.Automatic;
         #region column into Grid
         Grid.Columns.Add(checkBoxColumn);
         Grid.Columns.Add(storeDialogFieldColumn);
         Grid.Columns.Add(storeDialogFieldTypeColumn);
         Grid.Columns.Add(m_keyNameColumn);

         Grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
         Grid.RowHeadersVisible = false;
         Grid.AutoGenerateColumns = false;
         Grid.AllowUserToResizeColumns = true;
         // No blank entry row is offered, so rows come only from the bound data.
         Grid.AllowUserToAddRows = false;
         #endregion
      }
      #endregion

      #region Event Handlers

      private void onBrowseBasketButtonClick(object sender, EventArgs args)
      {
         FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
         folderBrowserDlg.ShowNewFolderButton = true;
         // The dialog opens at the current basket path; on cancel the box keeps its old text.
         folderBrowserDlg.SelectedPath = m_basketBox.Text;
         folderBrowserDlg.Description = Resources.BrowseBasketFolderDialog;
         if (folderBrowserDlg.ShowDialog() == DialogResult.OK)
         {
            m_basketBox.Text = folderBrowserDlg.SelectedPath;
         }
      }
      #endregion
   }
}
