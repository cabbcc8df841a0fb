namespace DrabeTia.Client.Playbar.Properties.Views
{
    public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, Drabetia.Client.Bookmarks.views.IBookmarksView
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesView));
            this.gridZipFiles = new DevExpress.XtraGrid.GridControl();
            this.gridViewZipFiles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Filename = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlProperties = new DevExpress.XtraGrid.GridControl();
            this.cardViewProperties = new DevExpress.XtraGrid.Views.Card.CardView();
            this.J_JNUMBER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_DEPT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDepartment = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.J_JOBTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJobtype = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.J_PRIORITY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxPriority = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.J_STDATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEditTargetDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.j_Custom1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditUserFields = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.j_Custom2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.j_Custom3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.j_Custom4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.j_Custom5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_NOTES = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEditNotes = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.J_AUTHOR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAuthor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.A_WPHONE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.A_EMAIL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditEmail = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.J_STATUS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.J_TGROUP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTypistGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.J_TRANS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTypist = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.J_ONHOLD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxOnhold = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.J_REDATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_LENGTH_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_TRANTIME_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_CODATE_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_ATTACHMENTS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_REVIEW = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_LENGTH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_LENGTH_MINS_LOCAL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_CODATE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_REDATE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_STDATE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_PRKEY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_TRANTIME = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_SRSTATUS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.J_DOWNLOADED = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditBookmarks = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.standaloneBarDockControlAttachments = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlBookmarks = new DevExpress.XtraGrid.GridControl();
            this.bookmarksBindingSource = new System.Windows.Forms.BindingSource();
            this.gridViewBookmarks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.positionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.playStateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bookmarkRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.bookmarksViewImageList = new System.Windows.Forms.ImageList();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BookmarkNotesrepositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.voxBytesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VoiceNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.standaloneBarDockControlBookmarks = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.popupMenuAttachments = new DevExpress.XtraBars.PopupMenu();
            this.btnZipAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnZipOpen = new DevExpress.XtraBars.BarButtonItem();
            this.btnZipDelete = new DevExpress.XtraBars.BarButtonItem();
            this.buttonAttachmentPaste = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barAttachments = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnVoiceNote = new DevExpress.XtraBars.BarButtonItem();
            this.bookmarksBar = new DevExpress.XtraBars.Bar();
            this.btnBookmarkPlayState = new DevExpress.XtraBars.BarButtonItem();
            this.btnBookmarkAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnBookmarkEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnBookmarkRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barManager2 = new DevExpress.XtraBars.BarManager();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridZipFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewZipFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardViewProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJobtype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditTargetDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditTargetDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditUserFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAuthor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypistGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxOnhold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditBookmarks)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBookmarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarksBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBookmarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarkRepositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BookmarkNotesrepositoryItemMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAttachments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridZipFiles
            // 
            resources.ApplyResources(this.gridZipFiles, "gridZipFiles");
            this.gridZipFiles.AllowDrop = true;
            this.gridZipFiles.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridZipFiles.EmbeddedNavigator.AccessibleDescription");
            this.gridZipFiles.EmbeddedNavigator.AccessibleName = resources.GetString("gridZipFiles.EmbeddedNavigator.AccessibleName");
            this.gridZipFiles.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridZipFiles.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridZipFiles.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridZipFiles.EmbeddedNavigator.Anchor")));
            this.gridZipFiles.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridZipFiles.EmbeddedNavigator.BackgroundImage")));
            this.gridZipFiles.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridZipFiles.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridZipFiles.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridZipFiles.EmbeddedNavigator.ImeMode")));
            this.gridZipFiles.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridZipFiles.EmbeddedNavigator.MaximumSize")));
            this.gridZipFiles.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridZipFiles.EmbeddedNavigator.TextLocation")));
            this.gridZipFiles.EmbeddedNavigator.ToolTip = resources.GetString("gridZipFiles.EmbeddedNavigator.ToolTip");
            this.gridZipFiles.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridZipFiles.EmbeddedNavigator.ToolTipIconType")));
            this.gridZipFiles.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridZipFiles.EmbeddedNavigator.ToolTipTitle");
            this.gridZipFiles.MainView = this.gridViewZipFiles;
            this.gridZipFiles.Name = "gridZipFiles";
            this.gridZipFiles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gridZipFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewZipFiles});
            this.gridZipFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridViewZipFiles_DragDrop);
            this.gridZipFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridViewZipFiles_DragEnter);
            this.gridZipFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewZipFiles_KeyDown);
            this.gridZipFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewZipFiles_MouseDown);
            this.gridZipFiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewZipFiles_MouseMove);
            this.gridZipFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewZipFiles_MouseUp);
            // 
            // gridViewZipFiles
            // 
            resources.ApplyResources(this.gridViewZipFiles, "gridViewZipFiles");
            this.gridViewZipFiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Filename,
            this.Type});
            this.gridViewZipFiles.GridControl = this.gridZipFiles;
            this.gridViewZipFiles.Name = "gridViewZipFiles";
            this.gridViewZipFiles.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewZipFiles.OptionsCustomization.AllowFilter = false;
            this.gridViewZipFiles.OptionsCustomization.AllowGroup = false;
            this.gridViewZipFiles.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewZipFiles.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewZipFiles.OptionsMenu.EnableColumnMenu = false;
            this.gridViewZipFiles.OptionsMenu.EnableFooterMenu = false;
            this.gridViewZipFiles.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewZipFiles.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewZipFiles.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewZipFiles.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewZipFiles.OptionsView.ShowGroupPanel = false;
            this.gridViewZipFiles.OptionsView.ShowIndicator = false;
            this.gridViewZipFiles.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Filename, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewZipFiles.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridViewZipFiles_RowStyle);
            this.gridViewZipFiles.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewZipFiles_CustomUnboundColumnData);
            this.gridViewZipFiles.DoubleClick += new System.EventHandler(this.gridViewZipFiles_DoubleClick);
            // 
            // Filename
            // 
            this.Filename.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("Filename.AppearanceCell.GradientMode")));
            this.Filename.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("Filename.AppearanceCell.Image")));
            this.Filename.AppearanceCell.Options.UseTextOptions = true;
            this.Filename.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.Filename, "Filename");
            this.Filename.FieldName = "FileName";
            this.Filename.Name = "Filename";
            this.Filename.OptionsColumn.AllowEdit = false;
            this.Filename.OptionsColumn.AllowFocus = false;
            this.Filename.OptionsColumn.ReadOnly = true;
            // 
            // Type
            // 
            resources.ApplyResources(this.Type, "Type");
            this.Type.ColumnEdit = this.repositoryItemPictureEdit1;
            this.Type.FieldName = "FileTypeImage";
            this.Type.Name = "Type";
            this.Type.OptionsColumn.AllowEdit = false;
            this.Type.OptionsColumn.AllowFocus = false;
            this.Type.OptionsColumn.ReadOnly = true;
            this.Type.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemPictureEdit1
            // 
            resources.ApplyResources(this.repositoryItemPictureEdit1, "repositoryItemPictureEdit1");
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Play2Normal.png");
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2,
            this.xtraTabPage1,
            this.xtraTabPage3});
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.gridControlProperties);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // gridControlProperties
            // 
            resources.ApplyResources(this.gridControlProperties, "gridControlProperties");
            this.gridControlProperties.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlProperties.EmbeddedNavigator.AccessibleDescription");
            this.gridControlProperties.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlProperties.EmbeddedNavigator.AccessibleName");
            this.gridControlProperties.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlProperties.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlProperties.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlProperties.EmbeddedNavigator.Anchor")));
            this.gridControlProperties.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlProperties.EmbeddedNavigator.BackgroundImage")));
            this.gridControlProperties.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlProperties.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlProperties.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlProperties.EmbeddedNavigator.ImeMode")));
            this.gridControlProperties.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlProperties.EmbeddedNavigator.MaximumSize")));
            this.gridControlProperties.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlProperties.EmbeddedNavigator.TextLocation")));
            this.gridControlProperties.EmbeddedNavigator.ToolTip = resources.GetString("gridControlProperties.EmbeddedNavigator.ToolTip");
            this.gridControlProperties.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlProperties.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlProperties.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlProperties.EmbeddedNavigator.ToolTipTitle");
            this.gridControlProperties.MainView = this.cardViewProperties;
            this.gridControlProperties.Name = "gridControlProperties";
            this.gridControlProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditAuthor,
            this.repositoryItemLookUpEditDepartment,
            this.repositoryItemLookUpEditJobtype,
            this.repositoryItemLookUpEditTypist,
            this.repositoryItemLookUpEditTypistGroup,
            this.repositoryItemImageComboBoxStatus,
            this.repositoryItemImageComboBoxPriority,
            this.repositoryItemImageComboBoxOnhold,
            this.repositoryItemTextEditUserFields,
            this.repositoryItemMemoEditNotes,
            this.repositoryItemDateEditTargetDate,
            this.repositoryItemTextEditEmail,
            this.repositoryItemTextEditBookmarks});
            this.gridControlProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cardViewProperties});
            // 
            // cardViewProperties
            // 
            this.cardViewProperties.Appearance.CardCaption.BackColor = ((System.Drawing.Color)(resources.GetObject("cardViewProperties.Appearance.CardCaption.BackColor")));
            this.cardViewProperties.Appearance.CardCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cardViewProperties.Appearance.CardCaption.GradientMode")));
            this.cardViewProperties.Appearance.CardCaption.Image = ((System.Drawing.Image)(resources.GetObject("cardViewProperties.Appearance.CardCaption.Image")));
            this.cardViewProperties.Appearance.FieldCaption.BackColor = ((System.Drawing.Color)(resources.GetObject("cardViewProperties.Appearance.FieldCaption.BackColor")));
            this.cardViewProperties.Appearance.FieldCaption.BorderColor = ((System.Drawing.Color)(resources.GetObject("cardViewProperties.Appearance.FieldCaption.BorderColor")));
            this.cardViewProperties.Appearance.FieldCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cardViewProperties.Appearance.FieldCaption.GradientMode")));
            this.cardViewProperties.Appearance.FieldCaption.Image = ((System.Drawing.Image)(resources.GetObject("cardViewProperties.Appearance.FieldCaption.Image")));
            this.cardViewProperties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.cardViewProperties, "cardViewProperties");
            this.cardViewProperties.CardWidth = 225;
            this.cardViewProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.J_JNUMBER,
            this.J_DEPT,
            this.J_JOBTYPE,
            this.J_PRIORITY,
            this.J_STDATE_LOCAL,
            this.j_Custom1,
            this.j_Custom2,
            this.j_Custom3,
            this.j_Custom4,
            this.j_Custom5,
            this.J_NOTES,
            this.J_AUTHOR,
            this.A_WPHONE,
            this.A_EMAIL,
            this.J_STATUS,
            this.J_TGROUP,
            this.J_TRANS,
            this.J_ONHOLD,
            this.J_REDATE_LOCAL,
            this.J_LENGTH_LOCAL,
            this.J_TRANTIME_LOCAL,
            this.J_CODATE_LOCAL,
            this.J_ATTACHMENTS,
            this.J_REVIEW,
            this.J_LENGTH,
            this.J_LENGTH_MINS_LOCAL,
            this.J_CODATE,
            this.J_REDATE,
            this.J_STDATE,
            this.J_PRKEY,
            this.J_TRANTIME,
            this.J_SRSTATUS,
            this.J_DOWNLOADED});
            this.cardViewProperties.FocusedCardTopFieldIndex = 0;
            this.cardViewProperties.GridControl = this.gridControlProperties;
            this.cardViewProperties.MaximumCardColumns = 1;
            this.cardViewProperties.MaximumCardRows = 1;
            this.cardViewProperties.Name = "cardViewProperties";
            this.cardViewProperties.OptionsBehavior.AllowExpandCollapse = false;
            this.cardViewProperties.OptionsBehavior.AutoHorzWidth = true;
            this.cardViewProperties.OptionsBehavior.FieldAutoHeight = true;
            this.cardViewProperties.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.cardViewProperties.OptionsView.ShowCardExpandButton = false;
            this.cardViewProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.cardViewProperties.OptionsView.ShowHorzScrollBar = false;
            this.cardViewProperties.OptionsView.ShowLines = false;
            this.cardViewProperties.OptionsView.ShowQuickCustomizeButton = false;
            this.cardViewProperties.PaintStyleName = "Skin";
            this.cardViewProperties.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.J_PRIORITY, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.J_STDATE, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.cardViewProperties.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.cardViewProperties.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.cardViewProperties_CellValueChanged);
            this.cardViewProperties.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.cardViewProperties_CustomUnboundColumnData);
            // 
            // J_JNUMBER
            // 
            this.J_JNUMBER.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_JNUMBER.AppearanceCell.BackColor")));
            this.J_JNUMBER.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_JNUMBER.AppearanceCell.GradientMode")));
            this.J_JNUMBER.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_JNUMBER.AppearanceCell.Image")));
            this.J_JNUMBER.AppearanceCell.Options.UseBackColor = true;
            this.J_JNUMBER.AppearanceCell.Options.UseTextOptions = true;
            this.J_JNUMBER.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.J_JNUMBER.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_JNUMBER.AppearanceHeader.BackColor")));
            this.J_JNUMBER.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_JNUMBER.AppearanceHeader.ForeColor")));
            this.J_JNUMBER.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_JNUMBER.AppearanceHeader.GradientMode")));
            this.J_JNUMBER.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_JNUMBER.AppearanceHeader.Image")));
            this.J_JNUMBER.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_JNUMBER, "J_JNUMBER");
            this.J_JNUMBER.FieldName = "J_JNUMBER";
            this.J_JNUMBER.Name = "J_JNUMBER";
            this.J_JNUMBER.OptionsColumn.AllowEdit = false;
            this.J_JNUMBER.OptionsColumn.AllowFocus = false;
            this.J_JNUMBER.OptionsColumn.ReadOnly = true;
            // 
            // J_DEPT
            // 
            this.J_DEPT.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_DEPT.AppearanceCell.BackColor")));
            this.J_DEPT.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_DEPT.AppearanceCell.GradientMode")));
            this.J_DEPT.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_DEPT.AppearanceCell.Image")));
            this.J_DEPT.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.J_DEPT, "J_DEPT");
            this.J_DEPT.ColumnEdit = this.repositoryItemLookUpEditDepartment;
            this.J_DEPT.FieldName = "J_DEPT";
            this.J_DEPT.Name = "J_DEPT";
            // 
            // repositoryItemLookUpEditDepartment
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDepartment, "repositoryItemLookUpEditDepartment");
            this.repositoryItemLookUpEditDepartment.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDepartment.Buttons"))))});
            this.repositoryItemLookUpEditDepartment.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditDepartment.Columns"), resources.GetString("repositoryItemLookUpEditDepartment.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpEditDepartment.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditDepartment.Columns3"))), resources.GetString("repositoryItemLookUpEditDepartment.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpEditDepartment.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditDepartment.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("repositoryItemLookUpEditDepartment.Columns7"))))});
            this.repositoryItemLookUpEditDepartment.DisplayMember = "D_DESC";
            this.repositoryItemLookUpEditDepartment.Name = "repositoryItemLookUpEditDepartment";
            this.repositoryItemLookUpEditDepartment.ShowFooter = false;
            this.repositoryItemLookUpEditDepartment.ShowHeader = false;
            this.repositoryItemLookUpEditDepartment.ValueMember = "D_ID";
            this.repositoryItemLookUpEditDepartment.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditDepartment_EditValueChanged);
            // 
            // J_JOBTYPE
            // 
            this.J_JOBTYPE.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_JOBTYPE.AppearanceCell.BackColor")));
            this.J_JOBTYPE.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_JOBTYPE.AppearanceCell.GradientMode")));
            this.J_JOBTYPE.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_JOBTYPE.AppearanceCell.Image")));
            this.J_JOBTYPE.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.J_JOBTYPE, "J_JOBTYPE");
            this.J_JOBTYPE.ColumnEdit = this.repositoryItemLookUpEditJobtype;
            this.J_JOBTYPE.FieldName = "J_JOBTYPE";
            this.J_JOBTYPE.Name = "J_JOBTYPE";
            // 
            // repositoryItemLookUpEditJobtype
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditJobtype, "repositoryItemLookUpEditJobtype");
            this.repositoryItemLookUpEditJobtype.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJobtype.Buttons"))))});
            this.repositoryItemLookUpEditJobtype.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditJobtype.Columns"), resources.GetString("repositoryItemLookUpEditJobtype.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpEditJobtype.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditJobtype.Columns3"))), resources.GetString("repositoryItemLookUpEditJobtype.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpEditJobtype.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditJobtype.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("repositoryItemLookUpEditJobtype.Columns7"))))});
            this.repositoryItemLookUpEditJobtype.DisplayMember = "JT_NAME";
            this.repositoryItemLookUpEditJobtype.Name = "repositoryItemLookUpEditJobtype";
            this.repositoryItemLookUpEditJobtype.ShowFooter = false;
            this.repositoryItemLookUpEditJobtype.ShowHeader = false;
            this.repositoryItemLookUpEditJobtype.ValueMember = "DT_JOBTYPE";
            this.repositoryItemLookUpEditJobtype.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditJobtype_EditValueChanged);
            // 
            // J_PRIORITY
            // 
            this.J_PRIORITY.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_PRIORITY.AppearanceCell.BackColor")));
            this.J_PRIORITY.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_PRIORITY.AppearanceCell.GradientMode")));
            this.J_PRIORITY.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_PRIORITY.AppearanceCell.Image")));
            this.J_PRIORITY.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.J_PRIORITY, "J_PRIORITY");
            this.J_PRIORITY.ColumnEdit = this.repositoryItemImageComboBoxPriority;
            this.J_PRIORITY.FieldName = "J_PRIORITY";
            this.J_PRIORITY.Name = "J_PRIORITY";
            // 
            // repositoryItemImageComboBoxPriority
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxPriority, "repositoryItemImageComboBoxPriority");
            this.repositoryItemImageComboBoxPriority.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxPriority.Buttons"))))});
            this.repositoryItemImageComboBoxPriority.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxPriority.Items"), resources.GetObject("repositoryItemImageComboBoxPriority.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBoxPriority.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxPriority.Items3"), resources.GetObject("repositoryItemImageComboBoxPriority.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBoxPriority.Items5"))))});
            this.repositoryItemImageComboBoxPriority.Name = "repositoryItemImageComboBoxPriority";
            // 
            // J_STDATE_LOCAL
            // 
            this.J_STDATE_LOCAL.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_STDATE_LOCAL.AppearanceCell.BackColor")));
            this.J_STDATE_LOCAL.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_STDATE_LOCAL.AppearanceCell.GradientMode")));
            this.J_STDATE_LOCAL.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_STDATE_LOCAL.AppearanceCell.Image")));
            this.J_STDATE_LOCAL.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.J_STDATE_LOCAL, "J_STDATE_LOCAL");
            this.J_STDATE_LOCAL.ColumnEdit = this.repositoryItemDateEditTargetDate;
            this.J_STDATE_LOCAL.DisplayFormat.FormatString = "g";
            this.J_STDATE_LOCAL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.J_STDATE_LOCAL.FieldName = "J_STDATE_LOCAL";
            this.J_STDATE_LOCAL.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
            this.J_STDATE_LOCAL.Name = "J_STDATE_LOCAL";
            this.J_STDATE_LOCAL.Tag = "J_STDATE";
            this.J_STDATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // repositoryItemDateEditTargetDate
            // 
            resources.ApplyResources(this.repositoryItemDateEditTargetDate, "repositoryItemDateEditTargetDate");
            this.repositoryItemDateEditTargetDate.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEditTargetDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditTargetDate.Buttons"))))});
            this.repositoryItemDateEditTargetDate.DisplayFormat.FormatString = "g";
            this.repositoryItemDateEditTargetDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEditTargetDate.EditFormat.FormatString = "g";
            this.repositoryItemDateEditTargetDate.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEditTargetDate.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.AutoComplete")));
            this.repositoryItemDateEditTargetDate.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.BeepOnError")));
            this.repositoryItemDateEditTargetDate.Mask.EditMask = resources.GetString("repositoryItemDateEditTargetDate.Mask.EditMask");
            this.repositoryItemDateEditTargetDate.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEditTargetDate.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.MaskType")));
            this.repositoryItemDateEditTargetDate.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.PlaceHolder")));
            this.repositoryItemDateEditTargetDate.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.SaveLiteral")));
            this.repositoryItemDateEditTargetDate.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEditTargetDate.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEditTargetDate.Name = "repositoryItemDateEditTargetDate";
            this.repositoryItemDateEditTargetDate.Tag = "J_STDATE";
            this.repositoryItemDateEditTargetDate.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEditTargetDate.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.AccessibleDescription = resources.GetString("repositoryItemDateEditTargetDate.VistaTimeProperties.AccessibleDescription");
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.AccessibleName = resources.GetString("repositoryItemDateEditTargetDate.VistaTimeProperties.AccessibleName");
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.AutoHeight")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.DisplayFormat.FormatString = "t";
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.EditFormat.FormatString = "t";
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.EditMask");
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEditTargetDate.VistaTimeProperties.NullValuePrompt");
            this.repositoryItemDateEditTargetDate.VistaTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEditTargetDate.VistaTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEditTargetDate.EditValueChanged += new System.EventHandler(this.repositoryItemDateEditTargetDate_EditValueChanged);
            // 
            // j_Custom1
            // 
            this.j_Custom1.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("j_Custom1.AppearanceCell.BackColor")));
            this.j_Custom1.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("j_Custom1.AppearanceCell.GradientMode")));
            this.j_Custom1.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("j_Custom1.AppearanceCell.Image")));
            this.j_Custom1.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.j_Custom1, "j_Custom1");
            this.j_Custom1.ColumnEdit = this.repositoryItemTextEditUserFields;
            this.j_Custom1.FieldName = "J_USER1";
            this.j_Custom1.Name = "j_Custom1";
            this.j_Custom1.Tag = "";
            // 
            // repositoryItemTextEditUserFields
            // 
            resources.ApplyResources(this.repositoryItemTextEditUserFields, "repositoryItemTextEditUserFields");
            this.repositoryItemTextEditUserFields.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditUserFields.Mask.AutoComplete")));
            this.repositoryItemTextEditUserFields.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditUserFields.Mask.BeepOnError")));
            this.repositoryItemTextEditUserFields.Mask.EditMask = resources.GetString("repositoryItemTextEditUserFields.Mask.EditMask");
            this.repositoryItemTextEditUserFields.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditUserFields.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditUserFields.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditUserFields.Mask.MaskType")));
            this.repositoryItemTextEditUserFields.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditUserFields.Mask.PlaceHolder")));
            this.repositoryItemTextEditUserFields.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditUserFields.Mask.SaveLiteral")));
            this.repositoryItemTextEditUserFields.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditUserFields.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditUserFields.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditUserFields.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditUserFields.MaxLength = 254;
            this.repositoryItemTextEditUserFields.Name = "repositoryItemTextEditUserFields";
            // 
            // j_Custom2
            // 
            this.j_Custom2.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("j_Custom2.AppearanceCell.BackColor")));
            this.j_Custom2.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("j_Custom2.AppearanceCell.GradientMode")));
            this.j_Custom2.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("j_Custom2.AppearanceCell.Image")));
            this.j_Custom2.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.j_Custom2, "j_Custom2");
            this.j_Custom2.ColumnEdit = this.repositoryItemTextEditUserFields;
            this.j_Custom2.FieldName = "J_USER2";
            this.j_Custom2.Name = "j_Custom2";
            this.j_Custom2.Tag = "";
            // 
            // j_Custom3
            // 
            this.j_Custom3.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("j_Custom3.AppearanceCell.BackColor")));
            this.j_Custom3.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("j_Custom3.AppearanceCell.GradientMode")));
            this.j_Custom3.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("j_Custom3.AppearanceCell.Image")));
            this.j_Custom3.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.j_Custom3, "j_Custom3");
            this.j_Custom3.ColumnEdit = this.repositoryItemTextEditUserFields;
            this.j_Custom3.FieldName = "J_USER3";
            this.j_Custom3.Name = "j_Custom3";
            this.j_Custom3.Tag = "";
            // 
            // j_Custom4
            // 
            this.j_Custom4.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("j_Custom4.AppearanceCell.BackColor")));
            this.j_Custom4.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("j_Custom4.AppearanceCell.GradientMode")));
            this.j_Custom4.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("j_Custom4.AppearanceCell.Image")));
            this.j_Custom4.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.j_Custom4, "j_Custom4");
            this.j_Custom4.ColumnEdit = this.repositoryItemTextEditUserFields;
            this.j_Custom4.FieldName = "J_USER4";
            this.j_Custom4.Name = "j_Custom4";
            this.j_Custom4.Tag = "";
            // 
            // j_Custom5
            // 
            this.j_Custom5.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("j_Custom5.AppearanceCell.BackColor")));
            this.j_Custom5.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("j_Custom5.AppearanceCell.GradientMode")));
            this.j_Custom5.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("j_Custom5.AppearanceCell.Image")));
            this.j_Custom5.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.j_Custom5, "j_Custom5");
            this.j_Custom5.ColumnEdit = this.repositoryItemTextEditUserFields;
            this.j_Custom5.FieldName = "J_USER5";
            this.j_Custom5.Name = "j_Custom5";
            this.j_Custom5.Tag = "";
            // 
            // J_NOTES
            // 
            this.J_NOTES.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_NOTES.AppearanceCell.BackColor")));
            this.J_NOTES.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_NOTES.AppearanceCell.GradientMode")));
            this.J_NOTES.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_NOTES.AppearanceCell.Image")));
            this.J_NOTES.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.J_NOTES, "J_NOTES");
            this.J_NOTES.ColumnEdit = this.repositoryItemMemoEditNotes;
            this.J_NOTES.FieldName = "J_NOTES";
            this.J_NOTES.Name = "J_NOTES";
            // 
            // repositoryItemMemoEditNotes
            // 
            resources.ApplyResources(this.repositoryItemMemoEditNotes, "repositoryItemMemoEditNotes");
            this.repositoryItemMemoEditNotes.LinesCount = 3;
            this.repositoryItemMemoEditNotes.MaxLength = 254;
            this.repositoryItemMemoEditNotes.Name = "repositoryItemMemoEditNotes";
            // 
            // J_AUTHOR
            // 
            this.J_AUTHOR.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_AUTHOR.AppearanceCell.BackColor")));
            this.J_AUTHOR.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_AUTHOR.AppearanceCell.GradientMode")));
            this.J_AUTHOR.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_AUTHOR.AppearanceCell.Image")));
            this.J_AUTHOR.AppearanceCell.Options.UseBackColor = true;
            this.J_AUTHOR.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_AUTHOR.AppearanceHeader.BackColor")));
            this.J_AUTHOR.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_AUTHOR.AppearanceHeader.ForeColor")));
            this.J_AUTHOR.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_AUTHOR.AppearanceHeader.GradientMode")));
            this.J_AUTHOR.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_AUTHOR.AppearanceHeader.Image")));
            this.J_AUTHOR.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_AUTHOR, "J_AUTHOR");
            this.J_AUTHOR.ColumnEdit = this.repositoryItemLookUpEditAuthor;
            this.J_AUTHOR.FieldName = "J_AUTHOR";
            this.J_AUTHOR.Name = "J_AUTHOR";
            this.J_AUTHOR.OptionsColumn.AllowEdit = false;
            this.J_AUTHOR.OptionsColumn.AllowFocus = false;
            this.J_AUTHOR.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEditAuthor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAuthor, "repositoryItemLookUpEditAuthor");
            this.repositoryItemLookUpEditAuthor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAuthor.Buttons"))))});
            this.repositoryItemLookUpEditAuthor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditAuthor.Columns"), resources.GetString("repositoryItemLookUpEditAuthor.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpEditAuthor.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditAuthor.Columns3"))), resources.GetString("repositoryItemLookUpEditAuthor.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpEditAuthor.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditAuthor.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("repositoryItemLookUpEditAuthor.Columns7"))))});
            this.repositoryItemLookUpEditAuthor.DisplayMember = "A_NAME";
            this.repositoryItemLookUpEditAuthor.Name = "repositoryItemLookUpEditAuthor";
            this.repositoryItemLookUpEditAuthor.ShowFooter = false;
            this.repositoryItemLookUpEditAuthor.ShowHeader = false;
            this.repositoryItemLookUpEditAuthor.ValueMember = "A_ID";
            // 
            // A_WPHONE
            // 
            this.A_WPHONE.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("A_WPHONE.AppearanceCell.BackColor")));
            this.A_WPHONE.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("A_WPHONE.AppearanceCell.ForeColor")));
            this.A_WPHONE.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("A_WPHONE.AppearanceCell.GradientMode")));
            this.A_WPHONE.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("A_WPHONE.AppearanceCell.Image")));
            this.A_WPHONE.AppearanceCell.Options.UseBackColor = true;
            this.A_WPHONE.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("A_WPHONE.AppearanceHeader.BackColor")));
            this.A_WPHONE.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("A_WPHONE.AppearanceHeader.GradientMode")));
            this.A_WPHONE.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("A_WPHONE.AppearanceHeader.Image")));
            this.A_WPHONE.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.A_WPHONE, "A_WPHONE");
            this.A_WPHONE.FieldName = "A_WPHONE";
            this.A_WPHONE.Name = "A_WPHONE";
            this.A_WPHONE.OptionsColumn.AllowEdit = false;
            this.A_WPHONE.OptionsColumn.AllowFocus = false;
            this.A_WPHONE.OptionsColumn.ReadOnly = true;
            this.A_WPHONE.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // A_EMAIL
            // 
            this.A_EMAIL.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("A_EMAIL.AppearanceCell.BackColor")));
            this.A_EMAIL.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("A_EMAIL.AppearanceCell.Font")));
            this.A_EMAIL.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("A_EMAIL.AppearanceCell.ForeColor")));
            this.A_EMAIL.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("A_EMAIL.AppearanceCell.GradientMode")));
            this.A_EMAIL.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("A_EMAIL.AppearanceCell.Image")));
            this.A_EMAIL.AppearanceCell.Options.UseBackColor = true;
            this.A_EMAIL.AppearanceCell.Options.UseFont = true;
            this.A_EMAIL.AppearanceCell.Options.UseForeColor = true;
            this.A_EMAIL.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("A_EMAIL.AppearanceHeader.BackColor")));
            this.A_EMAIL.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("A_EMAIL.AppearanceHeader.GradientMode")));
            this.A_EMAIL.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("A_EMAIL.AppearanceHeader.Image")));
            this.A_EMAIL.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.A_EMAIL, "A_EMAIL");
            this.A_EMAIL.ColumnEdit = this.repositoryItemTextEditEmail;
            this.A_EMAIL.FieldName = "A_EMAIL";
            this.A_EMAIL.Name = "A_EMAIL";
            this.A_EMAIL.OptionsColumn.ReadOnly = true;
            this.A_EMAIL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // repositoryItemTextEditEmail
            // 
            resources.ApplyResources(this.repositoryItemTextEditEmail, "repositoryItemTextEditEmail");
            this.repositoryItemTextEditEmail.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditEmail.Mask.AutoComplete")));
            this.repositoryItemTextEditEmail.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditEmail.Mask.BeepOnError")));
            this.repositoryItemTextEditEmail.Mask.EditMask = resources.GetString("repositoryItemTextEditEmail.Mask.EditMask");
            this.repositoryItemTextEditEmail.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditEmail.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditEmail.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditEmail.Mask.MaskType")));
            this.repositoryItemTextEditEmail.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditEmail.Mask.PlaceHolder")));
            this.repositoryItemTextEditEmail.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditEmail.Mask.SaveLiteral")));
            this.repositoryItemTextEditEmail.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditEmail.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditEmail.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditEmail.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditEmail.MaxLength = 50;
            this.repositoryItemTextEditEmail.Name = "repositoryItemTextEditEmail";
            this.repositoryItemTextEditEmail.Click += new System.EventHandler(this.repositoryItemTextEditEmail_Click);
            // 
            // J_STATUS
            // 
            this.J_STATUS.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_STATUS.AppearanceCell.BackColor")));
            this.J_STATUS.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_STATUS.AppearanceCell.GradientMode")));
            this.J_STATUS.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_STATUS.AppearanceCell.Image")));
            this.J_STATUS.AppearanceCell.Options.UseBackColor = true;
            this.J_STATUS.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_STATUS.AppearanceHeader.BackColor")));
            this.J_STATUS.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_STATUS.AppearanceHeader.ForeColor")));
            this.J_STATUS.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_STATUS.AppearanceHeader.GradientMode")));
            this.J_STATUS.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_STATUS.AppearanceHeader.Image")));
            this.J_STATUS.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_STATUS, "J_STATUS");
            this.J_STATUS.ColumnEdit = this.repositoryItemImageComboBoxStatus;
            this.J_STATUS.FieldName = "J_STATUS";
            this.J_STATUS.Name = "J_STATUS";
            this.J_STATUS.OptionsColumn.AllowEdit = false;
            this.J_STATUS.OptionsColumn.ReadOnly = true;
            this.J_STATUS.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // repositoryItemImageComboBoxStatus
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxStatus, "repositoryItemImageComboBoxStatus");
            this.repositoryItemImageComboBoxStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxStatus.Buttons"))))});
            this.repositoryItemImageComboBoxStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxStatus.Items"), resources.GetObject("repositoryItemImageComboBoxStatus.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBoxStatus.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxStatus.Items3"), resources.GetObject("repositoryItemImageComboBoxStatus.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBoxStatus.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxStatus.Items6"), resources.GetObject("repositoryItemImageComboBoxStatus.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBoxStatus.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxStatus.Items9"), resources.GetObject("repositoryItemImageComboBoxStatus.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBoxStatus.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxStatus.Items12"), resources.GetObject("repositoryItemImageComboBoxStatus.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBoxStatus.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxStatus.Items15"), resources.GetObject("repositoryItemImageComboBoxStatus.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBoxStatus.Items17"))))});
            this.repositoryItemImageComboBoxStatus.Name = "repositoryItemImageComboBoxStatus";
            // 
            // J_TGROUP
            // 
            this.J_TGROUP.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_TGROUP.AppearanceCell.BackColor")));
            this.J_TGROUP.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_TGROUP.AppearanceCell.GradientMode")));
            this.J_TGROUP.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_TGROUP.AppearanceCell.Image")));
            this.J_TGROUP.AppearanceCell.Options.UseBackColor = true;
            this.J_TGROUP.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_TGROUP.AppearanceHeader.BackColor")));
            this.J_TGROUP.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_TGROUP.AppearanceHeader.ForeColor")));
            this.J_TGROUP.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_TGROUP.AppearanceHeader.GradientMode")));
            this.J_TGROUP.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_TGROUP.AppearanceHeader.Image")));
            this.J_TGROUP.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_TGROUP, "J_TGROUP");
            this.J_TGROUP.ColumnEdit = this.repositoryItemLookUpEditTypistGroup;
            this.J_TGROUP.FieldName = "J_TGROUP";
            this.J_TGROUP.Name = "J_TGROUP";
            this.J_TGROUP.OptionsColumn.AllowEdit = false;
            this.J_TGROUP.OptionsColumn.AllowFocus = false;
            this.J_TGROUP.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEditTypistGroup
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTypistGroup, "repositoryItemLookUpEditTypistGroup");
            this.repositoryItemLookUpEditTypistGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTypistGroup.Buttons"))))});
            this.repositoryItemLookUpEditTypistGroup.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditTypistGroup.Columns"), resources.GetString("repositoryItemLookUpEditTypistGroup.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpEditTypistGroup.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditTypistGroup.Columns3"))), resources.GetString("repositoryItemLookUpEditTypistGroup.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpEditTypistGroup.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditTypistGroup.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("repositoryItemLookUpEditTypistGroup.Columns7"))))});
            this.repositoryItemLookUpEditTypistGroup.DisplayMember = "TG_DESC";
            this.repositoryItemLookUpEditTypistGroup.Name = "repositoryItemLookUpEditTypistGroup";
            this.repositoryItemLookUpEditTypistGroup.ShowFooter = false;
            this.repositoryItemLookUpEditTypistGroup.ShowHeader = false;
            this.repositoryItemLookUpEditTypistGroup.ValueMember = "TG_ID";
            // 
            // J_TRANS
            // 
            this.J_TRANS.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_TRANS.AppearanceCell.BackColor")));
            this.J_TRANS.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_TRANS.AppearanceCell.GradientMode")));
            this.J_TRANS.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_TRANS.AppearanceCell.Image")));
            this.J_TRANS.AppearanceCell.Options.UseBackColor = true;
            this.J_TRANS.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_TRANS.AppearanceHeader.BackColor")));
            this.J_TRANS.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_TRANS.AppearanceHeader.ForeColor")));
            this.J_TRANS.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_TRANS.AppearanceHeader.GradientMode")));
            this.J_TRANS.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_TRANS.AppearanceHeader.Image")));
            this.J_TRANS.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_TRANS, "J_TRANS");
            this.J_TRANS.ColumnEdit = this.repositoryItemLookUpEditTypist;
            this.J_TRANS.FieldName = "J_TRANS";
            this.J_TRANS.Name = "J_TRANS";
            this.J_TRANS.OptionsColumn.AllowEdit = false;
            this.J_TRANS.OptionsColumn.AllowFocus = false;
            this.J_TRANS.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEditTypist
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTypist, "repositoryItemLookUpEditTypist");
            this.repositoryItemLookUpEditTypist.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTypist.Buttons"))))});
            this.repositoryItemLookUpEditTypist.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("repositoryItemLookUpEditTypist.Columns"), resources.GetString("repositoryItemLookUpEditTypist.Columns1"), ((int)(resources.GetObject("repositoryItemLookUpEditTypist.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("repositoryItemLookUpEditTypist.Columns3"))), resources.GetString("repositoryItemLookUpEditTypist.Columns4"), ((bool)(resources.GetObject("repositoryItemLookUpEditTypist.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("repositoryItemLookUpEditTypist.Columns6"))), ((DevExpress.Data.ColumnSortOrder)(resources.GetObject("repositoryItemLookUpEditTypist.Columns7"))))});
            this.repositoryItemLookUpEditTypist.DisplayMember = "T_NAME";
            this.repositoryItemLookUpEditTypist.Name = "repositoryItemLookUpEditTypist";
            this.repositoryItemLookUpEditTypist.ShowFooter = false;
            this.repositoryItemLookUpEditTypist.ShowHeader = false;
            this.repositoryItemLookUpEditTypist.ValueMember = "T_ID";
            // 
            // J_ONHOLD
            // 
            this.J_ONHOLD.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_ONHOLD.AppearanceCell.BackColor")));
            this.J_ONHOLD.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_ONHOLD.AppearanceCell.GradientMode")));
            this.J_ONHOLD.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_ONHOLD.AppearanceCell.Image")));
            this.J_ONHOLD.AppearanceCell.Options.UseBackColor = true;
            this.J_ONHOLD.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_ONHOLD.AppearanceHeader.BackColor")));
            this.J_ONHOLD.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_ONHOLD.AppearanceHeader.ForeColor")));
            this.J_ONHOLD.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_ONHOLD.AppearanceHeader.GradientMode")));
            this.J_ONHOLD.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_ONHOLD.AppearanceHeader.Image")));
            this.J_ONHOLD.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_ONHOLD, "J_ONHOLD");
            this.J_ONHOLD.ColumnEdit = this.repositoryItemImageComboBoxOnhold;
            this.J_ONHOLD.FieldName = "J_ONHOLD";
            this.J_ONHOLD.Name = "J_ONHOLD";
            this.J_ONHOLD.OptionsColumn.AllowEdit = false;
            this.J_ONHOLD.OptionsColumn.AllowFocus = false;
            this.J_ONHOLD.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemImageComboBoxOnhold
            // 
            resources.ApplyResources(this.repositoryItemImageComboBoxOnhold, "repositoryItemImageComboBoxOnhold");
            this.repositoryItemImageComboBoxOnhold.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBoxOnhold.Buttons"))))});
            this.repositoryItemImageComboBoxOnhold.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxOnhold.Items"), resources.GetObject("repositoryItemImageComboBoxOnhold.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBoxOnhold.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBoxOnhold.Items3"), resources.GetObject("repositoryItemImageComboBoxOnhold.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBoxOnhold.Items5"))))});
            this.repositoryItemImageComboBoxOnhold.Name = "repositoryItemImageComboBoxOnhold";
            // 
            // J_REDATE_LOCAL
            // 
            this.J_REDATE_LOCAL.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_REDATE_LOCAL.AppearanceCell.BackColor")));
            this.J_REDATE_LOCAL.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_REDATE_LOCAL.AppearanceCell.GradientMode")));
            this.J_REDATE_LOCAL.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_REDATE_LOCAL.AppearanceCell.Image")));
            this.J_REDATE_LOCAL.AppearanceCell.Options.UseBackColor = true;
            this.J_REDATE_LOCAL.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_REDATE_LOCAL.AppearanceHeader.BackColor")));
            this.J_REDATE_LOCAL.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_REDATE_LOCAL.AppearanceHeader.ForeColor")));
            this.J_REDATE_LOCAL.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_REDATE_LOCAL.AppearanceHeader.GradientMode")));
            this.J_REDATE_LOCAL.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_REDATE_LOCAL.AppearanceHeader.Image")));
            this.J_REDATE_LOCAL.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_REDATE_LOCAL, "J_REDATE_LOCAL");
            this.J_REDATE_LOCAL.DisplayFormat.FormatString = "g";
            this.J_REDATE_LOCAL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.J_REDATE_LOCAL.FieldName = "J_REDATE_LOCAL";
            this.J_REDATE_LOCAL.Name = "J_REDATE_LOCAL";
            this.J_REDATE_LOCAL.OptionsColumn.AllowEdit = false;
            this.J_REDATE_LOCAL.OptionsColumn.AllowFocus = false;
            this.J_REDATE_LOCAL.OptionsColumn.ReadOnly = true;
            this.J_REDATE_LOCAL.Tag = "J_REDATE";
            this.J_REDATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // J_LENGTH_LOCAL
            // 
            this.J_LENGTH_LOCAL.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_LENGTH_LOCAL.AppearanceCell.BackColor")));
            this.J_LENGTH_LOCAL.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_LENGTH_LOCAL.AppearanceCell.GradientMode")));
            this.J_LENGTH_LOCAL.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_LENGTH_LOCAL.AppearanceCell.Image")));
            this.J_LENGTH_LOCAL.AppearanceCell.Options.UseBackColor = true;
            this.J_LENGTH_LOCAL.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_LENGTH_LOCAL.AppearanceHeader.BackColor")));
            this.J_LENGTH_LOCAL.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_LENGTH_LOCAL.AppearanceHeader.ForeColor")));
            this.J_LENGTH_LOCAL.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_LENGTH_LOCAL.AppearanceHeader.GradientMode")));
            this.J_LENGTH_LOCAL.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_LENGTH_LOCAL.AppearanceHeader.Image")));
            this.J_LENGTH_LOCAL.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_LENGTH_LOCAL, "J_LENGTH_LOCAL");
            this.J_LENGTH_LOCAL.DisplayFormat.FormatString = "##0:00:00";
            this.J_LENGTH_LOCAL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.J_LENGTH_LOCAL.FieldName = "J_LENGTH_LOCAL";
            this.J_LENGTH_LOCAL.Name = "J_LENGTH_LOCAL";
            this.J_LENGTH_LOCAL.OptionsColumn.AllowEdit = false;
            this.J_LENGTH_LOCAL.OptionsColumn.AllowFocus = false;
            this.J_LENGTH_LOCAL.OptionsColumn.ReadOnly = true;
            this.J_LENGTH_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // J_TRANTIME_LOCAL
            // 
            this.J_TRANTIME_LOCAL.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceCell.BackColor")));
            this.J_TRANTIME_LOCAL.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceCell.GradientMode")));
            this.J_TRANTIME_LOCAL.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceCell.Image")));
            this.J_TRANTIME_LOCAL.AppearanceCell.Options.UseBackColor = true;
            this.J_TRANTIME_LOCAL.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceHeader.BackColor")));
            this.J_TRANTIME_LOCAL.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceHeader.ForeColor")));
            this.J_TRANTIME_LOCAL.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceHeader.GradientMode")));
            this.J_TRANTIME_LOCAL.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_TRANTIME_LOCAL.AppearanceHeader.Image")));
            this.J_TRANTIME_LOCAL.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_TRANTIME_LOCAL, "J_TRANTIME_LOCAL");
            this.J_TRANTIME_LOCAL.DisplayFormat.FormatString = "##0:00:00";
            this.J_TRANTIME_LOCAL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.J_TRANTIME_LOCAL.FieldName = "J_TRANTIME_LOCAL";
            this.J_TRANTIME_LOCAL.Name = "J_TRANTIME_LOCAL";
            this.J_TRANTIME_LOCAL.OptionsColumn.AllowEdit = false;
            this.J_TRANTIME_LOCAL.OptionsColumn.AllowFocus = false;
            this.J_TRANTIME_LOCAL.OptionsColumn.ReadOnly = true;
            this.J_TRANTIME_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // J_CODATE_LOCAL
            // 
            this.J_CODATE_LOCAL.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("J_CODATE_LOCAL.AppearanceCell.BackColor")));
            this.J_CODATE_LOCAL.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_CODATE_LOCAL.AppearanceCell.GradientMode")));
            this.J_CODATE_LOCAL.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("J_CODATE_LOCAL.AppearanceCell.Image")));
            this.J_CODATE_LOCAL.AppearanceCell.Options.UseBackColor = true;
            this.J_CODATE_LOCAL.AppearanceHeader.BackColor = ((System.Drawing.Color)(resources.GetObject("J_CODATE_LOCAL.AppearanceHeader.BackColor")));
            this.J_CODATE_LOCAL.AppearanceHeader.ForeColor = ((System.Drawing.Color)(resources.GetObject("J_CODATE_LOCAL.AppearanceHeader.ForeColor")));
            this.J_CODATE_LOCAL.AppearanceHeader.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("J_CODATE_LOCAL.AppearanceHeader.GradientMode")));
            this.J_CODATE_LOCAL.AppearanceHeader.Image = ((System.Drawing.Image)(resources.GetObject("J_CODATE_LOCAL.AppearanceHeader.Image")));
            this.J_CODATE_LOCAL.AppearanceHeader.Options.UseBackColor = true;
            resources.ApplyResources(this.J_CODATE_LOCAL, "J_CODATE_LOCAL");
            this.J_CODATE_LOCAL.DisplayFormat.FormatString = "g";
            this.J_CODATE_LOCAL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.J_CODATE_LOCAL.FieldName = "J_CODATE_LOCAL";
            this.J_CODATE_LOCAL.Name = "J_CODATE_LOCAL";
            this.J_CODATE_LOCAL.OptionsColumn.AllowEdit = false;
            this.J_CODATE_LOCAL.OptionsColumn.AllowFocus = false;
            this.J_CODATE_LOCAL.OptionsColumn.ReadOnly = true;
            this.J_CODATE_LOCAL.Tag = "J_CODATE";
            this.J_CODATE_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // J_ATTACHMENTS
            // 
            resources.ApplyResources(this.J_ATTACHMENTS, "J_ATTACHMENTS");
            this.J_ATTACHMENTS.FieldName = "J_ATTACHMENTS";
            this.J_ATTACHMENTS.Name = "J_ATTACHMENTS";
            // 
            // J_REVIEW
            // 
            resources.ApplyResources(this.J_REVIEW, "J_REVIEW");
            this.J_REVIEW.FieldName = "J_REVIEW";
            this.J_REVIEW.Name = "J_REVIEW";
            // 
            // J_LENGTH
            // 
            resources.ApplyResources(this.J_LENGTH, "J_LENGTH");
            this.J_LENGTH.FieldName = "J_LENGTH";
            this.J_LENGTH.Name = "J_LENGTH";
            // 
            // J_LENGTH_MINS_LOCAL
            // 
            resources.ApplyResources(this.J_LENGTH_MINS_LOCAL, "J_LENGTH_MINS_LOCAL");
            this.J_LENGTH_MINS_LOCAL.FieldName = "J_LENGTH_MINS_LOCAL";
            this.J_LENGTH_MINS_LOCAL.Name = "J_LENGTH_MINS_LOCAL";
            this.J_LENGTH_MINS_LOCAL.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // J_CODATE
            // 
            resources.ApplyResources(this.J_CODATE, "J_CODATE");
            this.J_CODATE.FieldName = "J_CODATE";
            this.J_CODATE.Name = "J_CODATE";
            // 
            // J_REDATE
            // 
            resources.ApplyResources(this.J_REDATE, "J_REDATE");
            this.J_REDATE.FieldName = "J_REDATE";
            this.J_REDATE.Name = "J_REDATE";
            // 
            // J_STDATE
            // 
            resources.ApplyResources(this.J_STDATE, "J_STDATE");
            this.J_STDATE.FieldName = "J_STDATE";
            this.J_STDATE.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
            this.J_STDATE.Name = "J_STDATE";
            // 
            // J_PRKEY
            // 
            resources.ApplyResources(this.J_PRKEY, "J_PRKEY");
            this.J_PRKEY.FieldName = "J_PRKEY";
            this.J_PRKEY.Name = "J_PRKEY";
            // 
            // J_TRANTIME
            // 
            resources.ApplyResources(this.J_TRANTIME, "J_TRANTIME");
            this.J_TRANTIME.FieldName = "J_TRANTIME";
            this.J_TRANTIME.Name = "J_TRANTIME";
            // 
            // J_SRSTATUS
            // 
            resources.ApplyResources(this.J_SRSTATUS, "J_SRSTATUS");
            this.J_SRSTATUS.FieldName = "J_SRSTATUS";
            this.J_SRSTATUS.Name = "J_SRSTATUS";
            // 
            // J_DOWNLOADED
            // 
            resources.ApplyResources(this.J_DOWNLOADED, "J_DOWNLOADED");
            this.J_DOWNLOADED.FieldName = "J_DOWNLOADED";
            this.J_DOWNLOADED.Name = "J_DOWNLOADED";
            // 
            // repositoryItemTextEditBookmarks
            // 
            resources.ApplyResources(this.repositoryItemTextEditBookmarks, "repositoryItemTextEditBookmarks");
            this.repositoryItemTextEditBookmarks.HideSelection = false;
            this.repositoryItemTextEditBookmarks.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.AutoComplete")));
            this.repositoryItemTextEditBookmarks.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.BeepOnError")));
            this.repositoryItemTextEditBookmarks.Mask.EditMask = resources.GetString("repositoryItemTextEditBookmarks.Mask.EditMask");
            this.repositoryItemTextEditBookmarks.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEditBookmarks.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.MaskType")));
            this.repositoryItemTextEditBookmarks.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.PlaceHolder")));
            this.repositoryItemTextEditBookmarks.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.SaveLiteral")));
            this.repositoryItemTextEditBookmarks.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEditBookmarks.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEditBookmarks.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEditBookmarks.Name = "repositoryItemTextEditBookmarks";
            this.repositoryItemTextEditBookmarks.ReadOnly = true;
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gridZipFiles);
            this.xtraTabPage1.Controls.Add(this.standaloneBarDockControlAttachments);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // standaloneBarDockControlAttachments
            // 
            resources.ApplyResources(this.standaloneBarDockControlAttachments, "standaloneBarDockControlAttachments");
            this.standaloneBarDockControlAttachments.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("standaloneBarDockControlAttachments.Appearance.GradientMode")));
            this.standaloneBarDockControlAttachments.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("standaloneBarDockControlAttachments.Appearance.Image")));
            this.standaloneBarDockControlAttachments.CausesValidation = false;
            this.standaloneBarDockControlAttachments.Name = "standaloneBarDockControlAttachments";
            // 
            // xtraTabPage3
            // 
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            this.xtraTabPage3.Controls.Add(this.gridControlBookmarks);
            this.xtraTabPage3.Controls.Add(this.standaloneBarDockControlBookmarks);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.PageVisible = false;
            // 
            // gridControlBookmarks
            // 
            resources.ApplyResources(this.gridControlBookmarks, "gridControlBookmarks");
            this.gridControlBookmarks.AllowDrop = true;
            this.gridControlBookmarks.DataSource = this.bookmarksBindingSource;
            this.gridControlBookmarks.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlBookmarks.EmbeddedNavigator.AccessibleDescription");
            this.gridControlBookmarks.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlBookmarks.EmbeddedNavigator.AccessibleName");
            this.gridControlBookmarks.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlBookmarks.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.Anchor")));
            this.gridControlBookmarks.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.BackgroundImage")));
            this.gridControlBookmarks.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlBookmarks.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.ImeMode")));
            this.gridControlBookmarks.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.MaximumSize")));
            this.gridControlBookmarks.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.TextLocation")));
            this.gridControlBookmarks.EmbeddedNavigator.ToolTip = resources.GetString("gridControlBookmarks.EmbeddedNavigator.ToolTip");
            this.gridControlBookmarks.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlBookmarks.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlBookmarks.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlBookmarks.EmbeddedNavigator.ToolTipTitle");
            this.gridControlBookmarks.MainView = this.gridViewBookmarks;
            this.gridControlBookmarks.Name = "gridControlBookmarks";
            this.gridControlBookmarks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.bookmarkRepositoryItemImageComboBox,
            this.BookmarkNotesrepositoryItemMemoEdit});
            this.gridControlBookmarks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBookmarks});
            this.gridControlBookmarks.Click += new System.EventHandler(this.gridControlBookmarks_Click);
            this.gridControlBookmarks.DoubleClick += new System.EventHandler(this.gridControlBookmarks_DoubleClick);
            // 
            // bookmarksBindingSource
            // 
            this.bookmarksBindingSource.DataSource = typeof(Drabetia.Client.Bookmarks.Models.BookmarksCollection);
            // 
            // gridViewBookmarks
            // 
            resources.ApplyResources(this.gridViewBookmarks, "gridViewBookmarks");
            this.gridViewBookmarks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.positionColumn,
            this.playStateColumn,
            this.descriptionColumn,
            this.voxBytesColumn,
            this.VoiceNote});
            this.gridViewBookmarks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewBookmarks.GridControl = this.gridControlBookmarks;
            this.gridViewBookmarks.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewBookmarks.Name = "gridViewBookmarks";
            this.gridViewBookmarks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBookmarks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBookmarks.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewBookmarks.OptionsBehavior.Editable = false;
            this.gridViewBookmarks.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewBookmarks.OptionsCustomization.AllowFilter = false;
            this.gridViewBookmarks.OptionsCustomization.AllowGroup = false;
            this.gridViewBookmarks.OptionsCustomization.AllowRowSizing = true;
            this.gridViewBookmarks.OptionsLayout.Columns.AddNewColumns = false;
            this.gridViewBookmarks.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridViewBookmarks.OptionsMenu.EnableColumnMenu = false;
            this.gridViewBookmarks.OptionsMenu.EnableFooterMenu = false;
            this.gridViewBookmarks.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewBookmarks.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewBookmarks.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewBookmarks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewBookmarks.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewBookmarks.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridViewBookmarks.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewBookmarks.OptionsView.RowAutoHeight = true;
            this.gridViewBookmarks.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewBookmarks.OptionsView.ShowGroupPanel = false;
            this.gridViewBookmarks.OptionsView.ShowIndicator = false;
            this.gridViewBookmarks.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.voxBytesColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewBookmarks.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewBookmarks_CustomDrawCell);
            this.gridViewBookmarks.DoubleClick += new System.EventHandler(this.gridViewBookmarks_DoubleClick);
            // 
            // positionColumn
            // 
            this.positionColumn.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("positionColumn.AppearanceCell.GradientMode")));
            this.positionColumn.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("positionColumn.AppearanceCell.Image")));
            this.positionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.positionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.positionColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.positionColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.positionColumn, "positionColumn");
            this.positionColumn.FieldName = "Position";
            this.positionColumn.MaxWidth = 60;
            this.positionColumn.MinWidth = 60;
            this.positionColumn.Name = "positionColumn";
            this.positionColumn.OptionsColumn.AllowEdit = false;
            this.positionColumn.OptionsColumn.AllowFocus = false;
            this.positionColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.positionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.positionColumn.OptionsColumn.ReadOnly = true;
            this.positionColumn.OptionsColumn.TabStop = false;
            this.positionColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // playStateColumn
            // 
            resources.ApplyResources(this.playStateColumn, "playStateColumn");
            this.playStateColumn.ColumnEdit = this.bookmarkRepositoryItemImageComboBox;
            this.playStateColumn.FieldName = "PlayStateIndex";
            this.playStateColumn.MaxWidth = 20;
            this.playStateColumn.Name = "playStateColumn";
            this.playStateColumn.OptionsColumn.AllowEdit = false;
            this.playStateColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.playStateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.playStateColumn.OptionsColumn.ShowCaption = false;
            this.playStateColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // bookmarkRepositoryItemImageComboBox
            // 
            resources.ApplyResources(this.bookmarkRepositoryItemImageComboBox, "bookmarkRepositoryItemImageComboBox");
            this.bookmarkRepositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("bookmarkRepositoryItemImageComboBox.Buttons"))))});
            this.bookmarkRepositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("bookmarkRepositoryItemImageComboBox.Items"), resources.GetObject("bookmarkRepositoryItemImageComboBox.Items1"), ((int)(resources.GetObject("bookmarkRepositoryItemImageComboBox.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("bookmarkRepositoryItemImageComboBox.Items3"), resources.GetObject("bookmarkRepositoryItemImageComboBox.Items4"), ((int)(resources.GetObject("bookmarkRepositoryItemImageComboBox.Items5"))))});
            this.bookmarkRepositoryItemImageComboBox.Name = "bookmarkRepositoryItemImageComboBox";
            this.bookmarkRepositoryItemImageComboBox.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Flat;
            this.bookmarkRepositoryItemImageComboBox.SmallImages = this.bookmarksViewImageList;
            // 
            // bookmarksViewImageList
            // 
            this.bookmarksViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("bookmarksViewImageList.ImageStream")));
            this.bookmarksViewImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.bookmarksViewImageList.Images.SetKeyName(0, "BlackGlassPlay_16x16.png");
            this.bookmarksViewImageList.Images.SetKeyName(1, "BlackGlassStop_16x16.png");
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("descriptionColumn.AppearanceCell.GradientMode")));
            this.descriptionColumn.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("descriptionColumn.AppearanceCell.Image")));
            this.descriptionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.descriptionColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.descriptionColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.descriptionColumn, "descriptionColumn");
            this.descriptionColumn.ColumnEdit = this.BookmarkNotesrepositoryItemMemoEdit;
            this.descriptionColumn.FieldName = "Text";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.OptionsColumn.AllowEdit = false;
            this.descriptionColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.descriptionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.descriptionColumn.OptionsColumn.ReadOnly = true;
            this.descriptionColumn.OptionsColumn.TabStop = false;
            this.descriptionColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // BookmarkNotesrepositoryItemMemoEdit
            // 
            resources.ApplyResources(this.BookmarkNotesrepositoryItemMemoEdit, "BookmarkNotesrepositoryItemMemoEdit");
            this.BookmarkNotesrepositoryItemMemoEdit.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("BookmarkNotesrepositoryItemMemoEdit.Appearance.GradientMode")));
            this.BookmarkNotesrepositoryItemMemoEdit.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("BookmarkNotesrepositoryItemMemoEdit.Appearance.Image")));
            this.BookmarkNotesrepositoryItemMemoEdit.Appearance.Options.UseTextOptions = true;
            this.BookmarkNotesrepositoryItemMemoEdit.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.BookmarkNotesrepositoryItemMemoEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.BookmarkNotesrepositoryItemMemoEdit.Name = "BookmarkNotesrepositoryItemMemoEdit";
            this.BookmarkNotesrepositoryItemMemoEdit.ReadOnly = true;
            // 
            // voxBytesColumn
            // 
            resources.ApplyResources(this.voxBytesColumn, "voxBytesColumn");
            this.voxBytesColumn.FieldName = "VoxBytes";
            this.voxBytesColumn.Name = "voxBytesColumn";
            this.voxBytesColumn.OptionsColumn.AllowEdit = false;
            this.voxBytesColumn.OptionsColumn.AllowFocus = false;
            this.voxBytesColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.voxBytesColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.voxBytesColumn.OptionsColumn.TabStop = false;
            // 
            // VoiceNote
            // 
            this.VoiceNote.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("VoiceNote.AppearanceCell.GradientMode")));
            this.VoiceNote.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("VoiceNote.AppearanceCell.Image")));
            this.VoiceNote.AppearanceCell.Options.UseTextOptions = true;
            this.VoiceNote.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.VoiceNote.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.VoiceNote.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.VoiceNote, "VoiceNote");
            this.VoiceNote.FieldName = "VoiceNote";
            this.VoiceNote.MaxWidth = 80;
            this.VoiceNote.MinWidth = 80;
            this.VoiceNote.Name = "VoiceNote";
            this.VoiceNote.OptionsColumn.AllowEdit = false;
            this.VoiceNote.OptionsColumn.AllowFocus = false;
            this.VoiceNote.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.VoiceNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.VoiceNote.OptionsColumn.ReadOnly = true;
            this.VoiceNote.OptionsColumn.TabStop = false;
            this.VoiceNote.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // standaloneBarDockControlBookmarks
            // 
            resources.ApplyResources(this.standaloneBarDockControlBookmarks, "standaloneBarDockControlBookmarks");
            this.standaloneBarDockControlBookmarks.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("standaloneBarDockControlBookmarks.Appearance.GradientMode")));
            this.standaloneBarDockControlBookmarks.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("standaloneBarDockControlBookmarks.Appearance.Image")));
            this.standaloneBarDockControlBookmarks.CausesValidation = false;
            this.standaloneBarDockControlBookmarks.Name = "standaloneBarDockControlBookmarks";
            // 
            // popupMenuAttachments
            // 
            this.popupMenuAttachments.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnZipAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnZipOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnZipDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAttachmentPaste)});
            this.popupMenuAttachments.Manager = this.barManager1;
            this.popupMenuAttachments.Name = "popupMenuAttachments";
            // 
            // btnZipAdd
            // 
            resources.ApplyResources(this.btnZipAdd, "btnZipAdd");
            this.btnZipAdd.Id = 0;
            this.btnZipAdd.Name = "btnZipAdd";
            this.btnZipAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnZipAdd_ItemClick);
            // 
            // btnZipOpen
            // 
            resources.ApplyResources(this.btnZipOpen, "btnZipOpen");
            this.btnZipOpen.Id = 1;
            this.btnZipOpen.Name = "btnZipOpen";
            this.btnZipOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnZipOpen_ItemClick);
            // 
            // btnZipDelete
            // 
            resources.ApplyResources(this.btnZipDelete, "btnZipDelete");
            this.btnZipDelete.Id = 2;
            this.btnZipDelete.Name = "btnZipDelete";
            this.btnZipDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnZipDelete_ItemClick);
            // 
            // buttonAttachmentPaste
            // 
            resources.ApplyResources(this.buttonAttachmentPaste, "buttonAttachmentPaste");
            this.buttonAttachmentPaste.Enabled = false;
            this.buttonAttachmentPaste.Id = 3;
            this.buttonAttachmentPaste.Name = "buttonAttachmentPaste";
            this.buttonAttachmentPaste.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.buttonAttachmentPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonZipPaste_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barAttachments});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.standaloneBarDockControlAttachments);
            this.barManager1.DockControls.Add(this.standaloneBarDockControlBookmarks);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnZipAdd,
            this.btnZipOpen,
            this.btnZipDelete,
            this.buttonAttachmentPaste,
            this.barButtonItem1,
            this.barButtonItem2,
            this.btnVoiceNote});
            this.barManager1.MainMenu = this.barAttachments;
            this.barManager1.MaxItemId = 9;
            // 
            // barAttachments
            // 
            this.barAttachments.BarName = "AttachmentsToolbar";
            this.barAttachments.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.barAttachments.DockCol = 0;
            this.barAttachments.DockRow = 0;
            this.barAttachments.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barAttachments.FloatLocation = new System.Drawing.Point(250, 226);
            this.barAttachments.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnZipOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnZipAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnZipDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonAttachmentPaste)});
            this.barAttachments.OptionsBar.AllowQuickCustomization = false;
            this.barAttachments.OptionsBar.DisableCustomization = true;
            this.barAttachments.OptionsBar.DrawDragBorder = false;
            this.barAttachments.OptionsBar.UseWholeRow = true;
            this.barAttachments.StandaloneBarDockControl = this.standaloneBarDockControlAttachments;
            resources.ApplyResources(this.barAttachments, "barAttachments");
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 6;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // btnVoiceNote
            // 
            resources.ApplyResources(this.btnVoiceNote, "btnVoiceNote");
            this.btnVoiceNote.Id = 8;
            this.btnVoiceNote.Name = "btnVoiceNote";
            this.btnVoiceNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnVoiceNote_ItemClick);
            // 
            // bookmarksBar
            // 
            this.bookmarksBar.BarName = "BookmarksToolbar";
            this.bookmarksBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Standalone;
            this.bookmarksBar.DockCol = 0;
            this.bookmarksBar.DockRow = 0;
            this.bookmarksBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bookmarksBar.FloatLocation = new System.Drawing.Point(250, 226);
            this.bookmarksBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBookmarkPlayState),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBookmarkAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBookmarkEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBookmarkRemove),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnVoiceNote)});
            this.bookmarksBar.OptionsBar.AllowQuickCustomization = false;
            this.bookmarksBar.OptionsBar.DisableCustomization = true;
            this.bookmarksBar.OptionsBar.DrawDragBorder = false;
            this.bookmarksBar.OptionsBar.UseWholeRow = true;
            this.bookmarksBar.StandaloneBarDockControl = this.standaloneBarDockControlBookmarks;
            resources.ApplyResources(this.bookmarksBar, "bookmarksBar");
            // 
            // btnBookmarkPlayState
            // 
            resources.ApplyResources(this.btnBookmarkPlayState, "btnBookmarkPlayState");
            this.btnBookmarkPlayState.Id = 3;
            this.btnBookmarkPlayState.Name = "btnBookmarkPlayState";
            this.btnBookmarkPlayState.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBookmarkPlayState_ItemClick);
            // 
            // btnBookmarkAdd
            // 
            resources.ApplyResources(this.btnBookmarkAdd, "btnBookmarkAdd");
            this.btnBookmarkAdd.Id = 4;
            this.btnBookmarkAdd.Name = "btnBookmarkAdd";
            this.btnBookmarkAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBookmarkAdd_ItemClick);
            // 
            // btnBookmarkEdit
            // 
            resources.ApplyResources(this.btnBookmarkEdit, "btnBookmarkEdit");
            this.btnBookmarkEdit.Id = 5;
            this.btnBookmarkEdit.Name = "btnBookmarkEdit";
            this.btnBookmarkEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBookmarkEdit_ItemClick);
            // 
            // btnBookmarkRemove
            // 
            resources.ApplyResources(this.btnBookmarkRemove, "btnBookmarkRemove");
            this.btnBookmarkRemove.Id = 0;
            this.btnBookmarkRemove.Name = "btnBookmarkRemove";
            this.btnBookmarkRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBookmarkRemove_ItemClick);
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bookmarksBar});
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl3);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.Form = this;
            this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnBookmarkRemove,
            this.btnBookmarkPlayState,
            this.btnBookmarkAdd,
            this.btnBookmarkEdit});
            this.barManager2.MainMenu = this.bookmarksBar;
            this.barManager2.MaxItemId = 7;
            // 
            // barDockControl1
            // 
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.barDockControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl1.Appearance.GradientMode")));
            this.barDockControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl1.Appearance.Image")));
            this.barDockControl1.CausesValidation = false;
            // 
            // barDockControl2
            // 
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.barDockControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl2.Appearance.GradientMode")));
            this.barDockControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl2.Appearance.Image")));
            this.barDockControl2.CausesValidation = false;
            // 
            // barDockControl3
            // 
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.barDockControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl3.Appearance.GradientMode")));
            this.barDockControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl3.Appearance.Image")));
            this.barDockControl3.CausesValidation = false;
            // 
            // barDockControl4
            // 
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.barDockControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl4.Appearance.GradientMode")));
            this.barDockControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl4.Appearance.Image")));
            this.barDockControl4.CausesValidation = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertiesView";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PropertiesForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridZipFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewZipFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardViewProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJobtype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditTargetDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditTargetDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditUserFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEditNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAuthor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypistGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTypist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxOnhold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditBookmarks)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBookmarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarksBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBookmarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarkRepositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BookmarkNotesrepositoryItemMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAttachments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
