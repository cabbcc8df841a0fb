/*
 * A prefill-source page that lets the user pick a database connection, then one of its tables,
 * then one of that table's columns. Each selection change loads the next level from the design
 * service through the current session. Results are kept in per-page caches, so returning to an
 * earlier choice reuses the stored list. The loaded lists are exposed as dependency properties for
 * the page's bindings.
 */
using System;
using System.Windows;
using System.Windows.Input;
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for ExternalDataSourcePage.xaml
    /// </summary>
    public partial class ExternalDataSourcePage : BasePrefillSourcePage
    {
        /// <summary>
        /// Per-page caches, so the service is asked once per connection and table name and once per connection
        /// Guid.
        /// </summary>
        private Dictionary<string, List<DataField>> _columnNames = new Dictionary<string, List<DataField>>();
        private Dictionary<Guid, List<string>> _tableNames = new Dictionary<Guid, List<string>>();

        /// <summary>
        /// Holds the table names of the currently selected connection; each value assigned is the
        /// cached list instance itself.
        /// </summary>
        public static readonly DependencyProperty ConnectionTableNamesProperty = 
            DependencyProperty.Register("ConnectionTableNames", 
            typeof(List<string>), typeof(ExternalDataSourcePage), new UIPropertyMetadata());

        public List<string> ConnectionTableNames
        {
            get { return (List<string>)GetValue(ConnectionTableNamesProperty); }
            set { SetValue(ConnectionTableNamesProperty, value); }
        }

        /// <summary>
        /// Holds the columns of the currently selected table, or an empty list once the table
        /// selection is cleared.
        /// </summary>
        public static readonly DependencyProperty TableColumnNamesProperty =
            DependencyProperty.Register("TableColumnNames",
            typeof(List<DataField>), typeof(ExternalDataSourcePage), new UIPropertyMetadata());

        public List<DataField> TableColumnNames
        {
            get { return (List<DataField>)GetValue(TableColumnNamesProperty); }
            set { SetValue(TableColumnNamesProperty, value); }
        }

        /// <summary>
        /// The field type passed to the constructor, exposed for binding.
        /// </summary>
        public static readonly DependencyProperty SelectedTypeProperty = 
            DependencyProperty.Register("SelectedType", 
            typeof(Type), typeof(ExternalDataSourcePage), new UIPropertyMetadata());

        public Type SelectedType
        {
            get { return (Type)GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }
        

        /// <summary>
        /// The values are set before InitializeComponent, so anything the markup binds to them
        /// starts from empty lists and the given type rather than from null.
        /// </summary>
        public ExternalDataSourcePage(Type fieldType)
        {
            ConnectionTableNames = new List<string>();
            TableColumnNames = new List<DataField>();

            SelectedType = fieldType;
            InitializeComponent();
        }

        /// <summary>
        /// Clears the prefill choice by selecting a fresh, empty DataField rather than setting
        /// null.
        /// </summary>
        protected override void ClearPrefillValue()
        {
            cbColumns.SelectedItem = new DataField();
        }

        /// <summary>
        /// The added item must be a DWDatabaseConnectionSettings. When the selection is cleared,
        /// AddedItems is empty and the previous table list stays in place.
        /// </summary>
        private void cbConnections_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                Guid connGuid = (e.AddedItems[0] as DWDatabaseConnectionSettings).Guid;
                if(!_tableNames.ContainsKey(connGuid))
                {
                    // A wait cursor is shown only while the blocking service call runs; cache hits
                    // skip both the cursor change and the call.
                    Cursor oldCursor = Cursor;
                    Cursor = Cursors.Wait;
                    _tableNames[connGuid] =
                        new List<string>(Global.CurrentSession.BpwDesignServiceClient.
                                      GetDBConnectionTableNames(Global.CurrentSession.ClientServiceSession, connGuid));
                    Cursor = oldCursor;
                }
                ConnectionTableNames = _tableNames[connGuid];
            }
        }

        private void cbTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var tableName = (string)e.AddedItems[0];
                // The key joins the connection's SelectedValue and the table name, for example a
                // connection Guid and "Orders" give "<guid>|Orders", so the same table name under
                // two connections is cached separately. The cast below requires SelectedValue to
                // be a Guid.
                var cacheKey = cbConnections.SelectedValue + "|" + tableName;
                if(!_columnNames.ContainsKey(cacheKey))
                {
                    Cursor oldCursor = Cursor;
                    Cursor = Cursors.Wait;
                    var result = Global.CurrentSession.BpwDesignServiceClient.
                        GetDBConnectionTableColumnNames(Global.CurrentSession.ClientServiceSession,
                                                     (Guid)cbConnections.SelectedValue, 
                                                     tableName);
                    _columnNames[cacheKey] = result.ToList();
                    Cursor = oldCursor;
                }
                TableColumnNames = _columnNames[cacheKey];
            }
            else
            {
                // Unlike a cleared connection, a cleared table resets the column list to a new
                // empty list.
                TableColumnNames = new List<DataField>();
            }
        }
    }
}
