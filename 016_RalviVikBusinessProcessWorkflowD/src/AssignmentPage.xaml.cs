/*
 * Edits a workflow activity's list of assignments in the designer, where each row pairs a
 * destination (a document metadata field or a global variable) with a "fill with" source, and
 * writes the list back into the activity's ModelItem. The rows live in the Assignments collection
 * shown by itemsCtrl. A DataContext change loads them from the ModelItem through
 * AssignmentToAssignmentDataConverter, and adding or removing a row, or changing any row property,
 * converts the whole collection back and stores it again. Per-row controls are found by taking the
 * row's ContentPresenter and calling FindName on its template, with the row index read from
 * control Tag values. Picking a destination variable records its value type and decimal places in
 * the shared destinationType and decimalPoint fields, which then decide which source types and
 * source variables that row is offered.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RalviVik.BPW.DesignerResources;
using RalviVik.BPW.Infrastructure;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Activities.Presentation.Model;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.Activities;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for AssignmentPage.xaml
    /// </summary>
    public partial class AssignmentPage : UserControl
    {
        #region Dependency Properties
        /// <summary>
        /// Form fields offered when the source type is FormField. Wherever they are listed, the
        /// last element is left out.
        /// </summary>
        public static readonly DependencyProperty OutputFieldsProperty = DependencyProperty.Register("OutputFields", typeof(List<DWFormField>),
            typeof(AssignmentPage), new UIPropertyMetadata());

        /// <summary>
        /// Chooses the ModelItem property that holds the list ("Assignments" for General and
        /// TaskExecute, "AssignData" for MassEdit). In MassEdit, FormField is also withheld as a
        /// source type.
        /// </summary>
        public static readonly DependencyProperty ActivityTypeProperty = DependencyProperty.Register("ActivityType", typeof(ActivityType), typeof(AssignmentPage), new FrameworkPropertyMetadata());

        #endregion

        #region Public properties
        /// <summary>
        /// Rows bound to itemsCtrl. Handlers parse a control's Tag and use it as an index into this
        /// collection, so Tag values must match row positions.
        /// </summary>
        public ObservableCollection<AssignmentData> Assignments { get; set; }
        public List<DWFormField> OutputFields
        {
            get { return (List<DWFormField>)GetValue(OutputFieldsProperty); }
            set { SetValue(OutputFieldsProperty, value); }
        }
        public ActivityType ActivityType
        {
            get { return (ActivityType)GetValue(ActivityTypeProperty); }
            set { SetValue(ActivityTypeProperty, value); }
        }

        /// <summary>
        /// The two destination choices, keyed by handler type, with their display text.
        /// </summary>
        public Dictionary<DataHandlerType, string> ListDestinationTypes { get; private set; }
        /// <summary>
        /// Source choices last given to a row's source combobox. Each destination change rebuilds
        /// it as a filtered copy of OriginalListFillingTypes, so it holds only the most recent
        /// row's filtering.
        /// </summary>
        public Dictionary<DataHandlerType, string> ListFillingTypes { get; private set; }
        /// <summary>
        /// Full source list copied at construction. It is the base that every ListFillingTypes
        /// rebuild filters. Loading in MassEdit removes FormField from it.
        /// </summary>
        public Dictionary<DataHandlerType, string> OriginalListFillingTypes
        {
            get; private set;
        }
        public ObservableCollection<string> teststr { get; set; }

        /// <summary>
        /// Value type of the destination most recently picked or looked up, in any row.
        /// CreateFillingPage and cbOutputFields filter candidate sources against it.
        /// </summary>
        public Type destinationType { get; set; }
        #endregion

        #region Private properties
        /// <summary>
        /// Decimal places of the current destination. A Decimal source passes the filters only if
        /// its own places are at most this value, so -1 shuts out every Decimal source with zero or
        /// more places.
        /// </summary>
        private int decimalPoint { get; set; }
        /// <summary>
        /// Receives every row passed through Assignments_CollectionChanged, whether added or
        /// removed.
        /// </summary>
        private List<AssignmentData> ModifiedItems { get; set; }
        #endregion

        /// <summary>
        /// Fills the lookup dictionaries before InitializeComponent. These properties raise no
        /// change notification, so XAML bindings must find them already set when they are created.
        /// </summary>
        public AssignmentPage()
        {
            decimalPoint = 0;
            ModifiedItems = new List<AssignmentData>();
            
            ListDestinationTypes = new Dictionary<DataHandlerType, string>();
            // The document-metadata destination takes its text from the Name of a freshly created
            // handler, while every other entry uses a resource string.
            ListDestinationTypes[DataHandlerType.FileCabinetMetadata] = DataHandler.CreateDataHandler(DataHandlerType.FileCabinetMetadata).Name;

            ListDestinationTypes[DataHandlerType.GlobalVariable] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentDestinationType_GlobalVariable;
            

            ListFillingTypes = new Dictionary<DataHandlerType, string>();

            ListFillingTypes[DataHandlerType.Constant] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentFillingType_FixedEntry;
            ListFillingTypes[DataHandlerType.FormField] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentFillingType_FormField;
            ListFillingTypes[DataHandlerType.SystemVariable] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentFillingType_SystemVariable;
            ListFillingTypes[DataHandlerType.GlobalVariable] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentDestinationType_GlobalVariable;
            ListFillingTypes[DataHandlerType.Expression] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentFillingType_ArithmeticExpression;
            ListFillingTypes[DataHandlerType.FileCabinetMetadata] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentFillingType_DocumentIndexEntry;
            ListFillingTypes[DataHandlerType.Database] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_ENUM_AssignmentDestinationType_ExtData;
            ListFillingTypes[DataHandlerType.FileCabinetField] = RalviVik.BPW.DesignerResources.Resources.WfDesignerLanguages.DWBPW_LBL_FileCabinetCaps;

            // A separate copy, so that replacing or filtering ListFillingTypes later never alters
            // the base list.
            OriginalListFillingTypes = new Dictionary<DataHandlerType, string>(ListFillingTypes);

            // Assignments has no initializer, so at this point the check always creates the
            // collection.
            if (Assignments == null)
            {
                Assignments = new ObservableCollection<AssignmentData>();
            }

            

            // Subscribing before any row exists means every later row, including those loaded in
            // assignmentPage_DataContextChanged, gets its PropertyChanged hooked.
            Assignments.CollectionChanged += Assignments_CollectionChanged;

            InitializeComponent();
        }

        /// <summary>
        /// Hooks PropertyChanged on added rows and unhooks it on removed ones. This makes edits
        /// inside a row reach OnItemPropertyChanged, which writes them to the ModelItem.
        /// </summary>
        private void Assignments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (AssignmentData newItem in e.NewItems)
                {
                    ModifiedItems.Add(newItem);
                    newItem.PropertyChanged += OnItemPropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (AssignmentData newItem in e.OldItems)
                {
                    ModifiedItems.Add(newItem);
                    newItem.PropertyChanged -= OnItemPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Any property change on any row converts the whole collection back and replaces the
        /// ModelItem property. For example, editing one field of row 2 rewrites all rows. For
        /// activity types other than General, TaskExecute and MassEdit nothing is written.
        /// </summary>
        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            AssignmentToAssignmentDataConverter converter = new AssignmentToAssignmentDataConverter();
            // Converts the AssignmentData rows back to the Assignment list the activity stores;
            // parameter and culture are not passed.
            List<Assignment> assignments = (List<Assignment>)converter.ConvertBack(Assignments, typeof(Assignment), null, null);

            if (ActivityType == ActivityType.General || ActivityType == ActivityType.TaskExecute)
            {
                (this.DataContext as ModelItem).Properties["Assignments"].SetValue(assignments);
            }
            else if (ActivityType == ActivityType.MassEdit)
            {
                (this.DataContext as ModelItem).Properties["AssignData"].SetValue(assignments);
            }
        }

        /// <summary>
        /// Appends an empty row, forces the items control to render it, gives its source combobox
        /// the allowed types and scrolls to the end.
        /// </summary>
        private void btnAddAssignment_Click(object sender, RoutedEventArgs e)
        {
            AssignmentData assignmentData = new AssignmentData();
            Assignments.Add(assignmentData);
            BindingExpression itemsSourceBinding = itemsCtrl.GetBindingExpression(ItemsControl.ItemsSourceProperty);
            // Re-reading the items source makes the container for the new row exist before it is
            // looked up below.
            itemsSourceBinding.UpdateTarget();

            // Reached right after Add, so Count - 1 is the new row.
            ContentPresenter presenter = (ContentPresenter)itemsCtrl.ItemContainerGenerator.ContainerFromItem(itemsCtrl.Items[Assignments.Count - 1]);
            // The source combobox is a named element inside the row's data template, so it is
            // found through the presenter's template.
            ComboBox sourceTypes = presenter.ContentTemplate.FindName("cmbSourceType", presenter) as ComboBox;

            // Only General and TaskExecute store the list immediately. Otherwise the new row
            // reaches the ModelItem through OnItemPropertyChanged once one of its properties
            // changes.
            if (this.ActivityType == ActivityType.General || this.ActivityType == ActivityType.TaskExecute)
            {
                // compile a List<Assignment> and assign it to the activity
                AssignmentToAssignmentDataConverter converter = new AssignmentToAssignmentDataConverter();
                List<Assignment> assignments = (List<Assignment>)converter.ConvertBack(Assignments, typeof(Assignment), null, null);
                (this.DataContext as ModelItem).Properties["Assignments"].SetValue(assignments);

                // All source types are offered, including FormField.
                sourceTypes.ItemsSource = this.OriginalListFillingTypes;

            }
            else
            {
                // Every other activity type gets the full list minus FormField, as a filtered
                // sequence rather than a dictionary.
                sourceTypes.ItemsSource = (OriginalListFillingTypes.Where(f => f.Key != DataHandlerType.FormField));
            }

            // scroll the content down
            scroll.ScrollToBottom();
        }

        /// <summary>
        /// The ToggleButton's Tag holds the row index. If it does not parse, nothing is removed,
        /// but the binding and the ModelItem are still refreshed.
        /// </summary>
        private void btnRemoveAssignment_Click(object sender, RoutedEventArgs e)
        {
            // remove the assignment and update the bindings
            int itemIndex = -1;
            string tag = (sender as ToggleButton).Tag.ToString();
            if (Int32.TryParse(tag, out itemIndex))
            {
                // Removing index 1 of three rows moves the old row 2 to index 1; the refresh below
                // makes the rendered rows follow that shift.
                Assignments.RemoveAt(itemIndex);
            }
            
            BindingExpression itemsSourceBinding = itemsCtrl.GetBindingExpression(ItemsControl.ItemsSourceProperty);
            // Re-reading the items source keeps the rendered rows in step with the collection
            // after the removal.
            itemsSourceBinding.UpdateTarget();		

            if (this.ActivityType == ActivityType.General || this.ActivityType == ActivityType.TaskExecute)
            {
                // compile a List<Assignment> and assign it to the activity
                AssignmentToAssignmentDataConverter converter = new AssignmentToAssignmentDataConverter();
                List<Assignment> assignments = (List<Assignment>)converter.ConvertBack(Assignments, typeof(Assignment), null, null);
                (this.DataContext as ModelItem).Properties["Assignments"].SetValue(assignments);
            }
            else if (this.ActivityType == ActivityType.MassEdit)
            {
                AssignmentToAssignmentDataConverter converter = new AssignmentToAssignmentDataConverter();
                // MassEdit stores the same converted list under "AssignData" instead of
                // "Assignments".
                List<Assignment> assignments = (List<Assignment>)converter.ConvertBack(Assignments, typeof(Assignment), null, null);
                (this.DataContext as ModelItem).Properties["AssignData"].SetValue(assignments);
            }
        }

        /// <summary>
        /// In MassEdit, strips FormField from the source combobox of every row rendered at load,
        /// then from the base list so later rebuilds omit it too.
        /// </summary>
        private void AssignmentsPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.ActivityType == ActivityType.MassEdit)
            {
                for (int idx = 0; idx < itemsCtrl.Items.Count; idx++)
                {
                    ContentPresenter presenter = (ContentPresenter)itemsCtrl.ItemContainerGenerator.ContainerFromItem(itemsCtrl.Items[idx]);
                    // Applying the template first ensures the named combobox exists for FindName.
                    presenter.ApplyTemplate();
                    ComboBox sourceTypes = presenter.ContentTemplate.FindName("cmbSourceType", presenter) as ComboBox;

                    // Only dictionary item sources are edited in place; a filtered sequence
                    // assigned elsewhere is left untouched.
                    if (sourceTypes.ItemsSource is Dictionary<DataHandlerType, string>)
                    {
                        (sourceTypes.ItemsSource as Dictionary<DataHandlerType, string>).Remove(DataHandlerType.FormField);
                    }

                    
                }

                

                // Afterwards the base list has the remaining seven source types, and every
                // ListFillingTypes copy inherits that.
                this.OriginalListFillingTypes = new Dictionary<DataHandlerType, string>(OriginalListFillingTypes.Where(d => d.Key != DataHandlerType.FormField).ToDictionary(d => d.Key, d => d.Value));

            }
        }

        /// <summary>
        /// Handles a row's destination-type choice. It shows the matching destination control and
        /// hooks its combobox. If an earlier choice was replaced, it wipes the row's destination
        /// and source, then sets the allowed source types. Example: choosing document metadata
        /// leaves seven of the eight source types (six in MassEdit), because a document field
        /// cannot be filled from document metadata.
        /// </summary>
        private void cmbDestinationType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int itemIndex = Int32.Parse(((ComboBox)sender).Tag.ToString());
            ContentPresenter presenter = (ContentPresenter)itemsCtrl.ItemContainerGenerator.ContainerFromItem(itemsCtrl.Items[itemIndex]);
            presenter.ApplyTemplate();

            ComboBox sourceTypes = presenter.ContentTemplate.FindName("cmbSourceType", presenter) as ComboBox;

            // A change that only clears the selection adds nothing and is ignored.
            if (e.AddedItems.Count == 1)
            {
                ContentControl destinationPlaceHolder = presenter.ContentTemplate.FindName("destcp", presenter) as ContentControl;

                KeyValuePair<DataHandlerType, string> selectedItem = (KeyValuePair<DataHandlerType, string>)e.AddedItems[0];

                // CreateDestinationPage yields null for any type except the two destinations, and
                // only those two get handlers below.
                destinationPlaceHolder.Content = CreateDestinationPage(selectedItem.Key, itemIndex);

                // subscribe to the Item Selected event of the combobox from Global Variable and Document Metadata user controls
                if (selectedItem.Key == DataHandlerType.FileCabinetMetadata)
                {
                    DestDocMetadata dest = (destinationPlaceHolder.Content as DestDocMetadata);
                    dest.cbDocumentMetadata.SelectionChanged += cbDest_SelectionChanged;
                    // The list is rebuilt on each press, so destinations chosen meanwhile by other
                    // rows drop out before the dropdown opens.
                    dest.cbDocumentMetadata.PreviewMouseLeftButtonDown += cbDocumentMetadata_PreviewMouseLeftButtonDown;

                }
                else if (selectedItem.Key == DataHandlerType.GlobalVariable)
                {
                    DestWFGlobalVar dest = (destinationPlaceHolder.Content as DestWFGlobalVar);
                    dest.cbGlobalVariables.SelectionChanged += cbDest_SelectionChanged;
                    // Same hookup for the global-variable control: the selection handler records
                    // the type, and the press handler refreshes the list.
                    dest.cbGlobalVariables.PreviewMouseLeftButtonDown += cbGlobalVariables_PreviewMouseLeftButtonDown;

                }

                // remove the source pane control to reflect the change from addition or update of destination type
                if (e.AddedItems.Count == 1 && e.RemovedItems.Count == 1)
                {
                    // On a real switch (one removed, one added) the old destination name and all
                    // source data no longer apply.
                    Assignments[itemIndex].Source = DataHandlerType.Auto;
                    Assignments[itemIndex].DestinationGlobalVariable = null;
                    Assignments[itemIndex].DestinationDocumentField = null;
                    ClearSource(itemIndex);

                    // update the bindings so the UI will clear the old value
                    BindingExpression binding = sourceTypes.GetBindingExpression(ComboBox.SelectedValueProperty);
                    // Pushes the reset Source into the combobox so it stops showing the old source
                    // type.
                    binding.UpdateTarget();

                    // remove the source type user control - set to empty combobox
                    ContentControl sourceControl = presenter.ContentTemplate.FindName("fillcp", presenter) as ContentControl;
                    // Unhooks the document-metadata source handler before its control is
                    // discarded.
                    if (sourceControl.Content is FillTypeDocMetadata)
                    {
                        (sourceControl.Content as FillTypeDocMetadata).cbDocVariables.SelectionChanged -= cbDocVariables_SelectionChanged;
                    }
                    // An empty combobox stands in until a new source type is chosen.
                    sourceControl.Content = new ComboBox() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
                }

                // setup the "Fill with" with the proper values
                ComboBox cb = sender as ComboBox;

                // cb is the destination-type combobox that raised the event.
                if (cb.SelectedItem != null)
                {
                    if (((KeyValuePair<DataHandlerType, string>)cb.SelectedItem).Key == DataHandlerType.FileCabinetMetadata)
                    {
                        // remove the document metadata value because the destination is document metadata
                        this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes.Where(d => d.Key != DataHandlerType.FileCabinetMetadata).ToDictionary(d => d.Key, d => d.Value));
                    }
                    else
                    {
                        this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes);
                    }

                    // Gives this row's source combobox the freshly filtered list.
                    sourceTypes.ItemsSource = ListFillingTypes;
                    
                }

                
            }    
        }

        /// <summary>
        /// Populates the combobox of destination types when opened for the first time - Global Variables
        /// </summary>      
        private void cbGlobalVariables_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ComboBox comboBox = (sender as ComboBox);

            int itemIndex = Int32.Parse(comboBox.Tag.ToString());
            // The Tag holds the row index, which excludes this row's own choice from the duplicate
            // check.
            comboBox.ItemsSource = SelectDestinationVariables(itemIndex, DataHandlerType.GlobalVariable); 
        }

        /// <summary>
        /// Populates the combobox of destination types when opened for the first time - Document Metadata
        /// </summary>
        private void cbDocumentMetadata_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ComboBox comboBox = (sender as ComboBox);

            int itemIndex = Int32.Parse(comboBox.Tag.ToString());
            comboBox.ItemsSource = SelectDestinationVariables(itemIndex, DataHandlerType.FileCabinetMetadata);
        }

        /// <summary>
        /// Returns destination candidates taken from the enclosing DWDesignerDialog, which is found
        /// by walking up the visual tree. A candidate is dropped when another row already uses it
        /// as its destination. Example: if row 0 targets global variable A, row 1 is not offered A,
        /// but row 0 still is. Any type except GlobalVariable returns document user fields.
        /// </summary>
        private List<DWVariable> SelectDestinationVariables(int itemIndex, DataHandlerType destinationType)
        {
            List<DWVariable> globalVars = ((DWDesignerDialog)this.FindVisualParentControl<DWDesignerDialog>(assignmentPage)).GlobalVariables.ToList();
            List<DWVariable> userFields = ((DWDesignerDialog)this.FindVisualParentControl<DWDesignerDialog>(assignmentPage)).DocumentUserFields.ToList();

            if (destinationType != DataHandlerType.GlobalVariable)
            {
                return userFields.Where(d => 
                {
                    // Document fields whose type reads "Keyword" stay available even when another
                    // row already targets them.
                    return !Assignments.Where(a => Assignments.IndexOf(a) != itemIndex).Select(g => g.DestinationDocumentField).Contains(d.Name) || d.RalviVikType.ToString() == "Keyword";
                }).ToList();
            }
            else
            {
                return globalVars.Where(v =>
                {
                    return !Assignments.Where(a => Assignments.IndexOf(a) != itemIndex).Select(g => g.DestinationGlobalVariable).Contains(v.Name);
                }).ToList();
            }
        }

        /// <summary>
        /// Empties the source data and source types when updating the destination key
        /// </summary>
        /// <param name="itemIndex">The list item index</param>
        private void ClearSource(int itemIndex)
        {
            // Resets every source-side value of the row. Destination fields and Source are left
            // alone; callers reset Source themselves where needed.
            Assignments[itemIndex].FreeText = String.Empty;
            Assignments[itemIndex].FormField = null;
            Assignments[itemIndex].SourceGlobalVariable = null;
            Assignments[itemIndex].SourceSystemVariable = null;
            Assignments[itemIndex].SourceIndexEntry = null;

            Assignments[itemIndex].DatabaseColumnName = String.Empty;
            // Empty Guid marks that no database connection is chosen.
            Assignments[itemIndex].DatabaseConnectionGuid = Guid.Empty;
            Assignments[itemIndex].DatabaseTableName = String.Empty;

            Assignments[itemIndex].ExpressionT = String.Empty;

            Assignments[itemIndex].WhereClause = String.Empty;
            Assignments[itemIndex].WhereClauseDB = String.Empty;

            Assignments[itemIndex].FileCabinetGuid = Guid.Empty;
            Assignments[itemIndex].SourceFileCabinetField = null;
        }

        /// <summary>
        /// Creates the UserControl used by the Grid in the XAML. Displays the destination type UserControl.
        /// </summary>    
        private object CreateDestinationPage(DataHandlerType type, int itemIndex)
        {
            switch (type)
            {
                case DataHandlerType.FileCabinetMetadata:
                    return new DestDocMetadata(SelectDestinationVariables(itemIndex, DataHandlerType.FileCabinetMetadata));

                case DataHandlerType.GlobalVariable:
                    return new DestWFGlobalVar(SelectDestinationVariables(itemIndex, DataHandlerType.GlobalVariable));
            }

            // Any other type gets no destination control.
            return null;
        }

        /// <summary>
        /// Runs when a destination variable is picked. It stores the variable's type on the row and
        /// in the shared fields, and on a switch wipes the old source. It then narrows the source
        /// types: Decimal destinations lose SystemVariable, and document-field destinations lose
        /// FileCabinetMetadata. Example: a Decimal document field leaves six of the eight types.
        /// </summary>
        void cbDest_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as ComboBox).SelectedItem != null)
            {
                // get the destination type (DWVariable of global variable or userfield)
                DWVariable VarType = ((DWVariable)(sender as ComboBox).SelectedItem);
                destinationType = VarType.ValueType;

                // AdditionalParameter holds the decimal places and is read only for Decimal. Other
                // types leave decimalPoint as it was.
                if (destinationType == typeof(Decimal)) decimalPoint = Int32.Parse(VarType.AdditionalParameter.ToString());
                

                ContentControl placeholder = (ContentControl)this.FindParentControl<ContentControl>(sender as ComboBox);
                // The combobox's nearest logical ContentControl ancestor sits inside a
                // ContentControl whose Tag carries the row index.
                int itemIndex = Int32.Parse((placeholder.Parent as ContentControl).Tag.ToString());


                ContentPresenter presenter = (ContentPresenter)itemsCtrl.ItemContainerGenerator.ContainerFromItem(itemsCtrl.Items[itemIndex]);
                ComboBox sourceTypes = presenter.ContentTemplate.FindName("cmbSourceType", presenter) as ComboBox;

                // add the destination variable type to the corresponding Assignment
                (Assignments[itemIndex] as AssignmentData).ExpressionType = VarType.ValueType;

                // Only switching from one variable to another discards source values; a first pick
                // keeps them.
                if (e.AddedItems.Count == 1 && e.RemovedItems.Count == 1)
                {
                    // reset the values of the source control on change of destination type from combobox
                    Assignments[itemIndex].Source = DataHandlerType.Auto;
                    ClearSource(itemIndex);

                    // set the source combobox to blank - if updated during change of destination
                    BindingExpression binding = sourceTypes.GetBindingExpression(ComboBox.SelectedValueProperty);
                    // Re-syncs the source combobox with the reset Source value.
                    binding.UpdateTarget();

                    ContentControl sourceControl = presenter.ContentTemplate.FindName("fillcp", presenter) as ContentControl;
                    sourceControl.Content = new ComboBox() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
                }

                // refresh the source with only relevant types for the selected destination
                this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes);

                if (Assignments[itemIndex].Destination == DataHandlerType.GlobalVariable)
                {
                    if (destinationType == typeof(Decimal)) // Decimal data type must not have SystemVariable
                    {
                        // Example: a Decimal global variable keeps seven types, all except
                        // SystemVariable.
                        this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes.Where(d => d.Key != DataHandlerType.SystemVariable).ToDictionary(d => d.Key, d => d.Value));
                    }
                }
                // DocumentMetadata must not have the document metadata source
                else if (Assignments[itemIndex].Destination == DataHandlerType.FileCabinetMetadata)
                {
                    if (destinationType == typeof(Decimal))
                    {
                        this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes.Where(d => d.Key != DataHandlerType.SystemVariable && d.Key != DataHandlerType.FileCabinetMetadata).ToDictionary(d => d.Key, d => d.Value)); 
                    }
                    else
                    {
                        this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes.Where(d => d.Key != DataHandlerType.FileCabinetMetadata).ToDictionary(d => d.Key, d => d.Value));
                    }   
                }
                else
                {
                    // Any other destination, such as none chosen yet, gets the full list.
                    this.ListFillingTypes = new Dictionary<DataHandlerType, string>(this.OriginalListFillingTypes);
                }

                sourceTypes.ItemsSource = ListFillingTypes;

                BindingExpression widthTextExpression = sourceTypes.GetBindingExpression(ComboBox.SelectedValueProperty);
                // Replacing ItemsSource can drop the selection, so the bound SelectedValue is
                // pushed back into the combobox.
                widthTextExpression.UpdateTarget();
            }
        }

        /// <summary>
        /// Runs when a source type is picked. It first reloads destinationType and decimalPoint
        /// from the row's stored destination name, because those shared fields may still hold
        /// another row's values. It then discards old source data on a switch and puts the matching
        /// source control in the row.
        /// </summary>
        private void cmbSourceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                KeyValuePair<DataHandlerType, string> selectedItem = (KeyValuePair<DataHandlerType, string>)e.AddedItems[0];

                int itemIndex = Int32.Parse(((ComboBox)sender).Tag.ToString());
                ContentPresenter presenter = (ContentPresenter)itemsCtrl.ItemContainerGenerator.ContainerFromItem(itemsCtrl.Items[itemIndex]);

                // get the actual DWVariable source type from the SelectedItem in the destination combobox - needed in order to use them in ComboBox source types that are filled from the list of variables
                if (Assignments[itemIndex].Destination == DataHandlerType.FileCabinetMetadata && ((AssignmentData)Assignments[itemIndex]).DestinationDocumentField != null)
                {
                    // get the list of DocumentFields
                    List<DWVariable> docVars = ((DWDesignerDialog)this.FindVisualParentControl<DWDesignerDialog>(assignmentPage)).DocumentUserFields.ToList();

                    // filter the corresponding DocumentField
                    this.destinationType = docVars.Where(d => d.Name == ((AssignmentData)Assignments[itemIndex]).DestinationDocumentField).FirstOrDefault().ValueType;
                    // A null AdditionalParameter gives -1, which shuts Decimal sources out of the
                    // filters.
                    this.decimalPoint = docVars.Where(d => d.Name == ((AssignmentData)Assignments[itemIndex]).DestinationDocumentField).FirstOrDefault().AdditionalParameter == null ? -1 : Int32.Parse(docVars.Where(d => d.Name == ((AssignmentData)Assignments[itemIndex]).DestinationDocumentField).FirstOrDefault().AdditionalParameter.ToString());
                }
                else if (Assignments[itemIndex].Destination == DataHandlerType.GlobalVariable && ((AssignmentData)Assignments[itemIndex]).DestinationGlobalVariable != null)
                {
                    // get the list of WF Global Variables
                    List<DWVariable> globVars = ((DWDesignerDialog)this.FindVisualParentControl<DWDesignerDialog>(assignmentPage)).GlobalVariables.ToList();

                    // filter the corresponding global variable
                    this.destinationType = globVars.Where(d => d.Name == ((AssignmentData)Assignments[itemIndex]).DestinationGlobalVariable).FirstOrDefault().ValueType;
                    // Same lookup against global variables, using DestinationGlobalVariable.
                    this.decimalPoint = globVars.Where(d => d.Name == ((AssignmentData)Assignments[itemIndex]).DestinationGlobalVariable).FirstOrDefault().AdditionalParameter == null ? -1 : Int32.Parse(globVars.Where(d => d.Name == ((AssignmentData)Assignments[itemIndex]).DestinationGlobalVariable).FirstOrDefault().AdditionalParameter.ToString());
                }

                // clear out existing values from AssignmentData since new source type is received
                if (e.AddedItems.Count == 1 && e.RemovedItems.Count == 1)
                {
                    // A first selection, with nothing removed, keeps the row's values; only a
                    // switch between types clears them.
                    ClearSource(itemIndex);
                }

                ContentControl sourceControl = presenter.ContentTemplate.FindName("fillcp", presenter) as ContentControl;

                // Unhooks the handler from the outgoing document-metadata control before it is
                // replaced.
                if (sourceControl.Content is FillTypeDocMetadata)
                {
                    (sourceControl.Content as FillTypeDocMetadata).cbDocVariables.SelectionChanged -= cbDocVariables_SelectionChanged;
                }

                // CreateFillingPage reads the shared destination fields just set above.
                sourceControl.Content = CreateFillingPage(selectedItem.Key);


                // only the document metadata filling page needs the handler
                if (selectedItem.Key == DataHandlerType.FileCabinetMetadata)
                {
                    (sourceControl.Content as FillTypeDocMetadata).cbDocVariables.SelectionChanged += cbDocVariables_SelectionChanged;
                }
            }
        }

        /// <summary>
        /// Fills a form-field combobox just before it opens. The destination is read from the
        /// activity's current DWTaskOutput value, not from Assignments. A DocumentDataHandler
        /// destination is matched by FieldName against document fields; any other is matched by
        /// PropertyName against global variables. The type found becomes destinationType, while
        /// decimalPoint keeps its current value.
        /// </summary>
        private void cbOutputFields_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DWDesignerDialog dialog = (DWDesignerDialog)this.FindVisualParentControl<DWDesignerDialog>(assignmentPage);

            ContentControl placeholder = (ContentControl)this.FindParentControl<ContentControl>(sender as ComboBox);
            // The row index comes from the Tag of the ContentControl around the combobox's
            // placeholder.
            int itemIndex = Int32.Parse((placeholder.Parent as ContentControl).Tag.ToString());

            // get the assignment from the item index
            if (((this.DataContext as ModelItem).GetCurrentValue() as DWTaskOutput).Assignments[itemIndex].Destination is DocumentDataHandler)
            {
                DWVariable fieldVar = ((dialog.DocumentFields).ToList()).Where(v => v.Name == (((DWTaskOutput)(this.DataContext as ModelItem).GetCurrentValue()).Assignments[itemIndex].Destination as DocumentDataHandler).FieldName).FirstOrDefault();
                destinationType = fieldVar.ValueType;

            }
            else
            {
                // get the variable
                DWVariable globalVar = ((dialog.GlobalVariables).ToList()).Where(v => v.Name == ((((DWTaskOutput)(this.DataContext as ModelItem).GetCurrentValue()).Assignments[itemIndex].Destination as GlobalVariableDataHandler) as ContextPropertyDataHandler).PropertyName).FirstOrDefault();
                destinationType = globalVar.ValueType;     
            }
            List<DWFormField> filledFields = new List<DWFormField>(OutputFields);
            IEnumerable<DWFormField> valuesList = OutputFields;

            List<DWFormField> lastElementLst = new List<DWFormField>();
            // The last output field is always left out of the candidates.
            lastElementLst.Add(OutputFields.Last<DWFormField>());

            filledFields = new List<DWFormField>(Enumerable.ToList<DWFormField>(valuesList.Except(lastElementLst)).FindAll(f =>
            {
                // A field passes if it has the same non-decimal type, or is Decimal with at most
                // decimalPoint places against a Decimal destination, or the destination is string.
                // Example: with a Decimal destination and two places, a two-place field passes and
                // a three-place one fails. A string destination accepts every field.
                if ((f.ValueType == destinationType && f.ValueType != typeof(Decimal)) || (f.ValueType == typeof(Decimal) && destinationType == typeof(Decimal) && Int32.Parse(f.AdditionalParameter.ToString()) <= decimalPoint) || (destinationType == typeof(string) && f.ValueType != destinationType))
                {
                    return true;
                }
                return false;
            }));

            List<DWVariable> translatedVariables = new List<DWVariable>();

            foreach (DWFormField item in filledFields)
            {
                // Converts each form field into the DWVariable form that the combobox lists.
                translatedVariables.Add(Globals.FormFieldToDWVariable(item));
            }

            (sender as ComboBox).ItemsSource = translatedVariables;

            BindingExpression widthTextExpression = (sender as ComboBox).GetBindingExpression(ComboBox.SelectedValueProperty);
            // The combobox may carry no SelectedValue binding, so the refresh is skipped in that
            // case.
            if (widthTextExpression != null)
            {
                widthTextExpression.UpdateTarget();
            }
        }

        /// <summary>
        /// When the row holds no SourceIndexEntry, the selection is reset to nothing, so the
        /// combobox never shows a document field the row does not hold.
        /// </summary>
        private void cbDocVariables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // confirm selected value is from a valid source
            ContentControl placeholder = (ContentControl)this.FindParentControl<ContentControl>(sender as ComboBox);
            int itemIndex = Int32.Parse((placeholder.Parent as ContentControl).Tag.ToString());
            AssignmentData assignmentData = Assignments[itemIndex];

            if (assignmentData != null && assignmentData.SourceIndexEntry == null)
            {
                (sender as ComboBox).SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Builds the source control for a source type. Its variable lists are filtered against the
        /// shared destinationType and decimalPoint, so these must be current before the call.
        /// Expression, FileCabinetField and Database share one control, told apart by Type.
        /// </summary>
        private object CreateFillingPage(DataHandlerType type)
        {
            DWDesignerDialog dialog = (DWDesignerDialog)this.FindVisualParentControl<DWDesignerDialog>(assignmentPage); 



            switch (type)
            {
                case DataHandlerType.Constant:

                    // The fixed-entry editor receives the destination type and decimal places.
                    return new FillTypeFixedEntry(destinationType,decimalPoint);

                case DataHandlerType.FormField:

                    List<DWVariable> translatedVariables = new List<DWVariable>();

                    List<DWFormField> valuesList = OutputFields;
                    List<DWFormField> lastElementLst = new List<DWFormField>();
                    // As in cbOutputFields, the last output field is excluded.
                    lastElementLst.Add(OutputFields.Last<DWFormField>());

                    foreach (DWFormField item in valuesList.Except(lastElementLst))
                    {
                        translatedVariables.Add(Globals.FormFieldToDWVariable(item));
                    }

                    return new FillTypeFormField(translatedVariables.Where(f =>
                    {
                        // Same type rule as cbOutputFields: an equal non-decimal type, Decimal
                        // with places at most decimalPoint, or any field for a string destination.
                        if ((f.ValueType == destinationType && f.ValueType != typeof(Decimal)) || (f.ValueType == typeof(Decimal) && destinationType == typeof(Decimal) && Int32.Parse(f.AdditionalParameter.ToString()) <= decimalPoint) || (destinationType == typeof(string) && f.ValueType != destinationType))
                        {
                            return true;
                        }

                        return false;
                    }).ToList());
                case DataHandlerType.SystemVariable:
                    {
                        // Named DateTime system variables withheld in MassEdit.
                        List<string> listDates = new List<string>() { "WF_RECEIVED_ON", "WF_NOTIFICATION_DATE", "WF_EXPIRATION_DATE" };
                        List<DWVariable> systemVariables = dialog.SystemVariables.Where(v =>
                                {
                                    // A non-DateTime destination takes system variables of its own
                                    // type, and a string destination takes all of them. A DateTime
                                    // destination takes DateTime variables, except that MassEdit
                                    // drops the three listed names.
                                    if ((v.ValueType == destinationType && destinationType != typeof(DateTime)) || (destinationType == typeof(string) && v.ValueType != destinationType) || (destinationType == typeof(DateTime) && v.ValueType == typeof(DateTime) && ActivityType == ActivityType.MassEdit && !listDates.Contains(v.Name)) || (destinationType == typeof(DateTime) && v.ValueType == typeof(DateTime) && ActivityType != ActivityType.MassEdit))
                                    {
                                        return true;
                                    }

                                    return false;
                                }
                                ).ToList();

                        return new FillTypeWFSystemVariable(systemVariables);
                    }

                case DataHandlerType.GlobalVariable:
                    List<DWVariable> translated = (dialog.GlobalVariables).ToList();
                    List<DWVariable> filledWFGlobalVariables = translated.Where(f =>
                    {
                        // Global variables go through the same type and decimal-place rule as form
                        // fields.
                        if ((f.ValueType == destinationType && f.ValueType != typeof(Decimal)) || (f.ValueType == typeof(Decimal) && destinationType == typeof(Decimal) && Int32.Parse(f.AdditionalParameter.ToString()) <= decimalPoint) || (destinationType == typeof(string) && f.ValueType != destinationType))
                        {
                            return true;
                        }

                        return false;
                    }).ToList();

                    return new FillTypeWFGlobalVariable(filledWFGlobalVariables);

                case DataHandlerType.Expression:
                    return new FillTypeExpression() { Type = type };

                case DataHandlerType.FileCabinetMetadata:
                    List<DWVariable> translatedDocVariables = (dialog.DocumentFields).ToList();
                    List<DWVariable> filledDocumentVariables = translatedDocVariables.Where(f =>
                    {
                        // Document fields pass the same rule before going to the metadata control,
                        // whose selection handler the caller hooks.
                        if ((f.ValueType == destinationType && f.ValueType != typeof(Decimal)) || (f.ValueType == typeof(Decimal) && destinationType == typeof(Decimal) && Int32.Parse(f.AdditionalParameter.ToString()) <= decimalPoint) || (destinationType == typeof(string) && f.ValueType != destinationType))
                        {
                            return true;
                        }

                        return false;
                    }).ToList();

                    return new FillTypeDocMetadata(filledDocumentVariables);

                case DataHandlerType.FileCabinetField:
                    return new FillTypeExpression() { Type = type };

                case DataHandlerType.Database:
                    return new FillTypeExpression() { Type = type };
            }

            // Any other type, such as Auto, gets an empty combobox.
            return new ComboBox();
        }

        /// <summary>
        /// Find the parent control of the specified type
        /// </summary>
        private DependencyObject FindParentControl<T>(DependencyObject control)
        {
            DependencyObject parent = System.Windows.LogicalTreeHelper.GetParent(control);

            while (parent != null && !(parent is T))
            {
                parent = System.Windows.LogicalTreeHelper.GetParent(parent);
            }

            // return the parent that was searched
            return parent;
        }

        /// <summary>
        /// Same walk over the visual tree; used to reach the hosting DWDesignerDialog.
        /// </summary>
        private DependencyObject FindVisualParentControl<T>(DependencyObject control)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(control);

            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            // return the parent that was searched
            return parent;
        }

        /// <summary>
        /// Reloads the rows whenever a new ModelItem arrives. The Assignment list is read from the
        /// property matching ActivityType, converted to AssignmentData, and put into Assignments.
        /// Unlike the write paths, activity types other than MassEdit read "Assignments".
        /// </summary>
        public void assignmentPage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                AssignmentToAssignmentDataConverter converter = new AssignmentToAssignmentDataConverter();
                List<Assignment> assignments = new List<Assignment>();

                // examine the bound ModelItem in order to populate the correct properties for AssignmentData list
                if (ActivityType == ActivityType.General || ActivityType == ActivityType.TaskExecute)
                {
                    assignments = (this.DataContext as ModelItem).Properties["Assignments"].Value.GetCurrentValue() as List<Assignment>;
                }
                else if (ActivityType == ActivityType.MassEdit)
                {
                    assignments = (this.DataContext as ModelItem).Properties["AssignData"].Value.GetCurrentValue() as List<Assignment>;
                }
                else
                {
                    assignments = (this.DataContext as ModelItem).Properties["Assignments"].Value.GetCurrentValue() as List<Assignment>;
                }

                // Clearing before refilling keeps rows from a previous ModelItem from lingering.
                Assignments.Clear();

                ObservableCollection<AssignmentData> assignmentDataCollection = (ObservableCollection<AssignmentData>)converter.Convert(assignments, typeof(AssignmentData), null, null);

                foreach (AssignmentData assignment in assignmentDataCollection)
                {
                    // Each Add raises CollectionChanged, which hooks PropertyChanged on the loaded
                    // row.
                    Assignments.Add(assignment);
                }

                BindingExpression itemsSourceBinding = itemsCtrl.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                // Re-reads the items source so the control shows the freshly loaded rows.
                itemsSourceBinding.UpdateTarget();
            }
        }
    }
}
