using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeTia.Client.Playbar.Properties.Views
{
    public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, Drabetia.Client.Bookmarks.views.IBookmarksView
    {
        private TypistCurrentJob currentJob;
        private bool hasBeenShownBefore;
        private int lastJobDisplayed;
        private Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator;
        private DrabeTia.Client.Bookmarks.SelectedBookmarkHasChangedEvent selectedBookmarkHasChangedEvent;
        private DrabeTia.Client.Bookmarks.CurrentPlayingBookmarkHasChangedEvent currentPlayingBookmarkHasChangedEvent;
        private DrabeTia.Client.Bookmarks.VoiceNotes voiceNotes;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridZipFiles;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewZipFiles;
        private DevExpress.XtraGrid.Columns.GridColumn Filename;
        private DevExpress.XtraGrid.Columns.GridColumn Type;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridControlProperties;
        internal DevExpress.XtraGrid.Views.Card.CardView cardViewProperties;
        private DevExpress.XtraGrid.Columns.GridColumn J_JNUMBER;
        private DevExpress.XtraGrid.Columns.GridColumn J_DEPT;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn J_JOBTYPE;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJobtype;
        private DevExpress.XtraGrid.Columns.GridColumn J_PRIORITY;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxPriority;
        private DevExpress.XtraGrid.Columns.GridColumn J_STDATE_LOCAL;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditTargetDate;
        private DevExpress.XtraGrid.Columns.GridColumn j_Custom1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditUserFields;
        private DevExpress.XtraGrid.Columns.GridColumn j_Custom2;
        private DevExpress.XtraGrid.Columns.GridColumn j_Custom3;
        private DevExpress.XtraGrid.Columns.GridColumn j_Custom4;
        private DevExpress.XtraGrid.Columns.GridColumn j_Custom5;
        private DevExpress.XtraGrid.Columns.GridColumn J_NOTES;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditNotes;
        private DevExpress.XtraGrid.Columns.GridColumn J_AUTHOR;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAuthor;
        private DevExpress.XtraGrid.Columns.GridColumn A_WPHONE;
        private DevExpress.XtraGrid.Columns.GridColumn A_EMAIL;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditEmail;
        private DevExpress.XtraGrid.Columns.GridColumn J_STATUS;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxStatus;
        private DevExpress.XtraGrid.Columns.GridColumn J_TGROUP;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTypistGroup;
        private DevExpress.XtraGrid.Columns.GridColumn J_TRANS;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTypist;
        private DevExpress.XtraGrid.Columns.GridColumn J_ONHOLD;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxOnhold;
        private DevExpress.XtraGrid.Columns.GridColumn J_REDATE_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn J_LENGTH_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn J_TRANTIME_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn J_CODATE_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn J_ATTACHMENTS;
        private DevExpress.XtraGrid.Columns.GridColumn J_REVIEW;
        private DevExpress.XtraGrid.Columns.GridColumn J_LENGTH;
        private DevExpress.XtraGrid.Columns.GridColumn J_LENGTH_MINS_LOCAL;
        private DevExpress.XtraGrid.Columns.GridColumn J_CODATE;
        private DevExpress.XtraGrid.Columns.GridColumn J_REDATE;
        private DevExpress.XtraGrid.Columns.GridColumn J_STDATE;
        private DevExpress.XtraGrid.Columns.GridColumn J_PRKEY;
        private DevExpress.XtraGrid.Columns.GridColumn J_TRANTIME;
        private DevExpress.XtraGrid.Columns.GridColumn J_SRSTATUS;
        private DevExpress.XtraGrid.Columns.GridColumn J_DOWNLOADED;
        private DevExpress.XtraBars.PopupMenu popupMenuAttachments;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControlAttachments;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barAttachments;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnZipAdd;
        private DevExpress.XtraBars.BarButtonItem btnZipOpen;
        private DevExpress.XtraBars.BarButtonItem btnZipDelete;
        private DevExpress.XtraBars.BarButtonItem buttonAttachmentPaste;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraGrid.GridControl gridControlBookmarks;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControlBookmarks;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Bar bookmarksBar;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.BarButtonItem btnBookmarkRemove;
        private System.Windows.Forms.BindingSource bookmarksBindingSource;
        private DevExpress.XtraBars.BarButtonItem btnBookmarkPlayState;
        private DevExpress.XtraBars.BarButtonItem btnBookmarkAdd;
        private DevExpress.XtraGrid.Columns.GridColumn positionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn playStateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox bookmarkRepositoryItemImageComboBox;
        private System.Windows.Forms.ImageList bookmarksViewImageList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBookmarks;
        private DevExpress.XtraBars.BarButtonItem btnBookmarkEdit;
        private DevExpress.XtraGrid.Columns.GridColumn voxBytesColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditBookmarks;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit BookmarkNotesrepositoryItemMemoEdit;
        private DevExpress.XtraGrid.Columns.GridColumn VoiceNote;
        private DevExpress.XtraBars.BarButtonItem btnVoiceNote;

        public Drabetia.Client.Bookmarks.Models.IBookmarksCollection Bookmarks
        {
            get
            {
                return bookmarksBindingSource.DataSource as Drabetia.Client.Bookmarks.Models.IBookmarksCollection;
            }

            set
            {
                bookmarksBindingSource.DataSource = value;
            }
        }

        public bool IsVisable
        {
            get { return this.Visible; }
        }

        private readonly System.Collections.Hashtable fileExtensionImageIndex = new System.Collections.Hashtable();
        private System.Windows.Forms.BindingSource bindingSourceJobType = new System.Windows.Forms.BindingSource();

        public PropertiesView(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;   // Keep a handle to the event Aggregator

            try
            {
                if (selectedBookmarkHasChangedEvent == null)
                {
                    selectedBookmarkHasChangedEvent = eventAggregator.GetEvent<DrabeTia.Client.Bookmarks.SelectedBookmarkHasChangedEvent>();
                    if (selectedBookmarkHasChangedEvent == null)
                    {
                        throw new DrabeTia.Client.Bookmarks.BookmarksException("Could not get selectedBookmarkHasChangedEvent from the aggregator");
                    }
                    selectedBookmarkHasChangedEvent.Subscribe(OnSelectedBookmarkHasChanged);
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("PropertiesView.PropertiesView() Was unable to Subscribe to selectedBookmarkHasChanged Event", ex);
            }

            try
            {
                if (currentPlayingBookmarkHasChangedEvent == null)
                {
                    currentPlayingBookmarkHasChangedEvent = eventAggregator.GetEvent<DrabeTia.Client.Bookmarks.CurrentPlayingBookmarkHasChangedEvent>();
                    if (currentPlayingBookmarkHasChangedEvent == null)
                    {
                        throw new DrabeTia.Client.Bookmarks.BookmarksException("Could not get currentPlayingBookmarkHasChangedEvent from the aggregator");
                    }
                    currentPlayingBookmarkHasChangedEvent.Subscribe(OnPlayingBookmarkHasChanged);
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("PropertiesView.PropertiesView() Was unable to Subscribe to currentPlayingBookmarkHasChanged Event", ex);
            }

            InitializeComponent();
            this.Disposed += new EventHandler(this.PropertiesView_Disposed);

            // When video is playing, properties window can be updated from 2 different threads.
            // This causes major problems without property below is set to True.
            DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;

            Filename.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo("[FileName] <> 'DrabeTiaBookmarks.xml' AND [FileName] NOT LIKE 'DrabeTiaBookmarks%.vnf' ");
            this.SetPlayButtonTextToPlay();
            this.btnVoiceNote.Caption = DrabeTia.Client.Resources.LangStrings.ButtonPlayVoiceNote;
        }

        private void PropertiesView_Disposed(object sender, EventArgs e)
        {
            DrabeTia.Libraries.Diagnostics.Logger.Debug("PropertiesView" + this.GetHashCode().ToString() + " has been disposed");
        }

        #region Properties

        public void ShowProperties(TypistCurrentJob typistCurrentJob, PlaybarJob playbar)
        {
            // Shows the properties form supplied, shows the dependent properties and
            // corrects the form position.

            try
            {
                this.LoadProperties(typistCurrentJob, true);
                
                if (!hasBeenShownBefore) // Need to set position the first time
                {
                    this.SetInitialFormPosiition(playbar);
                    hasBeenShownBefore = true;
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error(ex);
            }
        }

        public void RefreshBindings()
        {
            // Must perform this to allow changes to display
            ((System.Windows.Forms.BindingSource)gridControlProperties.DataSource).ResetBindings(false);
            gridControlProperties.RefreshDataSource();
            gridControlProperties.Refresh();

            this.RefreshBookmarkBindings();
        }

        public void RefreshBookmarkBindings()
        {
            bookmarksBindingSource.ResetBindings(false);
        }

        private void LoadProperties(TypistCurrentJob typistCurrentJob)
        {
            this.LoadProperties(typistCurrentJob, false);
        }

        private void LoadProperties(TypistCurrentJob typistCurrentJob, bool needToAssignFilter)
        {
            try
            {
                currentJob = typistCurrentJob;

                if (repositoryItemLookUpEditAuthor.DataSource == null)
                {
                    this.AssignLookupDataSources();
                    needToAssignFilter = true;
                }

                gridZipFiles.DataSource = null;
                gridZipFiles.DataSource = typistCurrentJob.ZipFiles;

                // Force a refresh from the database to ensure props are up to date
                typistCurrentJob.RefreshJobProperties();
                this.propertiesSetupUserFields();

                gridControlProperties.DataSource = typistCurrentJob.JobTable;
                gridControlProperties.RefreshDataSource();
                gridControlProperties.Refresh();
                this.propertiesSetReadOnly();

                if (needToAssignFilter)
                {
                    bindingSourceJobType.Filter = this.GetJobTypeFilterString(System.Convert.ToInt32(cardViewProperties.GetDataRow(0)["J_DEPT"]), System.Convert.ToInt32(cardViewProperties.GetDataRow(0)["J_JOBTYPE"]), false);
                }

                // REF33 - TRA000000-308
                this.Text = DrabeTia.Client.Resources.LangStrings.JobInfoCaptionFormat(typistCurrentJob.JobNumber, Utility.GetSafeString(typistCurrentJob.Author("A_NAME")));
                this.WindowState = FormWindowState.Normal;
                this.TopMost = true;
                this.Visible = true;

                // Override any call to get job properties within the integration callback
                typistCurrentJob.MainForm.FireIntegrationEvent(eTypistEvents.shortToWordEvent_FormDictationPropertiesDisplayed, string.Empty);

                // Set up for Attachments and Bookmarks
                try
                {
                    // If its a completely new job, show attachments.
                    if (typistCurrentJob.JobNumber != this.lastJobDisplayed)
                    {
                        if (typistCurrentJob.ZipFiles.Count > 0)
                        {
                            this.xtraTabControl1.SelectedTabPageIndex = 1;
                        }

                        if (this.Bookmarks.Count > 0)
                        {
                            if (typistCurrentJob.ZipFiles.Count == 1)
                            {
                                this.xtraTabControl1.SelectedTabPageIndex = 2;
                            }
                        } 
                    }
                }
                catch (Exception exTab)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Error("Was unable to select best tab page for first time display", exTab.Message);
                }

                this.lastJobDisplayed = typistCurrentJob.JobNumber;  // Keep track of last job
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Checks for locations where the form will fit on screen below the playbar
        /// and then above the playbar, and sets the location to where it best fits.
        /// </summary>
        /// <param name="playbar"></param>
        private void SetInitialFormPosiition(PlaybarJob playbar)
        {
            // Try below first
            try
            {
                int right = playbar.Location.X;
                int top = playbar.Location.Y + playbar.Height;
                System.Drawing.Rectangle boundsBelow = new System.Drawing.Rectangle(right, top, this.Width, this.Height);
                System.Windows.Forms.Screen screenBelow = System.Windows.Forms.Screen.FromRectangle(boundsBelow);
                if (screenBelow.Bounds.Contains(boundsBelow))
                {
                    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    this.Location = new System.Drawing.Point(right, top);
                    return;
                }

                // Try above
                right = playbar.Location.X;
                top = playbar.Location.Y - this.Size.Height;
                System.Drawing.Rectangle boundsAbove = new System.Drawing.Rectangle(right, top, this.Width, this.Height);
                System.Windows.Forms.Screen screenAbove = System.Windows.Forms.Screen.FromRectangle(boundsAbove);
                if (screenAbove.Bounds.Contains(boundsAbove))
                {
                    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    this.Location = new System.Drawing.Point(right, top);
                    return;
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error(ex.Message);
            }
        }

        #endregion

        #region Methods

        public void HideProperties()
        {
            try
            {
                if (this.Visible)
                {
                    StaticClassMembers.propertiesWereVisibleLastTime = true;
                    this.SetPropertiesInvisible();
                }
                else
                {
                    StaticClassMembers.propertiesWereVisibleLastTime = false;
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error(ex);
            }
        }

        public void SetPropertiesInvisible()
        {
            this.Visible = false;
            // Override any call to get job properties within the integration callback
            currentJob.MainForm.FireIntegrationEvent(eTypistEvents.shortToWordEvent_FormDictationPropertiesClosed, string.Empty);
        }
        #endregion

        #region Events

        private void PropertiesForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
               if (this.Visible)
               {
                   // Action has already been approved at the main form,
                   // but stop this locally
                   e.Cancel = true;
                   this.SetPropertiesInvisible();
                   return;     // Leave the properties physically open
               }
            }

            this.SaveProperties();
        }

        #endregion

        #region GridControlZipEvents
        /// <summary>
        /// Supplies the file type icon for the unbound "FileTypeImage" column.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridViewZipFiles_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                try
                {
                    string fieldName = e.Column.FieldName;
                    switch (fieldName)
                    {
                        case "FileTypeImage":
                            {
                                DrabeTia.Client.ZipFile zf = (DrabeTia.Client.ZipFile)currentJob.ZipFiles[e.ListSourceRowIndex];
                                int icon = this.zipGetFileTypeImage(zf.PathAndFileName);
                                if (icon >= 0 && icon < this.imageList1.Images.Count)
                                {
                                    e.Value = this.imageList1.Images[icon];
                                }
                                break;
                            }
                        default:
                            break;
                    };
                }
                catch (Exception ex)
                {
                    DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridViewZipFiles_CustomUnboundColumnData", ex);
                }
            }
        }

        /// <summary>
        /// Allow the user to view make "Hidden" file names as bold.
        /// (FSNADMIREF55-1)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridViewZipFiles_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            try
            {
                if (!gridViewZipFiles.IsValidRowHandle(e.RowHandle))
                {
                    return;
                }

                DrabeTia.Client.ZipFile zf = (DrabeTia.Client.ZipFile)gridViewZipFiles.GetRow(e.RowHandle);
 
                if (zf.HiddenFile)
                {
                    e.Appearance.Font = new Font(e.Appearance.GetFont(), FontStyle.Bold);
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridViewZipFiles_RowStyle", ex);
            }
        }

        /// <summary>
        /// Events the double click.
        /// </summary>
        /// <param name="sender">The event Sender</param>
        /// <param name="e">The event arguments</param>
        private void gridViewZipFiles_DoubleClick(object sender, System.EventArgs e)
        {
            this.zipOpenSelectedFile();
        }

        private void gridViewZipFiles_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop, false))
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.All;
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridZipFiles_DragEnter", ex);
            }
        }

        private void gridViewZipFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                bool refreshData = false;

                if (currentJob.ZipFiles.Count == 0)
                {
                    refreshData = true;
                }

                string[] files3 = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);
                foreach (string file in files3)
                {
                    currentJob.ZipAddFile(file, false);
                }

                if (refreshData)
                {
                    this.gridZipFiles.DataSource = null;
                    this.gridZipFiles.DataSource = currentJob.ZipFiles;
                }
                else
                {
                    this.gridViewZipFiles.RefreshData();
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridZipFiles_DragDrop", ex);
            }
        }

        private void gridViewZipFiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
               StaticClassMembers.hitInfo = gridViewZipFiles.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridViewZipFiles_MouseDown", ex);
            }
        }

        /// <summary>
        /// Events the mouse move and provides the drag across the adminReference integration.
        /// </summary>
        /// <param name="sender">The event Sender</param>
        /// <param name="e">The event arguments</param>
        private void gridViewZipFiles_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                StaticClassMembers.lastUserActivity = DateTime.Now;

                if (StaticClassMembers.hitInfo == null)
                {
                    return;
                }

                if (!StaticClassMembers.hitInfo.InRow)
                {
                    return;
                }

                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                {
                    return;
                }
                System.Drawing.Rectangle dragRect = new System.Drawing.Rectangle(new System.Drawing.Point(StaticClassMembers.hitInfo.HitPoint.X - System.Windows.Forms.SystemInformation.DragSize.Width / 2, StaticClassMembers.hitInfo.HitPoint.Y - System.Windows.Forms.SystemInformation.DragSize.Height / 2), System.Windows.Forms.SystemInformation.DragSize);
                if (!dragRect.Contains(new System.Drawing.Point(e.X, e.Y)) && gridViewZipFiles.IsValidRowHandle(StaticClassMembers.hitInfo.RowHandle))
                {
                    DrabeTia.Client.ZipFile zf = (DrabeTia.Client.ZipFile)gridViewZipFiles.GetRow(StaticClassMembers.hitInfo.RowHandle);
                    if (!zf.HiddenFile)
                    {
                        string[] dragFilelist = { zf.PathAndFileName };
                        gridZipFiles.DoDragDrop(new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, dragFilelist), System.Windows.Forms.DragDropEffects.Copy);
                    }
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridViewZipFiles_MouseMove", ex);
            }
        }

        private void gridViewZipFiles_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridViewZipFiles.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

                    if (hitInfo.InRow)
                    {
                        System.Windows.Forms.IDataObject clipboardObject = System.Windows.Forms.Clipboard.GetDataObject();
                        if (clipboardObject.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                        {
                            System.IO.MemoryStream dropEffect = (System.IO.MemoryStream)clipboardObject.GetData("Preferred DropEffect", true);
                            int Value = dropEffect.ReadByte();
                            dropEffect.Close();

                            if (Value == (int)System.Windows.Forms.DragDropEffects.Move || Value == ((int)System.Windows.Forms.DragDropEffects.Link | (int)System.Windows.Forms.DragDropEffects.Copy))
                            {
                                this.buttonAttachmentPaste.Enabled = true;
                                this.buttonAttachmentPaste.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            }
                            else
                            {
                                this.buttonAttachmentPaste.Enabled = false;
                                this.buttonAttachmentPaste.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            }
                        }
                        else
                        {
                            this.buttonAttachmentPaste.Enabled = false;
                            this.buttonAttachmentPaste.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        }

                        popupMenuAttachments.ShowPopup(new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
                    }
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in gridZipFiles_MouseUp", ex);
            }
        }

        private void gridViewZipFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    this.zipDeleteSelectedFile();
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in gridViewZipFiles_KeyDown", ex);
            }
        }
        #endregion

        #region ToolBarButtonEvents

        private void btnZipOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.zipOpenSelectedFile();
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in barButtonAttachmentOpen_ItemClick", ex);
            }

        }

        private void btnZipAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.zipAddFiles();
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in barButtonAttachmentAdd_ItemClick", ex);
            }
        }

        private void btnZipDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.zipDeleteSelectedFile();
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in barButtonAttachmentDelete_ItemClick", ex);
            }
        }

        private void buttonZipPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                bool refreshData = false;
                if (currentJob.ZipFiles.Count == 0)
                {
                    refreshData = true;
                }

                System.Windows.Forms.IDataObject clipboardObject = System.Windows.Forms.Clipboard.GetDataObject();
                if (!clipboardObject.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                {
                    return;
                }
                string[] files3 = (string[])clipboardObject.GetData(System.Windows.Forms.DataFormats.FileDrop);
                System.IO.MemoryStream dropEffect = (System.IO.MemoryStream)clipboardObject.GetData("Preferred DropEffect", true);
                int Value = dropEffect.ReadByte();
                dropEffect.Close();

                if (Value == (int)System.Windows.Forms.DragDropEffects.Move || Value == ((int)System.Windows.Forms.DragDropEffects.Link | (int)System.Windows.Forms.DragDropEffects.Copy))
                {
                    foreach (string file in files3)
                    {
                        currentJob.ZipAddFile(file, false);
                    }

                    if (refreshData)
                    {
                        this.gridZipFiles.DataSource = null;
                        this.gridZipFiles.DataSource = currentJob.ZipFiles;
                    }
                    else
                    {
                        this.gridViewZipFiles.RefreshData();
                    }
                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in barButtonAttachmentPaste_ItemClick", ex);
            }
        }
        #endregion

        #region 'UseZipUtilityMethods
        /// <summary>
        /// Opens the selected file
        /// </summary>
        private void zipOpenSelectedFile()
        {
            try
            {
                // Avoid getting errors when Attachments are unsupported (via ASF file)
                if (!currentJob.GetAttachment.SupportsAttachments())
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                if (zipIsSelectedRowHiddenFile())
                {
                    // Cannot view hidden (bookmark) or user defined files
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                int[] Index = new int[1];
                if (gridViewZipFiles.SelectedRowsCount < 1)
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                Index = gridViewZipFiles.GetSelectedRows();
                if (! (Index.GetLength(0)>0))
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    return;
                }

                DrabeTia.Client.ZipFile zf = (DrabeTia.Client.ZipFile)gridViewZipFiles.GetRow(Index[0]);
                string pathandfilename = zf.PathAndFileName;

                // Find and open file
                if (!FileList.ContainsKey(pathandfilename))
                {
                    FileList.Add(pathandfilename, pathandfilename);
                }

                currentJob.GetAttachment.OpenAttachment(zf.PathAndFileName);
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in zipOpenSelectedFile", ex);
            }
        }

        private void zipDeleteSelectedFile()
        {
            // Avoid getting errors when Attachments are unsupported (via ASF file)
            if (!currentJob.GetAttachment.SupportsAttachments())
            {
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            if (zipIsSelectedRowHiddenFile())
            {
                // Cannot view hidden (bookmark) or user defined files
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            int[] Index = new int[1];
            if (gridViewZipFiles.SelectedRowsCount < 1)
            {
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            Index = gridViewZipFiles.GetSelectedRows();
            if (!gridViewZipFiles.IsValidRowHandle(Index[0]))
            {
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            System.Windows.Forms.DialogResult response = currentJob.MainForm.ShowErrorPrompt(DrabeTia.Client.Resources.LangStrings.ConfirmDeleteAttachment, null);
            if (response != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            else
            {
                DrabeTia.Client.ZipFile zf = (DrabeTia.Client.ZipFile)gridViewZipFiles.GetRow(Index[0]);
                if (!currentJob.zipDeleteFile(zf.PathAndFileName))
                {
                    currentJob.MainForm.ShowErrorMessage(DrabeTia.Client.Resources.LangStrings.CouldNotDeleteAttachmentError, System.Windows.Forms.MessageBoxButtons.OK, null);
                }
                this.gridViewZipFiles.RefreshData();
            }
        }

        #endregion
    }
}
