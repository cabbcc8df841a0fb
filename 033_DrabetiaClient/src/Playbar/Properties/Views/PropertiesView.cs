/*
 * Shows one job in a form: its properties in a card view, its attachments in a grid and its
 * bookmarks in a second grid, all read from and written back through the shared currentJob.
 * Attachment picks go from the job's attachment selector into currentJob.ZipFiles, and the grid is
 * then rebound or refreshed. Card edits are saved to the job and reloaded, so that unbound columns
 * derived from row 0 of the job table are recomputed. Bookmark and voice-note buttons drive the
 * job's audio layer through AudioMethods commands. Bookmark selection is published on an event
 * aggregator and mirrored back into the grid by OnSelectedBookmarkHasChanged.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Card;
using DrabeTia.Client.Bookmarks;
using Drabetia.Client.Bookmarks.Models;
using Drabetia.Client.Bookmarks.views;
using DrabeTia.Client.Resources;
using DrabeTia.Client.SRSynching;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Data;

using DevExpress.XtraBars;

using Drabetia.Dictation.Client.Client2;
#endregion

namespace DrabeTia.Client.Playbar.Properties.Views
{
    public partial class PropertiesView : DevExpress.XtraEditors.XtraForm, IPropertiesView, IBookmarksView
    {
        #region "Attachments"

        /// <summary>
        /// Lets the user pick attachment files or links and adds them to the job's zip list. If the
        /// job does not support attachments, it plays the exclamation sound and changes nothing. If
        /// the selector returns an empty or whitespace-only string, nothing is added and the grid
        /// is left as it was.
        /// </summary>
        void zipAddFiles()
        {
            string szSelectedFiles = string.Empty;
            if (currentJob.GetAttachment.SupportsAttachments() == false)
            {
                SystemSounds.Exclamation.Play();
                return;
            }

            // An attachment list check so we can update the local list view if one not created already
            bool bDoNotCreateDataTableView = false;
            // If the list was empty before this call, the grid is rebound below instead of
            // refreshed, so it picks up the list's rows from scratch.
            if (currentJob.ZipFiles.Count == 0)
            {
                bDoNotCreateDataTableView = true;
            }
            // end Attachment Listing insert

            clsAttachments clsAttach = new clsAttachments();
            // The selector is given the job's author, department and job type IDs plus the five
            // user field values, and returns all chosen items as one string.
            clsAttach.SetData(currentJob.Author("A_ID"), currentJob.Department("D_ID"), currentJob.Jobtype("JT_ID"), currentJob.UserField(1, "J_USER"), currentJob.UserField(2, "J_USER"), currentJob.UserField(3, "J_USER"), currentJob.UserField(4, "J_USER"), currentJob.UserField(5, "J_USER"));

            szSelectedFiles = currentJob.GetAttachment.SelectAttachment(clsAttach);

            if (szSelectedFiles.Trim().Length > 0)
            {
                // Next is checking to see if we are referring to a link or a file

                bool link_File = false;
                // A leading "[LINK]" marks every selected item as a link. The marker is stripped
                // and the flag is passed to each ZipAddFile call; for example, "[LINK]C:\a.txt"
                // becomes "C:\a.txt" with link_File set to true.
                if (szSelectedFiles.Substring(0, 6).CompareTo("[LINK]") == 0)
                {
                    link_File = true;
                    szSelectedFiles = szSelectedFiles.Substring(6, szSelectedFiles.Length - 6);
                }
                //End of Link checking

                string[] files = szSelectedFiles.Split('\0');

                // The following addresses the problem of file|path|dir names which have spaces in their name. .. .the separator of the files is a null character
                if (files.Length == 1)
                {
                    // no MultiSelect, ok add path plus file: format is full path plus file
                    currentJob.ZipAddFile(files[0], link_File);
                }
                else
                {
                    // MultiSelect, add the files: format is path followed by the file names
                    string path = files[0];
                    // Index 0 holds the directory, so the loop starts at 1. For example,
                    // "C:\docs\0a.txt\0b.txt" splits into three parts and adds C:\docs\a.txt and
                    // C:\docs\b.txt.
                    for (int iPos = 1; iPos < files.Length; iPos++)
                    {
                        // add each file
                        currentJob.ZipAddFile(Path.Combine(path, files[iPos]), link_File);
                    }
                }
                if (bDoNotCreateDataTableView)
                {
                    // Clearing DataSource before assigning the list makes the grid drop its old
                    // binding and bind to the list again.
                    gridZipFiles.DataSource = null;
                    gridZipFiles.DataSource = currentJob.ZipFiles;
                }
                else
                {
                    gridViewZipFiles.RefreshData();
                }
            }
        }

        /// <summary>
        /// Returns the imageList1 index of the shell's small icon for the file's extension. A
        /// result is cached per extension in fileExtensionImageIndex, so each extension's icon is
        /// added to the list only once. An extension shorter than two characters (none, or a bare
        /// ".") returns -1. For example, the first ".pdf" file adds its icon at the next index n
        /// and caches n; a later ".pdf" file returns n without a shell call.
        /// </summary>
        int zipGetFileTypeImage(string fileName)
        {
            IntPtr hImgSmall;
            PropertiesView.SHFILEINFO shinfo = new PropertiesView.SHFILEINFO();

            string fileExt = Path.GetExtension(fileName);
            if (fileExt.Length < 2)
                return -1;

            if (fileExtensionImageIndex.ContainsKey(fileExt))
                return (int)fileExtensionImageIndex[fileExt];

            hImgSmall = PropertiesView.Win32.SHGetFileInfo(fileName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo),
                PropertiesView.Win32.SHGFI.Icon | PropertiesView.Win32.SHGFI.SmallIcon);

            // The icon just added is the last image in the list, so its index is Count - 1, and
            // that same value is cached and returned.
            imageList1.Images.Add(Icon.FromHandle(shinfo.hIcon));
            fileExtensionImageIndex.Add(fileExt, imageList1.Images.Count - 1);
            return imageList1.Images.Count - 1;
        }

        /// <summary>
        /// Reports whether the first selected attachment row is marked hidden. No selection, an
        /// invalid first row handle, or any exception all return true, so those cases are treated
        /// the same as a hidden file.
        /// </summary>
        bool zipIsSelectedRowHiddenFile()
        {
            try
            {
                if (gridViewZipFiles.SelectedRowsCount == 0)
                    return true;
                //get the first file selected
                int[] selRows = gridViewZipFiles.GetSelectedRows();
                if (selRows.GetLength(0) == 0 || !gridViewZipFiles.IsValidRowHandle(selRows[0]))
                    return true;
                //get the meta data column
                ZipFile file = (ZipFile)gridViewZipFiles.GetRow(selRows[0]);
                return file.HiddenFile;
            }
            catch (Exception err)
            {
                Logger.Error("Error in zipIsSelectedRowHiddenFile", err);
                return true;
            }
        }
        #endregion
        #region Unbound column data assignment

        /// <summary>
        /// Supplies values for the card's unbound columns from row 0 of the job table. Only reads
        /// (IsGetData) are handled; writes are ignored. A field name matching no case leaves
        /// e.Value unset, and exceptions are logged only as warnings.
        /// </summary>
        private void cardViewProperties_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            try
            {
                DataTable jobData = currentJob.JobTable;
                if (e.IsGetData)
                {
                    switch (e.Column.FieldName)
                    {
                        //  editing data assignment
                        case string field when field == "J_USER1" || field == "J_USER2" || field == "J_USER3" || field == "J_USER4" || field == "J_USER5" || field == "J_NOTES" || field == "J_USER1CONFIDENTIAL" || field == "J_USER2CONFIDENTIAL" || field == "J_USER3CONFIDENTIAL" || field == "J_USER4CONFIDENTIAL" || field == "J_USER5CONFIDENTIAL" || field == "J_NOTESCONFIDENTIAL":
                            // The user and notes fields produce no value here; the break leaves
                            // e.Value unset for them.
                            break;

                        //  execution length assignment
                        case string field when field == "J_STDATE_LOCAL" || field == "J_CODATE_LOCAL" || field == "J_REDATE_LOCAL":
                            // For these date columns, Tag holds the name of the server-time column
                            // to read. The value is converted to local time, and it is skipped
                            // when that column is missing or null.
                            if (jobData.Columns.Contains((string)e.Column.Tag) && !jobData.Rows[0].IsNull((string)e.Column.Tag))
                                e.Value = currentJob.MainForm.ServerTimeToLocalTime((DateTime)jobData.Rows[0][(string)e.Column.Tag]);
                            break;

                        case string field when field == "J_LENGTH_LOCAL":
                            int length;
                            if (jobData.Columns.Contains("J_LENGTH") && !jobData.Rows[0].IsNull("J_LENGTH"))
                            {
                                length = (int)(jobData.Rows[0]["J_LENGTH"]);
                                // J_LENGTH is an integer; the minutes column below derives minutes
                                // from the same value by dividing by 60.
                                e.Value = currentJob.MainForm.FormatLengthToHHMMSS(length);
                            }

                            break;

                        case string field when field == "J_TRANTIME_LOCAL":
                            int transTime;
                            if (jobData.Columns.Contains("J_TRANTIME") && !jobData.Rows[0].IsNull("J_TRANTIME"))
                            {
                                transTime = (int)(jobData.Rows[0]["J_TRANTIME"]);
                                // A stored value of exactly 1 is shown as 0; any other value is
                                // formatted as HH:MM:SS. The cast to object gives both branches of
                                // the conditional a common type.
                                e.Value = transTime == 1 ? (object)0 : currentJob.MainForm.FormatLengthToHHMMSS(transTime);
                            }

                            break;

                        case string field when field == "J_LENGTH_MINS_LOCAL":
                            if (jobData.Columns.Contains("J_LENGTH") && !jobData.Rows[0].IsNull("J_LENGTH"))
                            {
                                double len;
                                // Dividing by 60.0 avoids integer division. For example, 125 gives
                                // 2.0833…, which rounds to 2.1.
                                len = (int)(jobData.Rows[0]["J_LENGTH"]) / 60.0;
                                len = Math.Round(len, 1);
                                e.Value = len;
                            }

                            break;

                        // file downloaded
                        case string field when field == "J_DOWNLOADED":
                            // Only the column's presence is checked, not null. The job number is
                            // passed to AudioFileExists, and its result becomes the cell value.
                            if (jobData.Columns.Contains("J_JNUMBER"))
                                e.Value = currentJob.MainForm.AudioFileExists((int)(jobData.Rows[0]["J_JNUMBER"]));
                            break;

                        //  author assignment
                        case string field when field == "A_WPHONE": e.Value = currentJob.Author("A_WPHONE"); break;
                        case string field when field == "A_EMAIL": e.Value = currentJob.Author("A_EMAIL"); break;
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Warning("Error in cardViewProperties_CustomUnboundColumnData assigning unbound data", err);
            }
        }
        #endregion


        /// <summary>
        /// Shows an error box with a fixed caption and the Error icon, and returns the button the
        /// user pressed.
        /// </summary>
        public DialogResult ShowErrorMessage(string message, MessageBoxButtons buttons)
        {
            string sz = "Drabetia";
            try
            {
                sz = "Drabetia";
            }
            catch (Exception err)
            {
                Logger.Error("Couldn't get the resource string with ID of 102 in ShowErrorMessage.", err);
            }
            return MessageBox.Show(message, sz, buttons, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Any edited cell triggers a save, a reload and a view refresh, so derived unbound columns
        /// show the new values. If saving fails, the error is logged, shown and rethrown to the
        /// outer catch, which logs it again; the priority event is then not fired. After a
        /// successful save, a priority change to 0 fires the "removed urgent" integration event,
        /// and any other value fires "set urgent".
        /// </summary>
        private void cardViewProperties_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                try
                {
                    SaveProperties();
                    LoadProperties(currentJob);
                    cardViewProperties.RefreshData();
                }
                catch (Exception err)
                {
                    Logger.Error(err);
                    // show the error message
                    ShowErrorMessage(err.Message, MessageBoxButtons.OK);
                    throw ;
                }
                if (e.Column.FieldName == "J_PRIORITY")
                {
                    if ((int)e.Value == 0)
                    {
                        currentJob.MainForm.FireIntegrationEvent(eTypistEvents.eEVT_JOB_OPTIONS_REMOVED_URGENT, string.Empty);
                    }
                    else // URGENT
                    {
                        currentJob.MainForm.FireIntegrationEvent(eTypistEvents.eEVT_JOB_OPTIONS_SET_URGENT, string.Empty);
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Error("Error in cardViewProperties_CellValueChanged", err);
            }
        }
        /// <summary>
        /// CloseEditor commits the open in-place editor's value into the view before
        /// UpdateCurrentRow posts the row. The job is saved only when that post succeeds and a job
        /// is loaded.
        /// </summary>
        public void SaveProperties()
        {
            //  save changes to the local (cached) copy of the job
            cardViewProperties.CloseEditor();
            if (cardViewProperties.UpdateCurrentRow() == true && currentJob != null)
            {
                currentJob.PropertiesSave();
            }
        }

        /// <summary>
        /// Writes the picked target date into J_STDATE after converting it from local to server
        /// time, the reverse of the conversion used for J_STDATE_LOCAL. This happens only for users
        /// who can manage or do advanced allocation. A value that is not a DateTime, such as a
        /// cleared box, is ignored.
        /// </summary>
        private void repositoryItemDateEditTargetDate_EditValueChanged(object sender, EventArgs e)
        {

            //  assign the target date to the job table 
            if (currentJob.ClsTypistSettings.AllowedToManage > 0 || currentJob.ClsTypistSettings.AllowedAdvancedAllocation)
            {
                var de = (DateEdit)sender; 
                if (de.EditValue is DateTime pickedDate)
                    currentJob.JobTable.Rows[0]["J_STDATE"] = currentJob.MainForm.LocalTimeToServerTime(pickedDate);
            }
        }

        /// <summary>
        /// Opens a mailto link to the author's email, with a subject ending in the focused card's
        /// caption. Focus then moves to the notes column even when there is no email. The wait
        /// cursor is reset in finally, including on failure.
        /// </summary>
        private void repositoryItemTextEditEmail_Click(object sender, EventArgs e)
        {
            try
            {
                string email = currentJob.Author("A_EMAIL").ToString();
                if (email.Length > 0)
                {
                    this.UseWaitCursor = true;
                    string page;
                    page = "mailto:" + email + "?subject=Drabetia " + cardViewProperties.GetCardCaption(cardViewProperties.FocusedRowHandle);
                    Process.Start(page);
                }
                cardViewProperties.FocusedColumn = cardViewProperties.Columns["J_NOTES"];
            }
            catch (Exception err)
            {
                Logger.Error("Error in repositoryItemTextEditEmail_Click", err);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }


        


        /// <summary>
        /// Shows or hides the tab page that holds the bookmark grid.
        /// </summary>
        public bool BookmarksViewVisible
        {
            get { return xtraTabPage3.PageVisible; }
            set
            {
                xtraTabPage3.PageVisible = value;
            }
        }


        /// <summary>
        /// Called when job audio starts or stops; the bookmark play button caption follows this
        /// state rather than being changed by the button's own click.
        /// </summary>
        public void JobAudioPlayingStarted()
        {
            SetPlayButtonTextToStop();
        }

        public void JobAudioPlayingStopped()
        {
            SetPlayButtonTextToPlay();
        }


        /// <summary>
        /// Binds the author, department, typist and typist-group editors to the job's lookup
        /// tables. It also prepares the job type editor, which lists DEPTTYPE rows through
        /// bindingSourceJobType so the department filters can narrow it. Nothing happens when there
        /// is no job or no lookup data.
        /// </summary>
        private void AssignLookupDataSources()
        {
            if (currentJob != null && currentJob.LookupData != null)
            {
                repositoryItemLookUpEditAuthor.DataSource = currentJob.LookupData.Tables["AUTHOR"];
                repositoryItemLookUpEditDepartment.DataSource = currentJob.LookupData.Tables["DEPT"];
                repositoryItemLookUpEditTypist.DataSource = currentJob.LookupData.Tables["TRANS"];
                repositoryItemLookUpEditTypistGroup.DataSource = currentJob.LookupData.Tables["TRANGRP"];
                
                //Dependant jobtypes
                repositoryItemLookUpEditJobtype.DataSource = bindingSourceJobType;
                // The relation is rebuilt from the current tables on each call, linking each
                // DEPTTYPE row through DT_JOBTYPE to its JOBTYPE parent.
                currentJob.LookupData.Relations.Clear();
                //Suppose to be JT_ID but seens DT_JOBTYPE holds it.
                DataRelation myRelation = new DataRelation("relJobTypeDJobType",
                    currentJob.LookupData.Tables["JOBTYPE"].Columns["JT_ID"],
                    currentJob.LookupData.Tables["DEPTTYPE"].Columns["DT_JOBTYPE"]);
                currentJob.LookupData.Relations.Add(myRelation);


                //Add a JT_NAME column taken from the parent job type description
                if(currentJob.LookupData.Tables["DEPTTYPE"].Columns["JT_NAME"] == null)
                    currentJob.LookupData.Tables["DEPTTYPE"].Columns.Add("JT_NAME", typeof(string), "Parent.JT_DESC");

                bindingSourceJobType.DataSource = currentJob.LookupData;
                bindingSourceJobType.DataMember = "DEPTTYPE";
            }
        }

        /// <summary>
        /// Builds a row filter for DEPTTYPE that always includes the rows of deptId. When the
        /// department/job type pair is valid, or deptBoxHasChanged is true, that plain filter is
        /// returned. Otherwise the first row holding the job type is found, with a null DT_JOBTYPE
        /// counted as 0, and that job type under its own department is added. For example, dept 3
        /// with job type 7 belonging to dept 5 gives "DT_DEPTID = 3 or (DT_JOBTYPE = 7 and
        /// DT_DEPTID = 5)". Both handlers in this form pass true.
        /// </summary>
        private string GetJobTypeFilterString(int deptId, int jobTypeId, bool deptBoxHasChanged)
        {
            // Determine whether the Department and JobType combination is valid
            string filter = "DT_DEPTID = " + deptId;

            bool combo = DeptJobTypeValidator.IsValidDeptJobTypeCombo(currentJob.LookupData, deptId, jobTypeId);
            if (combo || deptBoxHasChanged)
            {
                return filter;
            }

            // If not valid, select the department which that job type sits in
            DataRow row = currentJob.LookupData.Tables["DEPTTYPE"].Rows.Cast<DataRow>()
                .Where(x => (x.IsNull("DT_JOBTYPE") ? 0 : Convert.ToInt32(x["DT_JOBTYPE"])) == jobTypeId)
                .FirstOrDefault();
            if (row == null)
                return filter;

            int deptID = row.IsNull("DT_DEPTID") ? 0 : Convert.ToInt32(row["DT_DEPTID"]);
            // string.Format places the column names into {0} and {1} after jobTypeId and deptID
            // have been concatenated in.
            return string.Format(filter + " or ({0} = " + jobTypeId + " and {1} = " + deptID + ")", "DT_JOBTYPE", "DT_DEPTID");
        }
        /// <summary>
        /// Department, job type and priority editors become read-only when the user may not edit
        /// jobs. The target date stays editable only when editing is allowed and the user can
        /// manage or do advanced allocation. Otherwise the current date editor is made read-only
        /// and the column gets a new date editor with no buttons, no dropdown and ReadOnly set.
        /// </summary>
        private void propertiesSetReadOnly()
        {
            bool bReadonly = !currentJob.ClsTypistSettings.AllowedToEditJobs;
            if (!bReadonly && (currentJob.ClsTypistSettings.AllowedToManage > 0  || currentJob.ClsTypistSettings.AllowedAdvancedAllocation ))
                cardViewProperties.Columns["J_STDATE_LOCAL"].RealColumnEdit.ReadOnly = false; // use exisitng one
            else
            {
                // clear button edit and readonly
                DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditTargetDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();


                repositoryItemDateEditTargetDate.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
                repositoryItemDateEditTargetDate.Buttons.Clear();
                repositoryItemDateEditTargetDate.ReadOnly = true;
                
                cardViewProperties.Columns["J_STDATE_LOCAL"].RealColumnEdit.ReadOnly = true;
                cardViewProperties.Columns["J_STDATE_LOCAL"].ColumnEdit = repositoryItemDateEditTargetDate;

            }

            cardViewProperties.Columns["J_DEPT"].RealColumnEdit.ReadOnly = bReadonly;
            cardViewProperties.Columns["J_JOBTYPE"].RealColumnEdit.ReadOnly = bReadonly;
            cardViewProperties.Columns["J_PRIORITY"].RealColumnEdit.ReadOnly = bReadonly;
        }

        /// <summary>
        /// Sets up the user fields (between 1 and 5) which are assigned to the jobtype
        /// </summary>
        private void propertiesSetupUserFields()
        {
            int i;
            DevExpress.XtraGrid.Columns.GridColumn col;
            for (i = 1; i <= 5; i++)
            {
                col = cardViewProperties.Columns["J_USER" + i];
                // Fields 1 to UserFieldsCount are shown, captioned from JT_UDESC, with the field's
                // COLUMN value stored in Tag; the rest are hidden. For example, a count of 2 shows
                // J_USER1 and J_USER2 and hides 3 to 5, and a count above 5 shows all five.
                if (i <= currentJob.UserFieldsCount)
                {
                    col = cardViewProperties.Columns["J_USER" + i];
                    col.Visible = true;
                    col.Caption = (string)currentJob.UserField(i, "JT_UDESC");
                    col.Tag = currentJob.UserField(i, "COLUMN");
                }
                else
                {
                    col.Visible = false;
                }
            }
        }
       
        /// <summary>
        /// When audio is stopped, this plays the focused bookmark; otherwise it stops audio. The
        /// caption is updated later by JobAudioPlayingStarted and JobAudioPlayingStopped.
        /// </summary>
        private void btnBookmarkPlayState_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (currentJob.AudioState == AudioStates.stopped)
                {
                    PlayBookmarkStart(getCurrentSelectedBookmark());
                }
                else
                {
                    PlayBookmarkStop();
                }
            }
            catch (Exception err)
            {
                Logger.Error("Error in btnBookmarkPlayState_ItemClick", err);
            }
        }

        /// <summary>
        /// A null bookmark, such as when no row is focused, still issues the play command, because
        /// PlayBookmarkStart only skips repositioning.
        /// </summary>
        void PlaySelectedBookmark()
        {
            try
            {
                PlayBookmarkStart(getCurrentSelectedBookmark());
            }
            catch (Exception err)
            {
                Logger.Error("Error in btnBookmarkPlayState_ItemClick", err);
            }
        }
        private void btnBookmarkAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                AddBookmarkBookmark();
            }
            catch (Exception err)
            {
                Logger.Error("Error in btnBookmarkAdd_ItemClick", err);
            }
        }

        /// <summary>
        /// The focused row handle is turned into a data source index before publishing, because row
        /// handles differ from list positions once the grid is sorted or grouped.
        /// </summary>
        private void gridControlBookmarks_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (bookmarksBindingSource.DataSource == null)
                    return;

                if (gridViewBookmarks.IsValidRowHandle(gridViewBookmarks.FocusedRowHandle))
                    ChangeCurrentSelectedBookmark(gridViewBookmarks.GetDataSourceRowIndex(gridViewBookmarks.FocusedRowHandle));
            }
            catch (Exception err)
            {
                Logger.Error("Error in gridControlBookmarks_DoubleClick", err);
            }
        }

        private void gridControlBookmarks_Click(object sender, EventArgs e)
        {
            changeSelectedBookmark(gridViewBookmarks.FocusedRowHandle);
        }

        /// <summary>
        /// Shared by the grid click handler: publishes the row's data index when a bookmark model
        /// is bound and the handle is valid.
        /// </summary>
        void changeSelectedBookmark(int row)
        {
            //  change the selected bookmark to this row if a bookmark
            try
            {
                if (bookmarksBindingSource.DataSource == null)
                    return;
                if (gridViewBookmarks.IsValidRowHandle(row))
                    ChangeCurrentSelectedBookmark(gridViewBookmarks.GetDataSourceRowIndex(row));

            }
            catch (Exception err)
            {
                Logger.Error("Error in OnSelectedBookmarkHasChanged", err);
            }
        }

        private void btnBookmarkEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                EditBookmarkCurrentSelectedBookmark(getCurrentSelectedBookmark());
            }
            catch (Exception err)
            {
                Logger.Error("Error in btnBookmarkEdit_ItemClick", err);
            }
        }

        private void btnBookmarkRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                DeleteBookmark(getCurrentSelectedBookmark());
            }
            catch (Exception err)
            {
                Logger.Error("Error in btnBookmarkRemove_ItemClick", err);
            }
        }

        /// <summary>
        /// Removes the master-detail expand button from the first visible column for rows that have
        /// no detail rows.
        /// </summary>
        private void gridViewBookmarks_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            //  hide the expand button on the bookmark view (allows us to use RTF comments)
            GridView view = sender as GridView;

            if (e.Column.VisibleIndex == 0  && view.IsMasterRowEmpty(e.RowHandle))
                ((GridCellInfo)e.Cell).CellButtonRect = Rectangle.Empty;
        }

        private void gridViewBookmarks_DoubleClick(object sender, EventArgs e)
        {
            //  play the selected bookmark when we 'double-click' it
            PlaySelectedBookmark();
        }

        /// <summary>
        /// Maps the focused row handle to its index in Bookmarks, so sorting does not pick the
        /// wrong item. Returns null for a negative index, such as when no row is focused, and on
        /// any exception.
        /// </summary>
        private IJobBookmark getCurrentSelectedBookmark()
        {
            // Current selected is the Datagrid selected index not our stored index due to sort changes etc
            try
            {
                int index = gridViewBookmarks.GetDataSourceRowIndex(gridViewBookmarks.FocusedRowHandle);
                if (index < 0 || index > Bookmarks.Count)
                    return null;
                else
                    return Bookmarks[index];
            }
            catch (Exception err)
            {
                Logger.Error("Error in getCurrentSelectedBookmark(), was unable to return data grid selected index", err);                
                return null;
            }
        }

        /// <summary>
        /// The "&amp;" prefix makes the caption's first letter its keyboard access key.
        /// </summary>
        private void SetPlayButtonTextToPlay()
        {
            btnBookmarkPlayState.Caption = "&" + LangStrings.ButtonPlayDisplayName;
        }

        private void SetPlayButtonTextToStop()
        {
            btnBookmarkPlayState.Caption = "&" + LangStrings.ButtonStopDisplayName;
        }



        /// <summary>
        /// May be raised off the UI thread; in that case it re-enters itself through Invoke and
        /// returns. An index of -1 means no selection. Otherwise, if the index differs from the
        /// grid's focused data index, it is converted back to a row handle, focused, and made the
        /// only selected row. When the index already matches, the grid is left unchanged.
        /// </summary>
        internal void OnSelectedBookmarkHasChanged(SelectedBookmarkHasChangedEventArgs selectedBookmarkHasChangedEventArgs)
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new Action<SelectedBookmarkHasChangedEventArgs>(OnSelectedBookmarkHasChanged), selectedBookmarkHasChangedEventArgs);
                    return;
                }

                int trueSelectedIndex = gridViewBookmarks.GetDataSourceRowIndex(gridViewBookmarks.FocusedRowHandle);


                if (selectedBookmarkHasChangedEventArgs.Index != -1 && selectedBookmarkHasChangedEventArgs.Index != trueSelectedIndex)
                {
                    int realRowNum = gridViewBookmarks.GetRowHandle(selectedBookmarkHasChangedEventArgs.Index);
                    gridViewBookmarks.FocusedRowHandle = realRowNum;

                    ((DevExpress.XtraGrid.Views.Grid.GridView)gridViewBookmarks).SelectRange(realRowNum, realRowNum);
                }
            }
            catch (Exception err)
            {
                Logger.Error("Error in OnSelectedBookmarkHasChanged", err);
            }
        }

        /// <summary>
        /// Playing-bookmark changes cause no grid update in this form.
        /// </summary>
        internal void OnPlayingBookmarkHasChanged(CurrentPlayingBookmarkHasChangedEventArgs currentPlayingBookmarkHasChangedEventArgs)
        {
        }

        /// <summary>
        /// Moves the audio layer's bookmark position to the bookmark's Id before issuing the edit
        /// command, so the edit applies to that bookmark. Errors are shown through the main form
        /// instead of being rethrown.
        /// </summary>
        internal void EditBookmarkCurrentSelectedBookmark(IJobBookmark bookmark)
        {
            try
            {
                if (bookmarksBindingSource.DataSource == null)
                {
                    Logger.Warning("Attempting to edit a bookmark while model is null, Attempt will be ignored");
                    return;
                }

                if (bookmark == null)
                    return;

                currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_SET_POSN, bookmark.Id);
                currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_EDIT);
            }
            catch (Exception err)
            {
                currentJob.MainForm.ShowErrorMessage(err.Message);
            }
        }

        /// <summary>
        /// Asks the audio layer to add a bookmark, then calls ResetBindings(false) so the grid
        /// rereads the list; false means the list's schema has not changed.
        /// </summary>
        internal void AddBookmarkBookmark()
        {
            try
            {
                if (bookmarksBindingSource.DataSource == null)
                {
                    Logger.Warning("Attempting to add a bookmark while model is null, Attempt will be ignored");
                    return;
                }
                currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_ADD);
                bookmarksBindingSource.ResetBindings(false);

            }
            catch (Exception err)
            {
                currentJob.MainForm.ShowErrorMessage(err.Message);
            }
        }

        /// <summary>
        /// The voice-note file is deleted before the bookmark itself. If File.Delete throws,
        /// control jumps to the catch, and the bookmark is neither positioned nor deleted. A
        /// missing file gives an empty name, and the delete is skipped.
        /// </summary>
        internal void DeleteBookmark(IJobBookmark bookmark)
        {
            try
            {
                if (bookmarksBindingSource.DataSource == null)
                {
                    Logger.Warning("Attempting to delete a bookmark while model is null, Attempt will be ignored");
                    return;
                }

                if (bookmark == null)
                    return;

                //delete the voice note with it
                string fullName = GetVoiceNoteFilename(bookmark.Id);
                if (!string.IsNullOrEmpty(fullName))
                    File.Delete(fullName);

                currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_SET_POSN, bookmark.Id);
                currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_DELETE);

                bookmarksBindingSource.ResetBindings(false);

                

            }
            catch (Exception err)
            {
                currentJob.MainForm.ShowErrorMessage(err.Message);
            }
        }

        /// <summary>
        /// Without a bound model, the bookmark is dropped but the play command is still sent, so
        /// playback starts without repositioning. The same happens when bookmark is null.
        /// </summary>
        internal void PlayBookmarkStart(IJobBookmark bookmark)
        {
            try
            {
                if (bookmarksBindingSource.DataSource == null)
                {
                    Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                    bookmark = null;
                }

                if (bookmark != null)
                {
                    currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_SET_POSN, bookmark.Id);
                }

                currentJob.AudioMethods(audioFunction.WS_AUDIO_BOOKMARK_PLAY);

            }
            catch (Exception err)
            {
                currentJob.MainForm.ShowErrorMessage(err.Message);
                
            }
        }

        /// <summary>
        /// The stop command is sent whether or not a model is bound; the warning is only logged.
        /// </summary>
        internal void PlayBookmarkStop()
        {
            try
            {
                if(bookmarksBindingSource.DataSource == null)
                {
                    Logger.Warning("Attempting to play a bookmark while model is null, Attempt will be ignored");
                }

                currentJob.AudioMethods(audioFunction.WS_AUDIO_STOP);
            }
            catch (Exception err)
            {
                currentJob.MainForm.ShowErrorMessage(err.Message);
            }
        }

        /// <summary>
        /// Does not touch the grid directly. It publishes the data index on the aggregator, and the
        /// grid is refocused through OnSelectedBookmarkHasChanged if a listener reports it back. A
        /// missing event is raised as a BookmarksException and shown as a message.
        /// </summary>
        internal void ChangeCurrentSelectedBookmark(int index)
        {
            try
            {
                if(bookmarksBindingSource.DataSource == null)
                {
                    Logger.Warning("Attempting to change current selected bookmark while model is null, Attempt will be ignored");
                    return;
                }

                CurrentSelectedBookmarkChangedEvent selectedBookmarkChangedEvent = eventAggregator.GetEvent<CurrentSelectedBookmarkChangedEvent>();
                
                //This shouldn't happen
                if (selectedBookmarkChangedEvent == null)
                    throw new BookmarksException("Could not get CurrentSelectedBookmarkChangedEvent from the aggregator");

                
                selectedBookmarkChangedEvent.Publish(new CurrentSelectedBookmarkChangedEventArgs(index));

            }
            catch (Exception err)
            {
                currentJob.MainForm.ShowErrorMessage(err.Message);
            }
        }
        #region JobTypeLookupEdits

        /// <summary>
        /// Reads the department from the card's first data row and refilters the job type list.
        /// Passing true always yields the plain department filter.
        /// </summary>
        private void repositoryItemLookUpEditJobtype_EditValueChanged(object sender, EventArgs e)
        {
            int departmentId = Convert.ToInt32(cardViewProperties.GetDataRow(0)["J_DEPT"]);
            var lookUpEdit = sender as LookUpEdit;
            if (lookUpEdit == null)
            {
                Logger.Error("Could not retrieve LookupEdit from the repositorylookupedit control.  Method = repositoryItemLookUpEditJobtype_EditValueChanged");
                return;
            }

            int jobTypeId = Convert.ToInt32(lookUpEdit.EditValue);
            bindingSourceJobType.Filter = GetJobTypeFilterString(departmentId, jobTypeId, true);


        }

        /// <summary>
        /// Refilters job types for the newly chosen department, using the job type from the card's
        /// first data row. If that job type is not valid under the new department, the job is saved
        /// and reloaded. Unlike the other handlers here, exceptions from that step are rethrown to
        /// the caller.
        /// </summary>
        private void repositoryItemLookUpEditDepartment_EditValueChanged(object sender, EventArgs e)
        {
            int jobtypeId = Convert.ToInt32(cardViewProperties.GetDataRow(0)["J_JOBTYPE"]);
            var lookUpEdit = sender as LookUpEdit;
            if (lookUpEdit == null)
            {
                Logger.Error("Could not retrieve LookupEdit from the repositorylookupedit control.  Method = repositoryItemLookUpEditJobtype_EditValueChanged");
                return;
            }
            int deptId = Convert.ToInt32(lookUpEdit.EditValue);
            bindingSourceJobType.Filter = GetJobTypeFilterString(deptId, jobtypeId, true);

            bool valid = DeptJobTypeValidator.IsValidDeptJobTypeCombo(currentJob.LookupData, deptId, jobtypeId);
            if(!valid)
            {
                //This is ugly, we dont want any more code run than needed in here, so save changes and reload data, if the user refuses this code will end up running twice.
                try
                {
                    SaveProperties();
                    LoadProperties(currentJob);
                    cardViewProperties.RefreshData();
                }
                catch (Exception)
                {
                	throw;
                }
            }
        }
        #endregion 

        /// <summary>
        /// Looks for the bookmark's voice note in the job's working folder: TempZipFiles followed
        /// by the job number, holding a .vnf file whose name ends in the bookmark Id. For example,
        /// bookmark 3 of job 42 is looked up in TempZipFiles42. Returns an empty string when the
        /// file does not exist, which DeleteBookmark treats as nothing to delete.
        /// </summary>
        private string GetVoiceNoteFilename(int bookmarkId)
        {
            string workingDir = Path.Combine(currentJob.UserWorkingDirectory, ("TempZipFiles" + currentJob.JobNumber));

            //try the vnf extension
            string filename = Path.Combine(workingDir, "DrabetiaBookmarks" + bookmarkId + ".vnf");
            if (File.Exists(filename))
            {
                Logger.Debug("GetVoiceNoteFilename found filename=" + filename);
                return filename;
            }

            return string.Empty;
        }

        /// <summary>
        /// Voice-note state is read from the button caption, so it reports playing only while the
        /// caption equals the stop-voice-note text.
        /// </summary>
        private bool VoiceNotePlaying()
        {
            if (btnVoiceNote.Caption == LangStrings.ButtonStopVoiceNote)
                return true;
            return false;
        }

        /// <summary>
        /// Stops any running job audio first, then starts or stops the focused bookmark's voice
        /// note depending on the caption-based state.
        /// </summary>
        private void btnVoiceNote_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (currentJob.AudioState != AudioStates.stopped)
                {
                    currentJob.AudioMethods(audioFunction.WS_AUDIO_STOP);
                }
                
                if (!VoiceNotePlaying())
                {
                    PlayVoiceNoteStart(getCurrentSelectedBookmark());
                }
                else
                {
                    PlayVoiceNoteStop();
                }
            }
            catch (Exception err)
            {
                Logger.Error("Error in barButtonAttachmentOpen_ItemClick", err);
            }
        }
    }
}
