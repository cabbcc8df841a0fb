/*
 * Connects a page's data handler, taken from its DataContext, to an embedded expression control
 * (expControl) and to the external-data or file-cabinet dialog that control opens. Setting Type to
 * one of those two kinds hooks the control's Loaded event. That handler attaches to the dialog
 * button, and a click then attaches to the matching dialog's combo boxes and Save button. On load,
 * a copy of the DataContext handler becomes the control's AssignmentData and its WhereClause
 * becomes the displayed expression. Saving a dialog writes the dialog model back into the
 * DataContext handler and replaces AssignmentData with a fresh copy, while the combo handlers
 * reload table and column names from the design service.
 */
using RalviVik.BPW.Infrastructure;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

using RalviVik.Presentation.Controls;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Collections.ObjectModel;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public partial class ExpressionPrefill : BasePrefillSourcePage
    {
        /// <summary>
        /// With empty metadata, the default value is the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(DataHandlerType), typeof(ExpressionPrefill), new UIPropertyMetadata());

        public CompositeCollection ExpressionVariables { get; set; }

        public ExpressionPrefill()
        {
            InitializeComponent();
        }

        public DataHandlerType Type
        {
            get
            {
                return (DataHandlerType)GetValue(TypeProperty);
            }
            set
            {
                // Other handler types leave the dialog button unhooked, so no save handler ever
                // runs for them.
                if (value == DataHandlerType.ExternalData || value == DataHandlerType.FileCabinetData)
                {
                    expControl.Loaded += expControl_Loaded;
                }
                SetValue(TypeProperty, value);
            }
        }

        private void expControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single Click subscription even if Loaded fires more
            // than once or has been attached more than once.
            expControl.openExpressionDialogButton.Click -= openExpressionDialogButton_Click;
            expControl.openExpressionDialogButton.Click += openExpressionDialogButton_Click;
        }


        private void openExpressionDialogButton_Click(object sender, RoutedEventArgs e)
        {
            if (Type == DataHandlerType.ExternalData)
            {

                // Each click repeats the remove-then-add pattern, so opening the dialog repeatedly
                // never stacks handlers on the combos or the Save button.
                expControl.extData.DBConnectionCombo.SelectionChanged -= DBConnectionCombo_SelectionChanged;
                expControl.extData.DBTableCombo.SelectionChanged -= DBTableCombo_SelectionChanged;
                expControl.extData.btnSave.Click -= btnSave_Click;
                expControl.extData.DBConnectionCombo.SelectionChanged += DBConnectionCombo_SelectionChanged;
                expControl.extData.DBTableCombo.SelectionChanged += DBTableCombo_SelectionChanged;
                expControl.extData.btnSave.Click += btnSave_Click;

                var extDataVM = expControl.extData.DataContext as ExternalDataVM;

                // An empty Guid, or no selection at all, means no connection was chosen yet, so the
                // first configured connection is preselected. Otherwise the stored Guid is looked up
                // in the global list again. A Guid that is no longer listed, or an empty list,
                // leaves the selection null.
                if (extDataVM.SelectedDBConfig == null || extDataVM.SelectedDBConfig.Guid == Guid.Empty)
                {
                    extDataVM.SelectedDBConfig = Global.RalviVikDatabaseConnectionSetting.FirstOrDefault();
                }
                else
                {
                    extDataVM.SelectedDBConfig = Global.RalviVikDatabaseConnectionSetting.Where(x => x.Guid == extDataVM.SelectedDBConfig.Guid).FirstOrDefault();
                }

            }
            else if (Type == DataHandlerType.FileCabinetData)
            {
                // Only the Save button needs a handler here; the file-cabinet wizard's own model
                // supplies field, cabinet and expression.
                expControl.extFCWizzard.btnSave.Click -= fcBtnSave_Click;
                expControl.extFCWizzard.btnSave.Click += fcBtnSave_Click;
            }
        }

        /// <summary>
        /// Changes the handler only when the DataContext is a FileCabinetDataHandler; for any other
        /// DataContext nothing happens. The text box shows the wizard's full select statement,
        /// while Expression holds only the where clause.
        /// </summary>
        private void fcBtnSave_Click(object sender, RoutedEventArgs e)
        {
            ExternalFileCabinetWizzardVM fCContext = expControl.extFCWizzard.DataContext as ExternalFileCabinetWizzardVM;
            if (DataContext is FileCabinetDataHandler)
            {

                var handler = DataContext as FileCabinetDataHandler;
                handler.WhereClause = fCContext.Expression;
                expControl.Expression = fCContext.Expression;
                handler.FieldName = fCContext.SelectedFCField;
                handler.FileCabinetID = fCContext.SelectedFC;
                handler.WhereClause = fCContext.Expression;
                expControl.expressionTxb.Text = fCContext.SelectStatement;

                // A new handler with the copied values goes to the control, so the control and the
                // DataContext do not share one object.
                expControl.AssignmentData = new FileCabinetDataHandler()
                {
                    FieldName = handler.FieldName,
                    FileCabinetID = handler.FileCabinetID,
                    WhereClause = handler.WhereClause
                };
                expControl.Expression = handler.WhereClause;
            }
        }

        /// <summary>
        /// Writes the external-data dialog state into the DataContext handler. No selected column
        /// gives a null ColumnName, and no selected connection gives Guid.Empty.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            var extDataVM = expControl.extData.DataContext as ExternalDataVM;

            ExternalDataHandler handler = DataContext as ExternalDataHandler;

            handler.ColumnName = extDataVM.SelectedColumn != null ? extDataVM.SelectedColumn.DisplayName : null;
            (expControl.AssignmentData as ExternalDataHandler).WhereClause = extDataVM.Expression;
            handler.TableName = extDataVM.SelectedTable;
            handler.DatabaseConnectionGuid = extDataVM.SelectedDBConfig != null ? extDataVM.SelectedDBConfig.Guid : Guid.Empty;
            handler.WhereClause = extDataVM.Expression;
            expControl.Expression = extDataVM.Expression;
            // The text box shows the generated select statement, whereas Expression is set to the
            // where clause alone.
            expControl.expressionTxb.Text = extDataVM.SelectStatement;

            expControl.AssignmentData = new ExternalDataHandler()
            {
                DatabaseConnectionGuid = handler.DatabaseConnectionGuid,
                TableName = handler.TableName,
                ColumnName = handler.ColumnName,
                WhereClause = handler.WhereClause
            };
            expControl.Expression = handler.WhereClause;

        }

        /// <summary>
        /// Asks the design service for the columns of the selected table, using the current
        /// connection's Guid and the table name as text. A cleared table selection leaves an empty
        /// column list.
        /// </summary>
        private void DBTableCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            ExternalDataVM extDataVM = expControl.extData.DataContext as ExternalDataVM;

            object o = (sender as ComboBox).SelectedValue;




            if (o != null)
            {
                extDataVM.Columns = new ObservableCollection<DataField>(Global.CurrentSession.BpwDesignServiceClient.GetDBConnectionTableColumnNames(Global.CurrentSession.ClientServiceSession, extDataVM.SelectedDBConfig.Guid, o.ToString()));
                // A previously chosen column survives only if the new table has a column with the
                // same DisplayName. For example, switching to a table without that name turns the
                // selection into null.
                if (extDataVM.SelectedColumn != null)
                {
                    extDataVM.SelectedColumn = extDataVM.Columns.Where(c => c.DisplayName == extDataVM.SelectedColumn.DisplayName).FirstOrDefault();
                }
            }
            else
            {
                extDataVM.Columns = new ObservableCollection<DataField>();
            }


        }

        /// <summary>
        /// Loads the table names for the Guid of the selected connection settings. A cleared
        /// selection empties the list, which in turn clears the column list through the table
        /// combo.
        /// </summary>
        private void DBConnectionCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object o = (sender as ComboBox).SelectedValue;
            var extDataVM = expControl.extData.DataContext as ExternalDataVM;



            if (o != null)
            {
                extDataVM.Tables = new ObservableCollection<string>(Global.CurrentSession.BpwDesignServiceClient.GetDBConnectionTableNames(Global.CurrentSession.ClientServiceSession, (o as DWDatabaseConnectionSettings).Guid));
            }
            else
            {
                extDataVM.Tables = new ObservableCollection<string>();
            }
        }


        public object AssignmentData
        {
            get
            {
                return GetValue(AssignmentDataProperty);
            }
            set
            {
                SetValue(AssignmentDataProperty, value);
            }
        }

        /// <summary>
        /// Always sets IsFFVisible and FilterSysVariable to false. After that, only the two
        /// dialog-backed types seed the control from a copy of the DataContext handler, and other
        /// types change nothing more.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            expControl.IsFFVisible = false;
            expControl.FilterSysVariable = false;
            if (Type == DataHandlerType.ExternalData)
            {
                ExternalDataHandler dataHandler = DataContext as ExternalDataHandler;

                expControl.AssignmentData = new ExternalDataHandler()
                {
                    DatabaseConnectionGuid = dataHandler.DatabaseConnectionGuid,
                    TableName = dataHandler.TableName,
                    ColumnName = dataHandler.ColumnName,
                    WhereClause = dataHandler.WhereClause
                };
                expControl.Expression = dataHandler.WhereClause;
                // Only the external-data path hands the global connection list to the control; the
                // dialog's connection lookup also searches this list.
                expControl.RalviVikDatabaseConnectionSetting = Global.RalviVikDatabaseConnectionSetting;

            }
            else if (Type == DataHandlerType.FileCabinetData)
            {

                FileCabinetDataHandler dataHandler = DataContext as FileCabinetDataHandler;
                expControl.AssignmentData = new FileCabinetDataHandler()
                {

                    FieldName = dataHandler.FieldName,
                    FileCabinetID = dataHandler.FileCabinetID,
                    WhereClause = dataHandler.WhereClause
                };
                expControl.Expression = dataHandler.WhereClause;

            }

        }


        /// <summary>
        /// Registered with empty metadata, so AssignmentData is null until something sets it.
        /// </summary>
        public static readonly DependencyProperty AssignmentDataProperty =
            DependencyProperty.Register("AssignmentData", typeof(object), typeof(ExpressionPrefill), new UIPropertyMetadata());
    }
}
