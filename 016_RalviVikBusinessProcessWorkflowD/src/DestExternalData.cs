/*
 * Provides a destination page for writing to an external database. Choosing a connection loads its
 * table names, choosing a table loads that table's columns, and choosing a column inserts the
 * column's value into the textBoxWhereClouse text box at the caret. Table and column lists come
 * from the current session's design service and are cached in two dictionaries for the page's
 * lifetime, so each connection, and each connection-table pair, is fetched only once. Results are
 * published through the ConnectionTableNames and TableColumnNames dependency properties. The table
 * handler reads cbConnections.SelectedValue as a Guid, so a connection must be chosen first.
 */
namespace RalviVik.BusinessProcessWorkflow.Designer {
    using RalviVik.BPW.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Documents;
    
    
    /// <summary>
    /// DestExternalData
    /// </summary>
    public partial class DestExternalData : BaseDestinationPage {
        
        /// <summary>
        /// The default value is null, so the constructor assigns an empty list to each instance.
        /// </summary>
        public static readonly DependencyProperty ConnectionTableNamesProperty = DependencyProperty.Register("ConnectionTableNames", typeof(List<string>), typeof(DestExternalData), new UIPropertyMetadata());

        public static readonly DependencyProperty TableColumnNamesProperty = DependencyProperty.Register("TableColumnNames", typeof(List<DWVariable>), typeof(DestExternalData), new UIPropertyMetadata());
        
        /// <summary>
        /// Caret index of textBoxWhereClouse, read at the moment a column is picked in cbFCColumn2.
        /// </summary>
        private int cursorPossInTextBox;
        
        public List<string> ConnectionTableNames {
            get {
                return (List<string>)(GetValue(ConnectionTableNamesProperty));
            }
            set {
                SetValue(ConnectionTableNamesProperty, value);
            }
        }
        
        public List<DWVariable> TableColumnNames {
            get {
                return (List<DWVariable>)(GetValue(TableColumnNamesProperty));
            }
            set {
                SetValue(TableColumnNamesProperty, value);
            }
        }
        
        /// <summary>
        /// Column cache keyed by "&lt;connection value&gt;|&lt;table&gt;", kept for the page's
        /// lifetime.
        /// </summary>
        private Dictionary<string, List<RalviVik.BPW.Infrastructure.DWVariable>> _columnNames = new Dictionary<string, List<RalviVik.BPW.Infrastructure.DWVariable>>();
        
        /// <summary>
        /// Table-name cache keyed by connection Guid.
        /// </summary>
        private Dictionary<System.Guid, List<string>> _tableNames = new Dictionary<Guid, List<string>>();
        
        public DestExternalData() {
            ConnectionTableNames = new List<string>();
            TableColumnNames = new List<DWVariable>();
            InitializeComponent();
        }
        
        private void cbConnections_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // Runs only when an item was selected; clearing the connection selection leaves
            // ConnectionTableNames as it was.
            if (e.AddedItems.Count > 0) {
                var selectItem = (e.AddedItems[0] as DWDatabaseConnectionSettings);
                var Connection = selectItem.Guid;

                if (!_tableNames.ContainsKey(Connection)) {
                    // The wait cursor shows only during the service call, and the saved cursor is
                    // put back afterwards.
                    Cursor cursor = this.Cursor;
                    this.Cursor = Cursors.Wait;
                    _tableNames[Connection] = new List<string>(Global.CurrentSession.BpwDesignServiceClient.GetDBConnectionTableNames(Global.CurrentSession.ClientServiceSession, Connection));
                    this.Cursor = cursor;
                }
                ConnectionTableNames = _tableNames[Connection];
            }
        }
        
        /// <summary>
        /// Columns are cached by connection and table name, so each connection keeps its own
        /// column list for a table of a given name.
        /// </summary>
        private void cbTables_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            if (e.AddedItems.Count > 0) {
                var Table = (string)e.AddedItems[0];
                // For example, connection value G and table Orders give the key "G|Orders".
                var columnKey = cbConnections.SelectedValue + "|" + Table;
                if (!_columnNames.ContainsKey(columnKey)) {
                    Cursor cursor = this.Cursor;
                    this.Cursor = Cursors.Wait;
                    var fields = Global.CurrentSession.BpwDesignServiceClient.GetDBConnectionTableColumnNames(Global.CurrentSession.ClientServiceSession, (Guid)cbConnections.SelectedValue, Table);
                    // Each returned field becomes a DWVariable whose name fills Name, DisplayName
                    // and RalviVikDBName. Enum.Parse throws on a type name that is not in
                    // RalviVikType, and Type.GetType yields null for a type it can't resolve.
                    _columnNames[columnKey] = fields.Select(c => new DWVariable {
                        Name = c.Name,
                        DisplayName = c.Name,
                        RalviVikDBName = c.Name,
                        RalviVikType = Enum.Parse(typeof(RalviVik.FileCabinet.Settings.RalviVikType), c.RalviVikType),
                        ValueType = Type.GetType(c.TypeValueAssembly)
                    }).ToList();
                    this.Cursor = cursor;
                }
                // The cached list instance itself is assigned, so revisiting a table reuses it
                // without a service call.
                TableColumnNames = _columnNames[columnKey];
            } else {
                // A cleared table selection empties the column list.
                TableColumnNames = new List<DWVariable>();
            }
        }
        
        /// <summary>
        /// The column's Name is inserted at the caret, with a space on each side;
        /// for "a=b" with the caret at 3 and column X, the text becomes "a=b X ".
        /// </summary>
        private void cbFCColumn2_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            this.cursorPossInTextBox = this.textBoxWhereClouse.CaretIndex;
            // A caret at 0 also covers an empty box. In that case the whole text is replaced by
            // the column, with no spaces added, and nothing happens if no column is selected.
            if (this.cursorPossInTextBox > 0) {
                // With no column selected, a single space is still inserted at the caret.
                var toAppend = (this.cbFCColumn2.SelectedValue == null) ? " " : (" " + this.cbFCColumn2.SelectedValue.ToString() + " ");
                var text = this.textBoxWhereClouse.Text;
                var newText = text.Insert(this.cursorPossInTextBox, toAppend);
                this.textBoxWhereClouse.Text = newText;
            } else if (this.cbFCColumn2.SelectedValue != null) {
                this.textBoxWhereClouse.Text = this.cbFCColumn2.SelectedValue.ToString();
            }
        }
        
        private void cbColumns_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            var parent = Global.GetParent<AssignmentPage>(this.cbColumns);
        }
    }
}
