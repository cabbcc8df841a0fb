/*
 * Shows every folder record in the panel's grid through a read-only DataView over FolderData,
 * sorted by name. Before binding, each row's TempFolder and TempFTP are set from either the FTP
 * folder or the shared path, together with a type label. AcceptChanges then marks the whole table
 * unchanged. A single click in the edit column, or a double-click on any data cell, runs the
 * panel's NavigateFolderAction. The handlers are attached at the end of bindData and removed in
 * detachHandlers.
 */
#region Using Directives

using System.Data;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Common.Data;

#endregion // Using Directives

namespace RalviVik.MFP.RALRIVEX.Administration
{
    internal sealed class FolderGridDataBinder : AbstractDataBinder
    {
        #region Ctor

        /// <summary>
        ///  Constructs instance
        /// </summary>
        public FolderGridDataBinder()
        {
            // The view is created once per binder and then re-pointed at the table on each bind;
            // the grid can't add or delete rows through it.
            m_dataView = new DataView();
            m_dataView.AllowNew = false;
            m_dataView.AllowDelete = false;
        }
        #endregion Ctor

        #region Public Methods

        /// <see cref="AbstractDataBinder.bindData"/>
        public override void bindData(System.Guid objectGuid)
        {
            base.bindData(objectGuid);

            // With no table there is nothing to show, and the click handlers are not attached.
            if (IXDARELDataSet.FolderData == null)
            {
                return;
            }

            foreach (FolderDataRow folderDataRow in IXDARELDataSet.FolderData)
            {
                if (folderDataRow.IsFtp)
                {
                    folderDataRow.TempFolder = folderDataRow.FtpFolder;
                    folderDataRow.TempFTP = Resources.FTPFolder;
                }
                else
                {
                    folderDataRow.TempFolder = folderDataRow.FolderPath;
                    folderDataRow.TempFTP = Resources.SharedFolder;
                }
            }

            // Commits all pending changes in FolderData, not just the display columns set above,
            // so every row's state becomes Unchanged.
            IXDARELDataSet.FolderData.AcceptChanges();

            m_dataView.Table = IXDARELDataSet.FolderData;
            // Sorts by the FolderName column.
            m_dataView.Sort = "FolderName";

            FolderGridPanel.Grid.DataSource = m_dataView;

            attachHandlers();
        }


        /// <see cref="AbstractDataBinder.storeInCache"/>
        public override bool storeInCache(bool checkForRequired)
        {
            // The grid writes nothing back, so storing is only the base validation plus an error
            // message on failure.
            bool isValid = base.storeInCache(checkForRequired);
            if (!isValid)
            {
                showErrorMessage();
            }
            return isValid;
        }


        /// <see cref="AbstractDataBinder.unbindData"/>
        public override void unbindData()
        {
            // The grid's bindings are cleared before the base unbind runs.
            FolderGridPanel.Grid.DataBindings.Clear();
            base.unbindData();
        }
        #endregion Public Methods

        #region Private Methods

        /// <see cref="AbstractDataBinder.attachHandlers"/>
        protected override void attachHandlers()
        {
            base.attachHandlers();

            FolderGridPanel.Grid.CellClick += onCellClick;
            FolderGridPanel.Grid.CellDoubleClick += onCellDoubleClick;
        }


        /// <summary>
        /// A double-click runs the navigate action from any column, unlike a single click.
        /// </summary>
        private void onCellDoubleClick(object sender, DataGridViewCellEventArgs args)
        {
            if (FolderGridPanel.NavigateFolderAction == null)
            {
                return;
            }

            // Header cells report index -1, so clicks on the column or row headers are ignored.
            if (args.RowIndex < 0)
            {
                return;
            }

            if (args.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewColumn column = FolderGridPanel.Grid.Columns[args.ColumnIndex];
            if (column == null)
            {
                return;
            }

            FolderGridPanel.NavigateFolderAction.execute();
        }


        private void onCellClick(object sender, DataGridViewCellEventArgs args)
        {
            if (FolderGridPanel.NavigateFolderAction == null)
            {
                return;
            }

            if (args.RowIndex < 0)
            {
                return;
            }

            if (args.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewColumn column = FolderGridPanel.Grid.Columns[args.ColumnIndex];
            if (column == null)
            {
                return;
            }

            // A single click navigates only in the column named exactly "grid.edit.column.name".
            if (column.Name != "grid.edit.column.name")
            {
                return;
            }
            FolderGridPanel.NavigateFolderAction.execute();
        }


        /// <see cref="AbstractDataBinder.detachHandlers"/>
        protected override void detachHandlers()
        {
            base.detachHandlers();

            // Removes the same two handlers that attachHandlers added.
            FolderGridPanel.Grid.CellClick -= onCellClick;
            FolderGridPanel.Grid.CellDoubleClick -= onCellDoubleClick;
        }


        #endregion Private Methods

        #region Properties

        /// <summary Helper Wrapping data-bound Panel>
        private FolderGridPanel FolderGridPanel
        {
            get
            {
                return Panel as FolderGridPanel;
            }
        }


        #endregion Properties

        #region Private Members

        /// <summary>
        /// Read-only view whose Table and Sort are set in bindData and which serves as the grid's
        /// DataSource.
        /// </summary>
        private DataView m_dataView;
        #endregion Private Members
    }
}
