namespace DrabeTia.Client.OptionControls
{
    partial class DeviceActionMappingControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceActionMappingControl));
            this.deviceMappingsGrid = new DevExpress.XtraGrid.GridControl();
            this.gvDeviceMappings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colBehavior = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpBehavior = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpButton = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpAction = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ComboBoxAction = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ComboBoxButton = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ComboBoxBehavior = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.deviceActionMappingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboComplimentaryAction = new DevExpress.XtraEditors.LookUpEdit();
            this.deviceActionMappingPairBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.deviceMappingsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeviceMappings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpBehavior)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxBehavior)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceActionMappingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboComplimentaryAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceActionMappingPairBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceMappingsGrid
            // 
            resources.ApplyResources(this.deviceMappingsGrid, "deviceMappingsGrid");
            this.deviceMappingsGrid.MainView = this.gvDeviceMappings;
            this.deviceMappingsGrid.Name = "deviceMappingsGrid";
            this.deviceMappingsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ComboBoxAction,
            this.ComboBoxButton,
            this.ComboBoxBehavior,
            this.repositoryItemLookUpBehavior,
            this.repositoryItemLookUpButton,
            this.repositoryItemLookUpAction});
            this.deviceMappingsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDeviceMappings});
            // 
            // gvDeviceMappings
            // 
            this.gvDeviceMappings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBehavior,
            this.colButton,
            this.colAction});
            this.gvDeviceMappings.GridControl = this.deviceMappingsGrid;
            this.gvDeviceMappings.Name = "gvDeviceMappings";
            this.gvDeviceMappings.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gvDeviceMappings.OptionsCustomization.AllowFilter = false;
            this.gvDeviceMappings.OptionsCustomization.AllowSort = false;
            this.gvDeviceMappings.OptionsFilter.AllowMRUFilterList = false;
            this.gvDeviceMappings.OptionsMenu.EnableColumnMenu = false;
            this.gvDeviceMappings.OptionsMenu.EnableFooterMenu = false;
            this.gvDeviceMappings.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvDeviceMappings.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvDeviceMappings.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvDeviceMappings.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvDeviceMappings.OptionsView.ShowGroupPanel = false;
            this.gvDeviceMappings.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gvDeviceMappings_InitNewRow);
            this.gvDeviceMappings.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDeviceMappings_FocusedRowChanged);
            this.gvDeviceMappings.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDeviceMappings_CellValueChanged);
            this.gvDeviceMappings.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDeviceMappings_CellValueChanging);
            this.gvDeviceMappings.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvDeviceMappings_RowUpdated);
            this.gvDeviceMappings.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gvDeviceMappings_CustomColumnDisplayText);
            this.gvDeviceMappings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvDeviceMappings_KeyDown);
            // 
            // colBehavior
            // 
            resources.ApplyResources(this.colBehavior, "colBehavior");
            this.colBehavior.ColumnEdit = this.repositoryItemLookUpBehavior;
            this.colBehavior.FieldName = "Behavior";
            this.colBehavior.Name = "colBehavior";
            this.colBehavior.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemLookUpBehavior
            // 
            this.repositoryItemLookUpBehavior.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpBehavior.Buttons"))))});
            this.repositoryItemLookUpBehavior.DisplayMember = "Text";
            this.repositoryItemLookUpBehavior.Name = "repositoryItemLookUpBehavior";
            resources.ApplyResources(this.repositoryItemLookUpBehavior, "repositoryItemLookUpBehavior");
            this.repositoryItemLookUpBehavior.PopupSizeable = false;
            this.repositoryItemLookUpBehavior.PopupWidth = 20;
            this.repositoryItemLookUpBehavior.ShowFooter = false;
            this.repositoryItemLookUpBehavior.ShowHeader = false;
            this.repositoryItemLookUpBehavior.ValueMember = "Value";
            // 
            // colButton
            // 
            resources.ApplyResources(this.colButton, "colButton");
            this.colButton.ColumnEdit = this.repositoryItemLookUpButton;
            this.colButton.FieldName = "Button";
            this.colButton.Name = "colButton";
            // 
            // repositoryItemLookUpButton
            // 
            this.repositoryItemLookUpButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpButton.Buttons"))))});
            this.repositoryItemLookUpButton.Name = "repositoryItemLookUpButton";
            // 
            // colAction
            // 
            resources.ApplyResources(this.colAction, "colAction");
            this.colAction.ColumnEdit = this.repositoryItemLookUpAction;
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            // 
            // repositoryItemLookUpAction
            // 
            this.repositoryItemLookUpAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpAction.Buttons"))))});
            this.repositoryItemLookUpAction.Name = "repositoryItemLookUpAction";
            // 
            // ComboBoxAction
            // 
            this.ComboBoxAction.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ComboBoxAction.AutoComplete = false;
            resources.ApplyResources(this.ComboBoxAction, "ComboBoxAction");
            this.ComboBoxAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxAction.Buttons"))))});
            this.ComboBoxAction.Name = "ComboBoxAction";
            this.ComboBoxAction.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.ComboBoxAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ComboBoxButton
            // 
            resources.ApplyResources(this.ComboBoxButton, "ComboBoxButton");
            this.ComboBoxButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxButton.Buttons"))))});
            this.ComboBoxButton.Name = "ComboBoxButton";
            this.ComboBoxButton.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.ComboBoxButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ComboBoxBehavior
            // 
            resources.ApplyResources(this.ComboBoxBehavior, "ComboBoxBehavior");
            this.ComboBoxBehavior.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ComboBoxBehavior.Buttons"))))});
            this.ComboBoxBehavior.Name = "ComboBoxBehavior";
            this.ComboBoxBehavior.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ComboBoxBehavior.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.DropDown_CustomDisplayText);
            // 
            // deviceActionMappingBindingSource
            // 
            this.deviceActionMappingBindingSource.AllowNew = true;
            this.deviceActionMappingBindingSource.DataSource = typeof(DrabeTia.Client.InputDevice.DeviceActionMapping);
            this.deviceActionMappingBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.deviceActionMappingBindingSource_AddingNew);
            this.deviceActionMappingBindingSource.CurrentChanged += new System.EventHandler(this.deviceActionMappingBindingSource_CurrentChanged);
            this.deviceActionMappingBindingSource.CurrentItemChanged += new System.EventHandler(this.deviceActionMappingBindingSource_CurrentItemChanged);
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.comboComplimentaryAction);
            this.groupControl1.Name = "groupControl1";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoEllipsis = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // comboComplimentaryAction
            // 
            resources.ApplyResources(this.comboComplimentaryAction, "comboComplimentaryAction");
            this.comboComplimentaryAction.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.deviceActionMappingPairBindingSource, "Complimentary", true));
            this.comboComplimentaryAction.Name = "comboComplimentaryAction";
            this.comboComplimentaryAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboComplimentaryAction.Properties.Buttons"))))});
            this.comboComplimentaryAction.Properties.NullText = resources.GetString("comboComplimentaryAction.Properties.NullText");
            this.comboComplimentaryAction.Properties.PopupSizeable = false;
            this.comboComplimentaryAction.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.DropDown_CustomDisplayText);
            // 
            // deviceActionMappingPairBindingSource
            // 
            this.deviceActionMappingPairBindingSource.DataSource = typeof(DrabeTia.Client.InputDevice.DeviceActionMappingPair);
            this.deviceActionMappingPairBindingSource.CurrentItemChanged += new System.EventHandler(this.deviceActionMappingBindingSource_CurrentItemChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.deviceMappingsGrid, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupControl1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DeviceActionMappingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DeviceActionMappingControl";
            this.Load += new System.EventHandler(this.DeviceActionMappingControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.deviceMappingsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeviceMappings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpBehavior)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBoxBehavior)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceActionMappingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboComplimentaryAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceActionMappingPairBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl deviceMappingsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDeviceMappings;
        private DevExpress.XtraGrid.Columns.GridColumn colBehavior;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraGrid.Columns.GridColumn colButton;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.BindingSource deviceActionMappingBindingSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource deviceActionMappingPairBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxBehavior;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpBehavior;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpAction;
        private DevExpress.XtraEditors.LookUpEdit comboComplimentaryAction;
    }
}
