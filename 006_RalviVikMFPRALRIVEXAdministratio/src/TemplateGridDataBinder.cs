#region Using Directives

using System.Data;
using System.Windows.Forms;

#endregion // Using Directives

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Binds the template table to the grid, sorted by unique ID. A template opens on a click in the
    /// edit column or on a double click in any cell of a row.
    /// </summary>
    internal sealed class TemplateGridDataBinder : AbstractDataBinder
    {
        #region Ctor

        /// <summary>
        ///  Constructs instance
        /// </summary>
        public TemplateGridDataBinder()
        {
            // Rows can't be added or deleted through the grid.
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

            if (IXDARELDataSet.TemplateData == null)
            {
                return;
            }

            m_dataView.Table = IXDARELDataSet.TemplateData;
            m_dataView.Sort = "TemplateUniqueID";

            TemplateGridPanel.Grid.DataSource = m_dataView;

            attachHandlers();
        }


        /// <see cref="AbstractDataBinder.storeInCache"/>
        public override bool storeInCache(bool checkForRequired)
        {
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
            TemplateGridPanel.Grid.DataBindings.Clear();
            base.unbindData();
        }
        #endregion Public Methods

        #region Private Methods

        /// <see cref="AbstractDataBinder.attachHandlers"/>
        protected override void attachHandlers()
        {
            base.attachHandlers();

            TemplateGridPanel.Grid.CellClick += onCellClick;
            TemplateGridPanel.Grid.CellDoubleClick += onCellDoubleClick;
        }


        private void onCellDoubleClick(object sender, DataGridViewCellEventArgs args)
        {
            if (TemplateGridPanel.NavigateTemplateAction == null)
            {
                return;
            }

            if (args.RowIndex < 0 || args.ColumnIndex < 0)
            {
                return;
            }

            TemplateGridPanel.NavigateTemplateAction.execute();
        }


        private void onCellClick(object sender, DataGridViewCellEventArgs args)
        {
            if (TemplateGridPanel.NavigateTemplateAction == null)
            {
                return;
            }

            if (args.RowIndex < 0 || args.ColumnIndex < 0)
            {
                return;
            }

            // A single click opens the template only from the edit column.
            if (TemplateGridPanel.Grid.Columns[args.ColumnIndex].Name != "grid.edit.column.name")
            {
                return;
            }
            TemplateGridPanel.NavigateTemplateAction.execute();
        }


        /// <see cref="AbstractDataBinder.detachHandlers"/>
        protected override void detachHandlers()
        {
            base.detachHandlers();

            TemplateGridPanel.Grid.CellClick -= onCellClick;
            TemplateGridPanel.Grid.CellDoubleClick -= onCellDoubleClick;
        }

        #endregion Private Methods

        #region Properties

        /// <summary Helper Wrapping data-bound Panel>
        private TemplateGridPanel TemplateGridPanel
        {
            get
            {
                return Panel as TemplateGridPanel;
            }
        }

        #endregion Properties

        #region Private Members

        private DataView m_dataView;
        #endregion Private Members
    }
}
