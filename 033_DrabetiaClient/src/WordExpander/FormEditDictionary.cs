/*
 * Maintains a table of shortcuts and their expansions: a read-only grid bound to a DataTable lists
 * the entries, and a hidden editor panel below it is shown to add or change one entry. The form
 * has two modes. SetEditMode disables the grid and the toolbar buttons and reveals the panel, and
 * SetGridMode reverses this, so Save or Cancel must run to get back to the grid. Whether the panel
 * is adding or editing is carried by the ReadOnly flag of the shortcut box, which SetEditMode sets
 * and ButtonSave_Click reads. Import and export are handed to the WordExpander object, and its
 * result codes are turned into localized messages.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using DevExpress.XtraEditors;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.WordExpander
{
    public class FormEditDictionary : XtraForm
    {
        /// <summary>
        /// Table the grid is bound to and that Save writes into directly. Rows.Contains and
        /// Rows.Find need it to have a primary key whose value is the shortcut text. It stays null
        /// when the parameterless constructor is used.
        /// </summary>
        private DataTable wxDictionary = null;
        /// <summary>
        /// Performs CSV import and export. Like the table, it is only set by the two-argument
        /// constructor.
        /// </summary>
        private WordExpander wordExpander = null;

        /// <summary>
        /// {0} takes the localized shortcut word. If LangStrings.WordExpanderShortcut were
        /// "Shortcuts", the suggested name would be "DrabeTia Shortcuts.csv".
        /// </summary>
        private const string DefaultExportFilename = "DrabeTia {0}.csv";
        /// <summary>
        /// Shared by the open and save dialogs, so both list only .csv files.
        /// </summary>
        private const string FileDialogCsvFileFilter = "csv files (*.csv) |*.csv";

        /// <summary>
        /// Designer container, disposed in Dispose together with the bar manager created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControlDictionary;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDictionary;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnShortcut;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnExpansion;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repositoryItemRichTextEdit1;
        /// <summary>
        /// Holds the expansion text of the entry being edited. Text goes in through SetTerBuffer
        /// and comes out through GetTerBuffer.
        /// </summary>
        private CalvoTia.TE.Tern textEditExpansion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit textEditShortcut;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlShortcut;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlExpansion;
        private DevExpress.XtraEditors.SimpleButton ButtonSave;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlSave;
        private DevExpress.XtraEditors.SimpleButton ButtonCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlCancel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlBottomSpace;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonImport;
        private DevExpress.XtraBars.BarButtonItem barButtonExport;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonClose;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;

        public FormEditDictionary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the grid to the given table, so rows added, changed or deleted through this form
        /// show up in the grid and in that same table.
        /// </summary>
        public FormEditDictionary(DataTable wxDictionary, WordExpander wordExpander)
            : this()
        {
            this.wxDictionary = wxDictionary;
            this.gridControlDictionary.DataSource = wxDictionary;
            this.wordExpander = wordExpander;
            
            this.layoutControl1.SetDefaultLayout();
            this.textEditExpansion.TernKey = "TERN-LICENSE-KEY";
        }

        /// <summary>
        /// Copies the row at rowHandle into the two editors, or clears both when the handle is
        /// invalid or is the auto-filter row. That row appears because the designer turns on
        /// ShowAutoFilterRow, and it holds no DataRowView.
        /// </summary>
        private void setFocusedRowData(int rowHandle)
        {
           if (gridViewDictionary.IsValidRowHandle(rowHandle) &&
               !gridViewDictionary.IsFilterRow(rowHandle))
           {
               //set the form control fields with the data of the selected record
               DataRowView dataRow = (DataRowView)gridViewDictionary.GetRow(rowHandle);
               // A DBNull cell gives an empty string through ToString, so an empty shortcut or
               // expansion cell shows as blank text.
               this.textEditShortcut.Text = dataRow["Shortcut"].ToString();
               this.textEditExpansion.SetTerBuffer(dataRow["Expansion"].ToString(), string.Empty);
               //enure visibility of the current row
               gridViewDictionary.MakeRowVisible(rowHandle, false);
           }
           else
           {
               this.textEditShortcut.Text = string.Empty;
               this.textEditExpansion.SetTerBuffer(string.Empty, string.Empty);
           }
        }

        /// <summary>
        /// Commits the editor panel. If the shortcut box is writable, the panel is adding a row,
        /// and the shortcut must be new and not empty. If it is read-only, the panel is editing,
        /// and only Expansion is changed on the row found by its key.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            try
            {
                //Treat the whitespaces
                this.textEditShortcut.Text = this.textEditShortcut.Text.Replace(" ", string.Empty);

                // SetEditMode(true) is the only place in this class that makes the box writable,
                // so this flag tells the two cases apart.
                if (!this.textEditShortcut.Properties.ReadOnly)
                {
                   //Adding a new record
                   //Verify if the shortcut already exists
                   if (this.wxDictionary.Rows.Contains(this.textEditShortcut.Text))
                   {
                      // The form stays in edit mode with the typed text kept, so the user can
                      // change the shortcut and save again.
                      MessageBox.Show(LangStrings.ShortcutAlreadyExists);
                   }
                   else
                   {
                      //handle the insert operation
                      if (this.textEditShortcut.Text.Length > 0)
                      {
                         // Only runs for a non-empty shortcut after spaces are removed. For
                         // example, "b r b" is saved as "brb", but "   " becomes "" and goes to
                         // the beep branch below.
                         DataRow newRow = this.wxDictionary.NewRow();
                         newRow["Shortcut"] = this.textEditShortcut.Text;
                         newRow["Expansion"] = this.textEditExpansion.GetTerBuffer();
                         this.wxDictionary.Rows.Add(newRow);
                         this.SetGridMode();
                      }
                      else
                      {
                         // An empty shortcut only beeps. Like the duplicate case, it leaves the
                         // panel open.
                         Console.Beep();
                      }
                   }
                }
                else
                {  
                    //Editing an existing record
                    //Finds the shorcut in the grid by the primary key
                    DataRow editRow = this.wxDictionary.Rows.Find(this.textEditShortcut.Text);

                    // Find returns null when no row has this key, for example when the row was
                    // deleted or re-keyed outside this form while the panel was open.
                    if (editRow != null)
                    {
                       //update the record and refresh the grid
                       editRow["Expansion"] = this.textEditExpansion.GetTerBuffer();
                       this.gridViewDictionary.RefreshData();
                    }
                    else
                    {
                       MessageBox.Show(LangStrings.ShortcutNotFoundInGrid);
                    }

                    // Unlike the insert branch, editing always goes back to grid mode, whether or
                    // not the row was found.
                    this.SetGridMode();
                }
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonSave_Click", exception);
               // Any exception closes the panel, so the form is never left with the grid and
               // buttons disabled.
               this.SetGridMode();
            }
        }

        private void barButtonAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
               this.SetEditMode(true);
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonAdd_Click", exception);
            }
            
        }

        private void barButtonEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
               this.SetEditMode(false);
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonEdit_Click", exception);
            }
        }

        /// <summary>
        /// Opens the editor panel. When inserting it clears both editors and unlocks the shortcut
        /// box. When editing it loads the focused row and locks the key. For an edit, an invalid
        /// focus or the filter row only beeps and changes nothing, so the form stays in grid mode.
        /// </summary>
        private void SetEditMode(bool inserting)
        {
           if (!inserting)
           {
              //If is editing make sure that there are some valid row selected
              if (!gridViewDictionary.IsValidRowHandle(gridViewDictionary.FocusedRowHandle) ||
                  gridViewDictionary.IsFilterRow(gridViewDictionary.FocusedRowHandle))
              {
                 Console.Beep();
                 return;
              }
           }

           //Set the form in edit mode
           this.layoutControlGroup2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
           // Disabling the grid and every toolbar button except Close stops the focus from moving,
           // or the table from changing through delete or import, while the panel is open.
           this.gridControlDictionary.Enabled = false;
           this.barButtonAdd.Enabled = false;
           this.barButtonEdit.Enabled = false;
           this.barButtonDelete.Enabled = false;
           this.barButtonExport.Enabled = false;
           this.barButtonImport.Enabled = false;

           if (inserting)
           {
              //adding new shorcut
              this.textEditShortcut.Text = string.Empty;
              this.textEditExpansion.SetTerBuffer(string.Empty, string.Empty);
              this.textEditShortcut.Properties.ReadOnly = false;
              this.textEditShortcut.Focus();
           }
           else
           {
              //editing a shortcut
              this.textEditShortcut.Properties.ReadOnly = true;
              // The handle was checked above, so this always loads a real row, not the cleared
              // state.
              this.setFocusedRowData(this.gridViewDictionary.FocusedRowHandle);
              this.textEditExpansion.Focus();
           }
        }

        /// <summary>
        /// Hides the panel and turns the grid and toolbar back on. The editors keep their text, and
        /// SetEditMode overwrites it next time.
        /// </summary>
        private void SetGridMode()
        {
            //Reset to the grid mode
           this.layoutControlGroup2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
           this.gridControlDictionary.Enabled = true;
           this.barButtonAdd.Enabled = true;
           this.barButtonEdit.Enabled = true;
           this.barButtonDelete.Enabled = true;
           this.barButtonExport.Enabled = true;
           this.barButtonImport.Enabled = true;
           this.gridViewDictionary.Focus();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
               this.SetGridMode();
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonCancel_Click", exception);
            }
        }

        /// <summary>
        /// Double-clicking the grid starts the same edit as the Edit button, including the beep
        /// when no real row has focus.
        /// </summary>
        private void gridControlDictionary_DoubleClick(object sender, EventArgs e)
        {
           try
           {
              this.SetEditMode(false);
           }
           catch (Exception exception)
           {
              Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonEdit_Click", exception);
           }
        }

        private void barButtonClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
               this.Close();
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonClose_Click", exception);
            }
        }

        /// <summary>
        /// Asks for confirmation and then deletes the focused row through the view, which acts on
        /// the bound table. Nothing happens on Cancel. Without a real focused row it only beeps.
        /// </summary>
        private void barButtonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //Make sure that there is some valid row selected
                if (this.gridViewDictionary.IsValidRowHandle(this.gridViewDictionary.FocusedRowHandle) &&
                    !this.gridViewDictionary.IsFilterRow(this.gridViewDictionary.FocusedRowHandle))
                {
                    if (MessageBox.Show(LangStrings.ConfirmShortcutDeletion,
                        "Drabetia",
                        MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        this.gridViewDictionary.DeleteRow(this.gridViewDictionary.FocusedRowHandle);
                    }
                }
                else
                {
                    Console.Beep();
                }
            }
            catch (Exception exception)
            {
                Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonDelete_Click", exception);
            }
        }

        /// <summary>
        /// Lets the user pick a CSV file in My Documents and passes its path to
        /// WordExpander.Import.
        /// </summary>
        private void barButtonImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
               OpenFileDialog openDialog = new OpenFileDialog();
               openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
               openDialog.Filter = FileDialogCsvFileFilter;

               if (openDialog.ShowDialog() == DialogResult.OK)
               {
                  string responseString = string.Empty;

                  // Result codes not listed here leave responseString empty, so no message box is
                  // shown for them.
                  switch (this.wordExpander.Import(openDialog.FileName, false))
                  {
                     case WordExpander.ImportResponse.FileNotFound:
                        responseString = LangStrings.WordExpanderImporterFileNotFound;
                        break;
                     case WordExpander.ImportResponse.InvalidFileFormat:
                        responseString = LangStrings.WordExpanderImportFileIncorrectFormatError;
                        break;
                     case WordExpander.ImportResponse.NoRecordsFound:
                        responseString = LangStrings.WordExpanderImportFileIsEmpty;
                        break;
                     case WordExpander.ImportResponse.SomeRecordsExist:
                        responseString = LangStrings.WordExpanderImportFileSomeShortcutsAlreadyExist;
                        break;
                     case WordExpander.ImportResponse.SomeRecordsInvalid:
                        responseString = LangStrings.WordExpanderImportSomeDataInvalid;
                        break;
                     case WordExpander.ImportResponse.InternalError:
                        responseString = LangStrings.WordExpanderImportInternalError;
                        break;
                  }

                  if (!string.IsNullOrEmpty(responseString))
                  {
                     MessageBox.Show(responseString, "Drabetia", MessageBoxButtons.OK);
                  }
               }
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonImport_Click", exception);
            }
        }

        /// <summary>
        /// Suggests a localized default file name in My Documents and passes the chosen path to
        /// WordExpander.Export. Checking the extension is left to Export, which reports it as
        /// NotCSVExtension.
        /// </summary>
        private void barButtonExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
               SaveFileDialog saveDialog = new SaveFileDialog();
               saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
               saveDialog.Filter = FileDialogCsvFileFilter;
               saveDialog.FileName = string.Format(CultureInfo.CurrentUICulture, DefaultExportFilename, LangStrings.WordExpanderShortcut);

               if (saveDialog.ShowDialog() == DialogResult.OK)
               {
                  string responseString = string.Empty;

                  // As with import, any result other than the three error codes shows no message.
                  switch (this.wordExpander.Export(saveDialog.FileName))
                  {
                     case WordExpander.ExportResponse.NotCSVExtension:
                        responseString = LangStrings.WordExpanderExportBadFilename;
                        break;
                     case WordExpander.ExportResponse.NothingToExport:
                        responseString = LangStrings.WordExpanderExportNothingToExport;
                        break;
                     case WordExpander.ExportResponse.InternalError:
                        responseString = LangStrings.WordExpanderExportInternalError;
                        break;
                  }

                  if (!string.IsNullOrEmpty(responseString))
                  {
                     MessageBox.Show(responseString, "Drabetia", MessageBoxButtons.OK);
                  }
               }
            }
            catch (Exception exception)
            {
               Logger.Error("Error in DrabeTia.Client.WordExpander.FormEditDictionary.ButtonExport_Click", exception);
            }
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose(), not from a finalizer, and
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout, which the handlers above depend on. The editor group starts
        /// hidden, so the form opens in grid mode. The shortcut box starts read-only. The grid view
        /// is not editable, shows the auto-filter row and sorts ascending by Shortcut. The column
        /// field names "Shortcut" and "Expansion" must match the bound table's column names, the
        /// same names used in setFocusedRowData and ButtonSave_Click. Texts, sizes and toolbar
        /// icons come from the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditDictionary));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.textEditExpansion = new CalvoTia.TE.Tern();
            this.textEditShortcut = new DevExpress.XtraEditors.TextEdit();
            this.gridControlDictionary = new DevExpress.XtraGrid.GridControl();
            this.gridViewDictionary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnShortcut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExpansion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemRichTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlShortcut = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlExpansion = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlBottomSpace = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonImport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExport = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonClose = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditShortcut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlShortcut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlExpansion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBottomSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.layoutControl1.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.layoutControl1.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.layoutControl1.Controls.Add(this.labelControl1);
            this.layoutControl1.Controls.Add(this.ButtonCancel);
            this.layoutControl1.Controls.Add(this.ButtonSave);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.textEditShortcut);
            this.layoutControl1.Controls.Add(this.gridControlDictionary);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.StyleController = this.layoutControl1;
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.StyleController = this.layoutControl1;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonSave
            // 
            resources.ApplyResources(this.ButtonSave, "ButtonSave");
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.StyleController = this.layoutControl1;
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.textEditExpansion);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // textEditExpansion
            // 
            this.textEditExpansion.BorderMargin = true;
            this.textEditExpansion.Command = 0;
            this.textEditExpansion.Data = "";
            this.textEditExpansion.DictPath = "";
            resources.ApplyResources(this.textEditExpansion, "textEditExpansion");
            this.textEditExpansion.DoClassCleanup = false;
            this.textEditExpansion.DocX = null;
            this.textEditExpansion.FittedView = false;
            this.textEditExpansion.HorzScrollBar = false;
            this.textEditExpansion.HtmlAddOnKey = "";
            this.textEditExpansion.InServer = false;
            this.textEditExpansion.InWebPage = false;
            this.textEditExpansion.Name = "textEditExpansion";
            this.textEditExpansion.PageMode = true;
            this.textEditExpansion.PrintViewMode = true;
            this.textEditExpansion.ReadOnlyMode = false;
            this.textEditExpansion.RTFOutput = true;
            this.textEditExpansion.ShowRuler = false;
            this.textEditExpansion.ShowStatusBar = false;
            this.textEditExpansion.ShowToolBar = false;
            this.textEditExpansion.ShowVertRuler = false;
            this.textEditExpansion.SpellTimeKey = "";
            this.textEditExpansion.TernKey = "";
            this.textEditExpansion.UseWindow = true;
            this.textEditExpansion.VertScrollBar = true;
            this.textEditExpansion.WordWrap = true;
            // 
            // textEditShortcut
            // 
            resources.ApplyResources(this.textEditShortcut, "textEditShortcut");
            this.textEditShortcut.Name = "textEditShortcut";
            this.textEditShortcut.Properties.ReadOnly = true;
            this.textEditShortcut.StyleController = this.layoutControl1;
            // 
            // gridControlDictionary
            // 
            resources.ApplyResources(this.gridControlDictionary, "gridControlDictionary");
            this.gridControlDictionary.MainView = this.gridViewDictionary;
            this.gridControlDictionary.Name = "gridControlDictionary";
            this.gridControlDictionary.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRichTextEdit1});
            this.gridControlDictionary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDictionary});
            this.gridControlDictionary.DoubleClick += new System.EventHandler(this.gridControlDictionary_DoubleClick);
            // 
            // gridViewDictionary
            // 
            this.gridViewDictionary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnShortcut,
            this.gridColumnExpansion});
            this.gridViewDictionary.GridControl = this.gridControlDictionary;
            this.gridViewDictionary.Name = "gridViewDictionary";
            this.gridViewDictionary.OptionsBehavior.Editable = false;
            this.gridViewDictionary.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewDictionary.OptionsCustomization.AllowGroup = false;
            this.gridViewDictionary.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewDictionary.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDictionary.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDictionary.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDictionary.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDictionary.OptionsView.RowAutoHeight = true;
            this.gridViewDictionary.OptionsView.ShowAutoFilterRow = true;
            this.gridViewDictionary.OptionsView.ShowGroupPanel = false;
            this.gridViewDictionary.OptionsView.ShowIndicator = false;
            this.gridViewDictionary.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnShortcut, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumnShortcut
            // 
            resources.ApplyResources(this.gridColumnShortcut, "gridColumnShortcut");
            this.gridColumnShortcut.FieldName = "Shortcut";
            this.gridColumnShortcut.Name = "gridColumnShortcut";
            this.gridColumnShortcut.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnExpansion
            // 
            resources.ApplyResources(this.gridColumnExpansion, "gridColumnExpansion");
            this.gridColumnExpansion.ColumnEdit = this.repositoryItemRichTextEdit1;
            this.gridColumnExpansion.FieldName = "Expansion";
            this.gridColumnExpansion.Name = "gridColumnExpansion";
            this.gridColumnExpansion.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemRichTextEdit1
            // 
            this.repositoryItemRichTextEdit1.MaxHeight = 150;
            this.repositoryItemRichTextEdit1.Name = "repositoryItemRichTextEdit1";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGrid,
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(729, 500);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGrid
            // 
            this.layoutControlGrid.Control = this.gridControlDictionary;
            resources.ApplyResources(this.layoutControlGrid, "layoutControlGrid");
            this.layoutControlGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGrid.Name = "layoutControlGrid";
            this.layoutControlGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 5);
            this.layoutControlGrid.Size = new System.Drawing.Size(727, 178);
            this.layoutControlGrid.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlGrid.TextToControlDistance = 0;
            this.layoutControlGrid.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlShortcut,
            this.layoutControlExpansion,
            this.layoutControlBottomSpace,
            this.layoutControlCancel,
            this.layoutControlSave});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 178);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(727, 320);
            this.layoutControlGroup2.TextVisible = false;
            this.layoutControlGroup2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlShortcut
            // 
            this.layoutControlShortcut.Control = this.textEditShortcut;
            resources.ApplyResources(this.layoutControlShortcut, "layoutControlShortcut");
            this.layoutControlShortcut.Location = new System.Drawing.Point(0, 0);
            this.layoutControlShortcut.Name = "layoutControlShortcut";
            this.layoutControlShortcut.Size = new System.Drawing.Size(721, 31);
            this.layoutControlShortcut.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlShortcut.TextSize = new System.Drawing.Size(49, 20);
            // 
            // layoutControlExpansion
            // 
            this.layoutControlExpansion.Control = this.panelControl1;
            resources.ApplyResources(this.layoutControlExpansion, "layoutControlExpansion");
            this.layoutControlExpansion.Location = new System.Drawing.Point(0, 31);
            this.layoutControlExpansion.MinSize = new System.Drawing.Size(165, 250);
            this.layoutControlExpansion.Name = "layoutControlExpansion";
            this.layoutControlExpansion.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 0, 5, 5);
            this.layoutControlExpansion.Size = new System.Drawing.Size(721, 250);
            this.layoutControlExpansion.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlExpansion.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlExpansion.TextSize = new System.Drawing.Size(49, 20);
            // 
            // layoutControlBottomSpace
            // 
            this.layoutControlBottomSpace.Control = this.labelControl1;
            resources.ApplyResources(this.layoutControlBottomSpace, "layoutControlBottomSpace");
            this.layoutControlBottomSpace.Location = new System.Drawing.Point(0, 281);
            this.layoutControlBottomSpace.MaxSize = new System.Drawing.Size(0, 33);
            this.layoutControlBottomSpace.MinSize = new System.Drawing.Size(11, 33);
            this.layoutControlBottomSpace.Name = "layoutControlBottomSpace";
            this.layoutControlBottomSpace.Size = new System.Drawing.Size(571, 33);
            this.layoutControlBottomSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlBottomSpace.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlBottomSpace.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlBottomSpace.TextToControlDistance = 0;
            this.layoutControlBottomSpace.TextVisible = false;
            // 
            // layoutControlCancel
            // 
            this.layoutControlCancel.Control = this.ButtonCancel;
            this.layoutControlCancel.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            resources.ApplyResources(this.layoutControlCancel, "layoutControlCancel");
            this.layoutControlCancel.Location = new System.Drawing.Point(571, 281);
            this.layoutControlCancel.MaxSize = new System.Drawing.Size(75, 33);
            this.layoutControlCancel.MinSize = new System.Drawing.Size(75, 33);
            this.layoutControlCancel.Name = "layoutControlCancel";
            this.layoutControlCancel.Size = new System.Drawing.Size(75, 33);
            this.layoutControlCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlCancel.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlCancel.TextToControlDistance = 0;
            this.layoutControlCancel.TextVisible = false;
            // 
            // layoutControlSave
            // 
            this.layoutControlSave.Control = this.ButtonSave;
            this.layoutControlSave.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            resources.ApplyResources(this.layoutControlSave, "layoutControlSave");
            this.layoutControlSave.Location = new System.Drawing.Point(646, 281);
            this.layoutControlSave.MaxSize = new System.Drawing.Size(75, 33);
            this.layoutControlSave.MinSize = new System.Drawing.Size(75, 33);
            this.layoutControlSave.Name = "layoutControlSave";
            this.layoutControlSave.Size = new System.Drawing.Size(75, 33);
            this.layoutControlSave.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlSave.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlSave.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlSave.TextToControlDistance = 0;
            this.layoutControlSave.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barSubItem1,
            this.barButtonClose,
            this.barButtonAdd,
            this.barButtonEdit,
            this.barButtonDelete,
            this.barButtonImport,
            this.barButtonExport});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExport)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonAdd
            // 
            resources.ApplyResources(this.barButtonAdd, "barButtonAdd");
            this.barButtonAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonAdd.Glyph")));
            this.barButtonAdd.Id = 3;
            this.barButtonAdd.Name = "barButtonAdd";
            this.barButtonAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAdd_ItemClick);
            // 
            // barButtonEdit
            // 
            resources.ApplyResources(this.barButtonEdit, "barButtonEdit");
            this.barButtonEdit.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonEdit.Glyph")));
            this.barButtonEdit.Id = 4;
            this.barButtonEdit.Name = "barButtonEdit";
            this.barButtonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEdit_ItemClick);
            // 
            // barButtonDelete
            // 
            resources.ApplyResources(this.barButtonDelete, "barButtonDelete");
            this.barButtonDelete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonDelete.Glyph")));
            this.barButtonDelete.Id = 5;
            this.barButtonDelete.Name = "barButtonDelete";
            this.barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDelete_ItemClick);
            // 
            // barButtonImport
            // 
            resources.ApplyResources(this.barButtonImport, "barButtonImport");
            this.barButtonImport.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonImport.Glyph")));
            this.barButtonImport.Id = 6;
            this.barButtonImport.Name = "barButtonImport";
            this.barButtonImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonImport_ItemClick);
            // 
            // barButtonExport
            // 
            resources.ApplyResources(this.barButtonExport, "barButtonExport");
            this.barButtonExport.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonExport.Glyph")));
            this.barButtonExport.Id = 7;
            this.barButtonExport.Name = "barButtonExport";
            this.barButtonExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExport_ItemClick);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonClose)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonClose
            // 
            resources.ApplyResources(this.barButtonClose, "barButtonClose");
            this.barButtonClose.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonClose.Glyph")));
            this.barButtonClose.Id = 2;
            this.barButtonClose.Name = "barButtonClose";
            this.barButtonClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonClose_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // FormEditDictionary
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormEditDictionary";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditShortcut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlShortcut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlExpansion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlBottomSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
