/*
 * Modal WPF dialog for editing a workflow's task-list view: which variables appear as columns, in
 * what order, and which column and direction the list is sorted by. Each constructor builds three
 * named groups of selectable variables in Variables, turns the definition's saved column names
 * into editable TaskListColumn rows in ColumnsList, and copies the sort settings into
 * SortByColumnName and SelectedOrder. The user edits rows with add, remove and drag-and-drop in
 * dgTaskColumns, or by reordering the preview grid dgReview, whose headers are rebuilt from
 * ColumnsList. OK writes the rows, order and sort column back into the definition; Reset reloads
 * rows from the global default definition.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using RalviVik.Activities;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.FileCabinet.Settings;
using RalviVik.Help;
using RalviVik.Presentation.Controls;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WorkflowManager.Help;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for TaskListDialog.xaml
    /// </summary>
    public partial class TaskListDialog : DWDialog
    {
        #region Private Propeties
        /// <summary>
        /// Same dictionary instance as Variables, kept so btnReset_Click can rebuild rows against
        /// the variable groups built in the constructor.
        /// </summary>
        private Dictionary<string, IList<DWVariable>> _variables;
        #endregion
        #region Dependency Properties
        /// <summary>
        /// Group keys in a fixed order; the constructors fill Variables by index, so index 0 is
        /// document fields, 1 is system variables and 2 is global variables.
        /// </summary>
        public List<string> VariableKeys
        {
            get { return (List<string>)GetValue(VariableKeysProperty); }
            set { SetValue(VariableKeysProperty, value); }
        }

        /// <summary>
        /// Rows being edited; each row names a group key and a chosen variable, and a blank row has
        /// both null.
        /// </summary>
        public ObservableCollection<TaskListColumn> ColumnsList
        {
            get { return (ObservableCollection<TaskListColumn>)GetValue(ColumnsListProperty); }
            set { SetValue(ColumnsListProperty, value); }
        }

        /// <summary>
        /// Maps each key in VariableKeys to the variables the user may pick from that group.
        /// </summary>
        public Dictionary<string, IList<DWVariable>> Variables
        {
            get { return (Dictionary<string, IList<DWVariable>>)GetValue(VariablesProperty);}
            set { SetValue(VariablesProperty, value); }
        }

        public List<DWVariable> DocumentFields
        {
            get { return (List<DWVariable>)GetValue(DocumentFieldsProperty); }
            set { SetValue(DocumentFieldsProperty, value); }
        }

        /// <summary>
        /// Working copy of the sort direction, written to the definition only in btnOK_Click.
        /// </summary>
        public SortOrder SelectedOrder
        {
            get { return (SortOrder)GetValue(SelectedOrderProperty); }
            set { SetValue(SelectedOrderProperty, value); }
        }

        public string SortByColumnName
        {
            get { return (string)GetValue(SortByColumnNameProperty); }
            set { SetValue(SortByColumnNameProperty, value); }
        }

        /// <summary>
        /// Backed by DataContext, so the definition being edited is also what the XAML binds
        /// against; the cast yields null if DataContext holds anything else.
        /// </summary>
        public DWTaskViewDefinition TaskViewDefinition
        {
            get { return DataContext as DWTaskViewDefinition; }
            private set { DataContext = value; }
        }
        #endregion

        #region Dependency Property Registrations
        /// <summary>
        /// Registrations pass no default value, so the reference-typed properties start as null
        /// until the constructor assigns them.
        /// </summary>
        public static readonly DependencyProperty VariableKeysProperty =
            DependencyProperty.Register("VariableKeys", typeof(List<string>), typeof(TaskListDialog),
            new UIPropertyMetadata());
        public static readonly DependencyProperty ColumnsListProperty =
            DependencyProperty.Register("ColumnsList", typeof(ObservableCollection<TaskListColumn>), typeof(TaskListDialog),
            new UIPropertyMetadata());

        public static readonly DependencyProperty VariablesProperty =
            DependencyProperty.Register("Variables", typeof(Dictionary<string, IList<DWVariable>>), typeof(TaskListDialog),
            new UIPropertyMetadata());

        public static readonly DependencyProperty DocumentFieldsProperty =
            DependencyProperty.Register("DocumentFields", typeof(List<DWVariable>), typeof(TaskListDialog),
            new PropertyMetadata());

        public static readonly DependencyProperty SelectedOrderProperty =
         DependencyProperty.Register("SelectedOrder", typeof(SortOrder), typeof(TaskListDialog),
         new PropertyMetadata());

        public static readonly DependencyProperty SortByColumnNameProperty =
            DependencyProperty.Register("SortByColumnName", typeof(string), typeof(TaskListDialog),
            new PropertyMetadata());
        #endregion

        #region Constructor
        /// <summary>
        /// Must run in this order: groups first, then rows built from them, then
        /// InitializeComponent, then the handlers that need the named controls it creates.
        /// </summary>
        public TaskListDialog(WorkflowVM wfvm)
        {
            VariableKeys = new List<string>
                {
                    "DocumentMetadata",
                    "WFSystemVariable",
                    "WFGlobalVariable"
                };

            // Document fields are filtered by turning each field's type into its name and parsing
            // that as RalviVikType, so a field is excluded when its type name is Annotations.
            Variables = new Dictionary<string, IList<DWVariable>>();
            // Merge document and Search Index fields(Do NOT show Annotations And Comments field in Title Column Drop down)
            Variables[VariableKeys[0]] =
                new System.Collections.ObjectModel.ReadOnlyCollection<DWVariable>(
                    wfvm.DocumentFields.Where(x => RalviVikType.Annotations != (RalviVikType)Enum.Parse(typeof(RalviVikType), x.RalviVikType.ToString())).ToList());
            // System variables are offered read-only, minus the nine WF_ names listed here, which
            // therefore can never be chosen as columns.
            Variables[VariableKeys[1]] =
                    new System.Collections.ObjectModel.ReadOnlyCollection<DWVariable>(
                        Globals.SystemVariableDefinitions.Where(v => v.Name != "WF_WORKFLOW_NAME"
                        && v.Name != "WF_WORKFLOW_ID"
                        && v.Name != "WF_WORKFLOW_VERSION"
                        && v.Name != "WF_WORKFLOW_INSTANCE_ID"
                        && v.Name != "WF_ASSIGNMENT_TYPE"
                        && v.Name != "WF_CURRENT_USER"
                        && v.Name != "WF_CURRENT_USER_ID"
                        && v.Name != "WF_NEXT_ASSIGNMENT_TYPE"
                        && v.Name != "WF_NEXT_ASSIGNED_TO"
                        ).ToList());
            // Global variables are stored as the view model's own collection, not copied into a
            // read-only wrapper.
            Variables[VariableKeys[2]] = wfvm.DynamicVariableCollection;

            _variables = Variables;

            // Controller-only columns are left out of the grid when it is built; the caller's
            // definition itself is changed only on OK.

            TaskViewDefinition = wfvm.TaskViewDefinition;

            // Rows are built before InitializeComponent so the grids find ColumnsList already
            // populated when their bindings are created.
            ColumnsList = ConvertDefinitionToTaskColumn(TaskViewDefinition, Variables);
            SortByColumnName = TaskViewDefinition.SortByColumn;
            SelectedOrder = TaskViewDefinition.Order;

            // dgTaskColumns and btnOK exist only after this call, so the two lines below cannot
            // move above it.
            InitializeComponent();

            // Drop is attached here rather than in XAML; it completes the drag begun in
            // dgImg_PreviewMouseLeftButtonDown.
            dgTaskColumns.Drop += dgTaskColumns_Drop;
            btnOK.IsEnabled = !wfvm.IsReadOnly;
        }

        /// <summary>
        /// Same setup as the WorkflowVM constructor, taking the document fields, global variables,
        /// definition and read-only flag from a WorkflowEditViewModel instead.
        /// </summary>
        public TaskListDialog(WorkflowEditViewModel wfvm)
        {
            VariableKeys = new List<string>
                {
                    "DocumentMetadata",
                    "WFSystemVariable",
                    "WFGlobalVariable"
                };

            Variables = new Dictionary<string, IList<DWVariable>>();
            // Merge document and Search Index fields(Do NOT show Annotations And Comments field in Title Column Drop down)
            Variables[VariableKeys[0]] =
                new System.Collections.ObjectModel.ReadOnlyCollection<DWVariable>(
                    wfvm.DocumentFields.Where(x => RalviVikType.Annotations != (RalviVikType)Enum.Parse(typeof(RalviVikType), x.RalviVikType.ToString())).ToList());
            Variables[VariableKeys[1]] =
                    new System.Collections.ObjectModel.ReadOnlyCollection<DWVariable>(
                        Globals.SystemVariableDefinitions.Where(v => v.Name != "WF_WORKFLOW_NAME"
                        && v.Name != "WF_WORKFLOW_ID"
                        && v.Name != "WF_WORKFLOW_VERSION"
                        && v.Name != "WF_WORKFLOW_INSTANCE_ID"
                        && v.Name != "WF_ASSIGNMENT_TYPE"
                        && v.Name != "WF_CURRENT_USER"
                        && v.Name != "WF_CURRENT_USER_ID"
                        && v.Name != "WF_NEXT_ASSIGNMENT_TYPE"
                        && v.Name != "WF_NEXT_ASSIGNED_TO"
                        ).ToList());
            Variables[VariableKeys[2]] = wfvm.DynamicVariableCollection;

            _variables = Variables;

            TaskViewDefinition = wfvm.TaskViewDefinition;

            ColumnsList = ConvertDefinitionToTaskColumn(TaskViewDefinition, Variables);
            SortByColumnName = TaskViewDefinition.SortByColumn;
            SelectedOrder = TaskViewDefinition.Order;

            InitializeComponent();

            dgTaskColumns.Drop += dgTaskColumns_Drop;
            btnOK.IsEnabled = !wfvm.IsReadOnly;
        }
        #endregion
        #region Covert Method
        /// <summary>
        /// Builds one row per matching variable: for each saved column, every variable in every
        /// group whose Name equals the column's PropertyName adds a row, so a name found in two
        /// groups gives two rows and a name found nowhere gives none.
        /// </summary>
        private ObservableCollection<TaskListColumn> ConvertDefinitionToTaskColumn(
            DWTaskViewDefinition taskViewDefinition, Dictionary<string, IList<DWVariable>> variables)
        {
            ObservableCollection<TaskListColumn> newCollection = new ObservableCollection<TaskListColumn>();

            // Controller-only columns are skipped here, so they never appear as rows in the grid.
            foreach (TaskViewColumn column in taskViewDefinition.Columns.Where(c => !c.IsForControllerOnly))
            {
                // Matching walks the Variables property; the rows keep the definition's column
                // order, and within one column they follow the dictionary's group order.
                foreach(KeyValuePair < string, IList<DWVariable >> pair in Variables)
                {
                    foreach (DWVariable variableDefinition in pair.Value)
                    {
                        // Names must match exactly, case included; for example, a saved
                        // PropertyName "Invoice" matches only a variable named "Invoice".
                        if (variableDefinition.Name == column.PropertyName)
                        {
                            newCollection.Add(new TaskListColumn
                                {
                                    ColumnType = pair.Key,
                                    ColumnVariable = variableDefinition
                                });
                        }
                    }                  
                }
            }            
            // if the column task definition is empty,
            // then add one blank item to the observable variable
            if (newCollection.Count == 0)
                newCollection.Add(new TaskListColumn());                      

            return newCollection;
        }

        /// <summary>
        /// Turns rows into variable names in row order; a single row with a null or empty name
        /// becomes an empty list, while ["", "B"] is returned unchanged.
        /// </summary>
        private List<String> ConvertTaskColumnToDefinition(ObservableCollection<TaskListColumn> columns)
        {
            List<string> fields = columns.Select(col => col.ColumnVariable.Name).ToList();

            /* If the columns only contains one blank element, 
             * the object model doesn't accept it. 
             * An empty list is returned instead.
             */
            if (fields.Count == 1 && string.IsNullOrEmpty(fields[0]))
                return new List<String>();

            return fields;
        }

        /// <summary>
        /// Same as ConvertTaskColumnToDefinition but collects display names, with the same
        /// single-blank-row rule.
        /// </summary>
        private List<String> ConvertTaskColumnToDisplayNames(ObservableCollection<TaskListColumn> columns)
        {
            List<string> fields = columns.Select(col => col.ColumnVariable.DisplayName).ToList();

            /* If the columns only contains one blank element, 
             * the object model doesn't accept it. 
             * An empty list is returned instead.
             */
            if (fields.Count == 1 && string.IsNullOrEmpty(fields[0]))
                return new List<String>();

            return fields;
        }

        /// <summary>
        /// Builds the TaskViewColumn list that btnOK_Click stores in the definition: display name,
        /// variable name and a data type derived from the variable's type name.
        /// </summary>
        private List<TaskViewColumn> GetTaskViewColumns()
        {
            var taskViewColumnList = new List<TaskViewColumn>();
            foreach (TaskListColumn item in ColumnsList)
            {
                // The exception thrown here is caught by btnOK_Click, which shows the message and
                // leaves the dialog open with the definition untouched.
                if (item.ColumnVariable.Name == null)
                {
                    throw new NullReferenceException(WfDesignerLanguages.DWBPW_ERR_MSG_MissingColumnDefinition);
                }
                // The type name is parsed into DataTypeEnum by member name, except "Memo", which
                // maps to FullText; a name with no DataTypeEnum member makes Enum.Parse throw
                // ArgumentException.
                var dataTypeString = item.ColumnVariable.RalviVikType.ToString();
                DataTypeEnum dataType = dataTypeString == "Memo"
                                   ? DataTypeEnum.FullText
                                   : (DataTypeEnum)Enum.Parse(typeof(DataTypeEnum), dataTypeString);
                var taskView = new TaskViewColumn
                {
                    Name = item.ColumnVariable.DisplayName,
                    PropertyName = item.ColumnVariable.Name,
                    PropertyType = dataType
                };
                // Decimal places are set only when the variable has an AdditionalParameter,
                // converted with Convert.ToInt32.
                if (item.ColumnVariable.AdditionalParameter != null)
                    taskView.DecimalPlaces = Convert.ToInt32(item.ColumnVariable.AdditionalParameter);
                taskViewColumnList.Add(taskView);
            }

            return taskViewColumnList;
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Event for the change of the column list
        /// </summary>
        private void ColumnsList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuilds every preview column from scratch, so dgReview always shows one text column
            // per row, headed by its variable's display name, in row order.
            if (ColumnsList.Count > 0)
            {
                // The check is on dgTaskColumns but the clear is on dgReview; when dgTaskColumns
                // has no columns, new preview columns are added after the old ones.
                if (dgTaskColumns.Columns.Count > 0)
                    dgReview.Columns.Clear();

                foreach (TaskListColumn column in ColumnsList)
                {
                    DataGridTextColumn newColumn = new DataGridTextColumn();
                    newColumn.Header = column.ColumnVariable.DisplayName;
                    dgReview.Columns.Add(newColumn);
                }
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            TaskListColumn taskListColumn = new TaskListColumn();
            // Inserts after the selected row; with nothing selected SelectedIndex is -1, so the
            // new blank row goes first at index 0.
            ColumnsList.Insert(dgTaskColumns.SelectedIndex + 1, taskListColumn);
        }
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // At least one row is always kept; with a single row left, Remove does nothing.
            if (ColumnsList.Count > 1)
            {
                // With no selection the argument is null, no row matches and nothing is removed,
                // but the preview is still rebuilt.
                ColumnsList.Remove(dgTaskColumns.SelectedItem as TaskListColumn);

                if (ColumnsList.Count > 0)
                {
                    if (dgTaskColumns.Columns.Count > 0)
                        dgReview.Columns.Clear();

                    foreach (TaskListColumn column in ColumnsList)
                    {
                        DataGridTextColumn newColumn = new DataGridTextColumn();
                        // A blank row gets a null header here, so it still takes a position in the
                        // preview.
                        newColumn.Header = column.ColumnVariable != null ? column.ColumnVariable.DisplayName : null;
                        dgReview.Columns.Add(newColumn);
                    }
                }

            }
        }
        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var control = sender as ComboBox;
            int currentRowIndex = DataGridRow.GetRowContainingElement(control).GetIndex();
            if (dgTaskColumns.SelectedCells.Count < 4)
                return;
            var columnIndex = dgTaskColumns.SelectedCells[3].Column;
            var row = dgTaskColumns.SelectedItem;
        }

        /// <summary>
        /// Index of the row where the current drag started, or -1 when the press was not on a row;
        /// dgTaskColumns_Drop does nothing while it is negative.
        /// </summary>
        int prevRowIndex = -1;
        /// <summary>
        /// Moves the dragged row to the row under the drop point; for rows [A, B, C], dragging from
        /// 0 to 2 gives RemoveAt(0) = [B, C], then Insert(2, A) = [B, C, A].
        /// </summary>
        void dgTaskColumns_Drop(object sender, DragEventArgs e)
        {
            if (prevRowIndex < 0)
                return;

            // Drops outside any row, or back onto the starting row, leave the order unchanged.
            int index = GetDataGridItemCurrentRowIndex(e.GetPosition);
            if (index < 0)
                return;
            if (index == prevRowIndex)
                return;

            // If the DataGrid is bound to a collection, 
            // rearrange the items in the collection
            TaskListColumn data = ColumnsList[prevRowIndex];
            ColumnsList.RemoveAt(prevRowIndex);
            ColumnsList.Insert(index, data);
        }

        #region Helper Functions
        /// <summary>
        /// left button has been clicked
        /// </summary>
        void dgImg_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the pressed row and starts a move drag carrying that row's item, so the Drop
            // handler can find it by prevRowIndex.
            prevRowIndex = GetDataGridItemCurrentRowIndex(e.GetPosition);
            if (prevRowIndex < 0)
                return;

            // Show the indicator
            dgTaskColumns.SelectedIndex = prevRowIndex;
            // Fetch the item which is being dragged
            TaskListColumn data = dgTaskColumns.Items[prevRowIndex] as TaskListColumn;
            if (data == null)
                return;

            // Initialize the drag & drop operation
            DragDropEffects dde = DragDropEffects.Move;

            // DragDrop.DoDragDrop blocks until the drag ends, so dgTaskColumns_Drop has already
            // run when it returns; the moved item is then reselected at its new position.
            if (DragDrop.DoDragDrop(dgTaskColumns, data, dde) != DragDropEffects.None)
            {
                dgTaskColumns.SelectedItem = data;
            }
        }
        /// <summary>
        /// checks whether the mouse position lies within the bounds of the target row
        /// </summary>
        /// <param name="theTarget">contains current row value </param>
        /// <param name="pos">the position of the drop data between the grid</param>
        bool IsTheMouseOnTargetRow(Visual theTarget, GetDragDropPosition pos)
        {
            // The row's bounds and the mouse point are both taken relative to the row itself, so
            // the containment test compares like with like.
            Rect posBounds = VisualTreeHelper.GetDescendantBounds(theTarget);
            Point theMousePos = pos((IInputElement)theTarget);
            return posBounds.Contains(theMousePos);
        }

        /// <summary>
        /// Return DataGridRow value that corresponds to the current index passed in 
        /// </summary>
        /// <param name="index">current row index</param>
        DataGridRow GetDataGridRowItem(int index)
        {
            // Returns null while row containers are still being generated, because
            // ContainerFromIndex cannot be relied on then.
            if (dgTaskColumns.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                return null;
            return dgTaskColumns.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
        }

        /// <summary>
        /// identify current row from "WORKFLOW TASKLIST Collection".
        /// </summary>
        /// <param name="pos">the position of the drop data between the grid</param>
        int GetDataGridItemCurrentRowIndex(GetDragDropPosition pos)
        {
            //index value is -1 in by default
            int curIndex = -1;
            // Scans rows top to bottom and returns the first whose bounds contain the point, or -1
            // if none does.
            for (int i = 0; i < dgTaskColumns.Items.Count; i++)
            {
                //calling function to identify column value corresponds to row value
                DataGridRow itm = GetDataGridRowItem(i);
                //calling function to identify row index value using the column value 
                if (IsTheMouseOnTargetRow(itm, pos))
                {
                    curIndex = i;
                    break;
                }
            }

            return curIndex;
        }
        #endregion
        
        /// <summary>
        /// Rebuilds the preview like ColumnsList_CollectionChanged, but leaves out rows with no
        /// variable or no display name.
        /// </summary>
        private void cmbVariables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ColumnsList.Count > 0)
            {
                if (dgTaskColumns.Columns.Count > 0)
                    dgReview.Columns.Clear();

                foreach (TaskListColumn column in ColumnsList)
                {
                    if (column.ColumnVariable != null && column.ColumnVariable.DisplayName != null)
                    {
                        DataGridTextColumn newColumn = new DataGridTextColumn();
                        newColumn.Header = column.ColumnVariable.DisplayName;
                        dgReview.Columns.Add(newColumn);
                    }

                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }


        /// <summary>
        /// The three values are written only if GetTaskViewColumns succeeds; a missing column name
        /// keeps the dialog open and the definition unchanged.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Replaces the definition's whole column list, so any controller-only columns it
                // held before are not in the new list.
                TaskViewDefinition.Columns = GetTaskViewColumns();
                TaskViewDefinition.Order = SelectedOrder;
                TaskViewDefinition.SortByColumn = SortByColumnName;
                this.DialogResult = true;
                this.Close();
            }
            catch (NullReferenceException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Changes only the dialog's working copies; the definition itself is updated only if OK is
        /// pressed afterwards.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            // Assigning a new collection rather than editing the old one lets the grid bindings
            // switch to the default rows.
            ColumnsList = ConvertDefinitionToTaskColumn(Globals.DefaultTaskViewDefinition, _variables);
            // Sort column becomes the first row's variable name, or empty when there are no rows,
            // and the direction becomes ascending.
            SortByColumnName = ColumnsList.FirstOrDefault() != null ? ColumnsList.FirstOrDefault().ColumnVariable.Name: string.Empty;
            SelectedOrder = SortOrder.Ascending;
        }

        /// <summary>
        /// This function will update the title column,when the user rearrange the order in  Review Tab
        /// </summary>
        private void dgReview_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            // Reorders ColumnsList to match the preview columns' new display positions, matching
            // rows to columns by display name.
            var gridColumns = (sender as DataGrid).Columns;
            int index = 0;
            // The loop walks a copy because Move changes ColumnsList, and an ObservableCollection
            // changed while being enumerated throws InvalidOperationException.
            var temp = new ObservableCollection<TaskListColumn>(ColumnsList);
            foreach (DataGridColumn column in gridColumns)
            {
                foreach (var taskcol in temp)
                {
                    if (taskcol.ColumnVariable != null && taskcol.ColumnVariable.DisplayName == column.Header as string)
                    {
                        // If columns A, B, C get display indexes 1, 2, 0: A moves 0 to 1 giving
                        // [B, A, C], B moves 0 to 2 giving [A, C, B], C moves 1 to 0 giving [C, A,
                        // B].
                        ColumnsList.Move(ColumnsList.IndexOf(taskcol), column.DisplayIndex);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// if Variables list loaded empty ie when SelectedIndex==-1 then set SelectedIndex=0 if Variables list items>0 else -1
        /// </summary>
        private void cmbVariables_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            // After a binding refresh leaves the variable list with no selection, picks the first
            // item if there is one.
            var comboBox = e.TargetObject as ComboBox;
            if (comboBox.SelectedIndex == -1)
                comboBox.SelectedIndex = comboBox.HasItems ? 0 : -1;
        }
        #endregion

        /// <summary>
        /// Opens the help topic for the task structure, showing a localized message instead if the
        /// topic cannot be found.
        /// </summary>
        private void Button_helpClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DWHelp.Open(Topics.WFDesigner_WF_tasks_structure);
            }
            catch (HelpNotFoundException)
            {
                MessageBox.Show(WfDesignerLanguages.NoHelpText);
            }
        }
    }


    #region Convert Class

    /// <summary>
    /// One editable row of the dialog: ColumnType holds a key from VariableKeys and ColumnVariable
    /// holds the chosen variable from that group.
    /// </summary>
    public class TaskListColumn
    {
        public string ColumnType{get;set;}
        public DWVariable ColumnVariable { get; set; }
    }
    #endregion
}
