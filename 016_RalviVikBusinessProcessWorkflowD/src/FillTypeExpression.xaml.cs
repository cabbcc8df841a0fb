/*
 * A fill-type control that hosts expControl and, for external database and external file cabinet
 * types, hooks the dialogs that expControl opens. Each dialog's Save writes the chosen source back
 * into the AssignmentData DataContext and into expControl. Setting Type to one of those values
 * subscribes to expControl.Loaded; Loaded hooks the dialog button, and each click of that button
 * rewires the dialog's combo and Save handlers. UserControl_Loaded seeds expControl from the
 * DataContext, so Type must already be set by then.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using RalviVik.BPW.Infrastructure;
using RalviVik.Presentation.Controls;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for FillTypeExpression.xaml
    /// </summary>
    public partial class FillTypeExpression : BaseFillType
    {
        #region Dependecy properties

        /// <summary>
        /// Backs Type; the CLR setter's hooking runs only when Type is assigned through the
        /// property, not when WPF sets the value directly through a binding.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(DataHandlerType), typeof(FillTypeExpression), new UIPropertyMetadata());

        /// <summary>
        /// Typed as object so any handler kind can be stored.
        /// </summary>
        public static readonly DependencyProperty AssignmentDataProperty =
            DependencyProperty.Register("AssignmentData", typeof(object), typeof(FillTypeExpression), new UIPropertyMetadata());
        #endregion
        public CompositeCollection ExpressionVariables { get; set; }

        public FillTypeExpression()
        {
            this.InitializeComponent();
        }

        public DataHandlerType Type
        {
            get
            {
                return (DataHandlerType)GetValue(TypeProperty);
            }
            set
            {
                // Only these two types open a dialog whose Save must be intercepted; other types
                // leave expControl untouched.
                if (value == DataHandlerType.ExternalData || value == DataHandlerType.ExternalFileCabinet)
                {
                    expControl.Loaded += expControl_Loaded;
                }
                SetValue(TypeProperty, value);
            }

        }

        void expControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps at most one subscription if Loaded fires more than
            // once.
            expControl.openExpressionDialogButton.Click -= openExpressionDialogButton_Click;
            expControl.openExpressionDialogButton.Click += openExpressionDialogButton_Click;
        }


        /// <summary>
        /// Handlers are detached and attached again on every click, so after several opens one Save
        /// still runs its handler once.
        /// </summary>
        void openExpressionDialogButton_Click(object sender, RoutedEventArgs e)
        {
            if (Type == DataHandlerType.ExternalData)
            {
                // Each handler is detached before being attached, so repeated opens leave exactly
                // one subscription per event.
                expControl.extData.DBConnectionCombo.SelectionChanged -= DBConnectionCombo_SelectionChanged;
                expControl.extData.DBTableCombo.SelectionChanged -= DBTableCombo_SelectionChanged;
                expControl.extData.btnSave.Click -= btnSave_Click;
                expControl.extData.DBConnectionCombo.SelectionChanged += DBConnectionCombo_SelectionChanged;
                expControl.extData.DBTableCombo.SelectionChanged += DBTableCombo_SelectionChanged;

                expControl.extData.btnSave.Click += btnSave_Click;

                var vm = expControl.extData.DataContext as ExternalDataVM;
                // With no connection chosen, or one with an empty Guid, the first configured
                // connection is selected and the method returns; FirstOrDefault gives null when
                // none are configured.
                if (vm.SelectedDBConfig == null || vm.SelectedDBConfig.Guid == Guid.Empty)
                {
                    vm.SelectedDBConfig = Global.RalviVikDatabaseConnectionSetting.FirstOrDefault();
                    return;
                }
                // Swaps the selected config for the instance in
                // Global.RalviVikDatabaseConnectionSetting that has the same Guid, or null if no
                // such setting remains.
                vm.SelectedDBConfig = Global.RalviVikDatabaseConnectionSetting.Where(x => x.Guid == vm.SelectedDBConfig.Guid).FirstOrDefault();
            }

            if (Type == DataHandlerType.ExternalFileCabinet)
            {
                expControl.extFCWizzard.btnSave.Click -= fcBtnSave_Click;
                expControl.extFCWizzard.btnSave.Click += fcBtnSave_Click;
            }
        }

        /// <summary>
        /// Copies the wizard's where clause, cabinet and field into the DataContext, then rebuilds
        /// expControl.AssignmentData from those values.
        /// </summary>
        void fcBtnSave_Click(object sender, RoutedEventArgs e)
        {
            var vm = expControl.extFCWizzard.DataContext as ExternalFileCabinetWizzardVM;
            var data = this.DataContext as AssignmentData;

            data.WhereClause = vm.Expression;
            expControl.Expression = vm.Expression;
            data.FileCabinetGuid = vm.SelectedFC;
            data.SourceFileCabinetField = vm.SelectedFCField;

            // The text box shows the full SELECT statement, while Expression holds only the where
            // clause.
            this.expControl.expressionTxb.Text = vm.SelectStatement;

            expControl.AssignmentData = new FileCabinetDataHandler
            {
                FieldName = data.SourceFileCabinetField,
                FileCabinetID = data.FileCabinetGuid,
                WhereClause = data.WhereClause
            };
            expControl.Expression = data.WhereClause;
        }

        void btnSave_Click(object sender, RoutedEventArgs e)
        {
            var vm = expControl.extData.DataContext as ExternalDataVM;
            var data = this.DataContext as AssignmentData;

            // A missing column is stored as a null name, and a missing connection as Guid.Empty.
            data.DatabaseColumnName = vm.SelectedColumn == null ? null : vm.SelectedColumn.DisplayName;
            (expControl.AssignmentData as ExternalDataHandler).WhereClause = vm.Expression;
            data.DatabaseTableName = vm.SelectedTable;
            data.DatabaseConnectionGuid = vm.SelectedDBConfig == null ? Guid.Empty : vm.SelectedDBConfig.Guid;
            data.WhereClauseDB = vm.Expression;
            expControl.Expression = vm.Expression;

            expControl.expressionTxb.Text = vm.SelectStatement;

            expControl.AssignmentData = new ExternalDataHandler
            {
                DatabaseConnectionGuid = data.DatabaseConnectionGuid,
                TableName = data.DatabaseTableName,
                ColumnName = data.DatabaseColumnName,
                WhereClause = data.WhereClauseDB
            };
            expControl.Expression = data.WhereClauseDB;
        }

        /// <summary>
        /// Reloads the columns for the selected table from the design service. When a column was
        /// already chosen, the selection moves to the reloaded entry with the same DisplayName, or
        /// to null if none matches. With no table selected, the column list is emptied.
        /// </summary>
        void DBTableCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = expControl.extData.DataContext as ExternalDataVM;
            var selectedtb = (sender as ComboBox).SelectedValue;
            if (selectedtb != null)
            {
                // Reads vm.SelectedDBConfig.Guid, so a connection must already be selected when a
                // table is chosen.
                vm.Columns = new ObservableCollection<DataField>(Global.CurrentSession.BpwDesignServiceClient.GetDBConnectionTableColumnNames(Global.CurrentSession.ClientServiceSession, vm.SelectedDBConfig.Guid, selectedtb.ToString()));
                if (vm.SelectedColumn != null)
                {
                    vm.SelectedColumn = vm.Columns.Where(c => c.DisplayName == vm.SelectedColumn.DisplayName).FirstOrDefault();
                }
                return;
            }
            vm.Columns = new ObservableCollection<DataField>();
        }

        /// <summary>
        /// Reloads the table names for the selected connection, or empties them when nothing is
        /// selected. The combo's SelectedValue must be a DWDatabaseConnectionSettings, since its
        /// Guid is passed to the service.
        /// </summary>
        void DBConnectionCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = expControl.extData.DataContext as ExternalDataVM;
            var selectedDB = (sender as ComboBox).SelectedValue;
            if (selectedDB != null)
            {
                vm.Tables = new ObservableCollection<string>(Global.CurrentSession.BpwDesignServiceClient.GetDBConnectionTableNames(Global.CurrentSession.ClientServiceSession, (selectedDB as DWDatabaseConnectionSettings).Guid));
                return;
            }
            vm.Tables = new ObservableCollection<string>();
            return;
        }
        

        public object AssignmentData
        {
            get
            {
                return this.GetValue(AssignmentDataProperty);
            }
            set
            {
                this.SetValue(AssignmentDataProperty, value);
            }
        }


        /// <summary>
        /// This fill type has no validation rules, so both overrides do nothing.
        /// </summary>
        protected override void Validate()
        {

        }

        protected override void ClearValidationRules()
        {

        }


        /// <summary>
        /// Window.GetWindow returns null when the control is not in a window; the type test then
        /// fails and IsFFVisible becomes false.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            expControl.IsFFVisible = Window.GetWindow(this) is GeneralTaskWizzardBase;
            // System variables are filtered exactly when the FF option is hidden.
            expControl.FilterSysVariable = !expControl.IsFFVisible;

            // Rebuilds the handler from the saved assignment so a reopened page shows the stored
            // connection, table, column and where clause.
            if (this.Type == DataHandlerType.ExternalData)           
            {   var ad = this.DataContext as AssignmentData;               
                expControl.AssignmentData = new ExternalDataHandler
                            {
                                DatabaseConnectionGuid = ad.DatabaseConnectionGuid,
                                TableName = ad.DatabaseTableName,
                                ColumnName = ad.DatabaseColumnName,
                                WhereClause = ad.WhereClauseDB
                            };
                            expControl.Expression = ad.WhereClauseDB;
                            // expControl receives the global connection list so its database
                            // dialog has settings to choose from.
                            expControl.RalviVikDatabaseConnectionSetting = Global.RalviVikDatabaseConnectionSetting;
                        
            }

            // The file cabinet case mirrors the database case, using the cabinet Guid, the field
            // and the where clause.
            if (this.Type == DataHandlerType.ExternalFileCabinet)
            {
                var ad = this.DataContext as AssignmentData;
                expControl.AssignmentData = new FileCabinetDataHandler
                {
                    FieldName = ad.SourceFileCabinetField,
                    FileCabinetID = ad.FileCabinetGuid,
                    WhereClause = ad.WhereClause
                };
                this.expControl.Expression = ad.WhereClause;
            }
        }
    }
}
