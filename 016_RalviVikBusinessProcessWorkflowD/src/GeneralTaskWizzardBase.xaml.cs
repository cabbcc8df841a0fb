/*
 * Provides the shared behaviour of the general task editing dialog. The dialog binds to a
 * ModelItem whose DWGeneralTask property holds outputs (decisions), each with form fields and
 * assignments, and edits them through ModelItem properties so the designer records each change. On
 * load it appends a trailing output, field and assignment that the add handlers insert in front
 * of. Save strips these trailing entries before it writes the exits and calls OnSave. Renaming the
 * task or a field re-derives variable names and rewrites the expressions, form-field sources and
 * next-user references that used the old names. Named controls are found lazily in the logical or
 * visual tree and cached in the private fields at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Activities.Presentation.Model;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BusinessProcessWorkflow.Designer;
using RalviVik.WAFServices.DataContracts.UserManagement;
using RalviVik.Activities;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Drawing;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.Presentation.Controls;
using RalviVik.BPW.Infrastructure;
using System.Activities;
using RalviVik.Activities.Designers;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
   /// <summary>
   /// Base for task dialogs built on DWDesignerDialog; UpdateSelectedUsers and OnSave are empty
   /// virtual hooks that derived classes can override, and the XAML must contain controls with the
   /// names the lookup properties search for.
   /// </summary>
   public abstract class GeneralTaskWizzardBase : DWDesignerDialog
    {
       /// <summary>
       /// Finds the element named assignmentPage anywhere in this dialog's logical tree on first
       /// use and caches it. Only a non-null result is kept in the field, so a failed lookup
       /// returns null and is retried on the next read. The other LogicalTreeHelper-based
       /// properties below follow the same pattern.
       /// </summary>
       protected AssignmentPage assignmentPageGenTaskBase
       {
           get
           {
               if (_assignmentPage == null)
               {
                   _assignmentPage = LogicalTreeHelper.FindLogicalNode(this, "assignmentPage") as AssignmentPage;
               }
               return _assignmentPage;
           }
       }

       /// <summary>
       /// The outer tab control; tcGenTask_PreviewMouseLeftButtonDown moves keyboard focus to it.
       /// </summary>
       protected DWTabControl tcGenTaskWizzardBase
       {
           get
           {
               if (_tcGenTask == null)
               {
                   _tcGenTask = LogicalTreeHelper.FindLogicalNode(this, "tcGenTask") as DWTabControl;
               }
               return _tcGenTask;
           }
       }
       protected DWTabItem tcDecisionsGenTaskBase
       {
           get
           {
               if (_tcDecisions == null)
               {
                   _tcDecisions = LogicalTreeHelper.FindLogicalNode(this, "tcDecisions") as DWTabItem;
               }
               return _tcDecisions;
           }
       }
       /// <summary>
       /// The task name box; GeneralTaskWizzard_Loaded attaches its validators, and
       /// tbTaskName_LostFocus uses its text to decide whether to rename variables.
       /// </summary>
       protected TextBox tbTaskNameGenTaskBase
       {
           get
           {
               if (_tbTaskName == null)
               {
                   _tbTaskName = LogicalTreeHelper.FindLogicalNode(this, "tbTaskName") as TextBox;
               }
               return _tbTaskName;
           }
       }

       /// <summary>
       /// Resolves the form-field list of the selected output. The first search walks the visual
       /// tree below tcDecisions, so it finds nothing until that tab control has rendered. If the
       /// found ItemsControl has no ItemsSource, the name is looked up again through
       /// tcDecisionDetails. This check runs on every read, not only the first, so the cached
       /// control can be replaced later.
       /// </summary>
       protected ItemsControl icFields
       {
           get
           {
               if (_icFields == null)
               {
                   _icFields = this.FindVisualChildByName<ItemsControl>(tcDecisions, "icFields");
               }

               if (_icFields != null && _icFields.ItemsSource == null)
               {
                   if (tcDecisionDetails != null)
                   {
                       _icFields = tcDecisionDetails.FindName("icFields") as ItemsControl;
                   }
               }

               return _icFields;
           }
       }

       /// <summary>
       /// Found by a visual-tree walk under tcDecisions, so it stays null until the output tabs
       /// have generated their content; icFields and cbUserTypeVariablesGenTask rely on it.
       /// </summary>
       protected TabControl tcDecisionDetails
       {
           get
           {
               if (_tcDecisionDetails == null)
               {
                   _tcDecisionDetails = this.FindVisualChildByName<TabControl>(tcDecisions, "tcDecisionDetails");
               }
               return _tcDecisionDetails;
           }
       }
       protected SelectUserList dwctrSelectUserListGenTaskBase
       {
           get
           {
               if (_dwctrSelectUserList == null)
               {
                   _dwctrSelectUserList = LogicalTreeHelper.FindLogicalNode(this, "dwctrSelectUserList") as SelectUserList;
               }
               return _dwctrSelectUserList;
           }
       }
       /// <summary>
       /// Also used by TxtNameOnTextChanged through its backing field _btnSave, which is filled
       /// only once this property has been read.
       /// </summary>
       protected Button btnSaveGenTaskBase
       {
           get
           {
               if (_btnSave == null)
               {
                   _btnSave = LogicalTreeHelper.FindLogicalNode(this, "btnSave") as Button;
               }
               return _btnSave;
           }
       }
       /// <summary>
       /// The notification mail editor; OnDataContextChanged loads task.EmailSettings into it.
       /// </summary>
       protected EmailControl CtrlGeneralEmailSettings
       {
           get
           {
               if (_ctrlGeneralEmailSettings == null)
               {
                   _ctrlGeneralEmailSettings = LogicalTreeHelper.FindLogicalNode(this, "ctrlGeneralEmailSettings") as EmailControl;
               }
               return _ctrlGeneralEmailSettings;
           }
       }
       /// <summary>
       /// Looked up by name through tcDecisionDetails only once tcDecisionDetails exists. Until
       /// then it stays null, and UpdateNextUserVariable and Save skip it.
       /// </summary>
       protected ComboBox cbUserTypeVariablesGenTask
       {
           get
           {
               if (_cbUserTypeVariablesGenTask == null)
               {
                   if (tcDecisionDetails != null)
                   {
                       _cbUserTypeVariablesGenTask = tcDecisionDetails.FindName("cbUserTypeVariables") as ComboBox;
                   }
               }
               return _cbUserTypeVariablesGenTask;
           }
       }
       /// <summary>
       /// The output tab control, found by the XAML name tcDecisions1. Its ItemsSource is the
       /// ModelItemCollection of outputs that AddOutput_Click and RemoveOutput_Click edit, with the
       /// trailing entry kept last.
       /// </summary>
       protected TabControl tcDecisions
       {
           get
           {
               if (_tcDecisionsGenTask == null)
               {
                   _tcDecisionsGenTask = LogicalTreeHelper.FindLogicalNode(this, "tcDecisions1") as TabControl;
               }
               return _tcDecisionsGenTask;
           }
       }
       public int Rindex
       {
           get { return (int)GetValue(RindexProperty); }
           set { SetValue(RindexProperty, value); }
       }
        
        /// <summary>
        /// Registered as a dependency property with default metadata, so an unset value reads as 0
        /// and the property can be bound from XAML.
        /// </summary>
        public static readonly DependencyProperty RindexProperty = DependencyProperty.Register("Rindex", typeof(int), typeof(GeneralTaskWizzard), new UIPropertyMetadata());


        protected int lastindex = -1;
        protected int lastOutputIndex = -1;
        /// <summary>
        /// Copies of the reminder, timeout and notification mail settings taken in
        /// GeneralTaskWizzard_Loaded. CheckIsChanged compares them with the live settings, so they
        /// are null until the dialog has loaded.
        /// </summary>
        private RalviVik.BPW.Infrastructure.SendEmailSettings originalReminderMailSettings = null;
        private RalviVik.BPW.Infrastructure.SendEmailSettings originalTimeOutSettings = null;
        private RalviVik.BPW.Infrastructure.SendEmailSettings originalNotificationMailSettings = null;
        
        public GeneralTaskWizzardBase() { }
        /// <summary>
        /// Only this constructor subscribes OnDataContextChanged; a dialog built with the
        /// parameterless constructor never runs that setup through this subscription.
        /// </summary>
        public GeneralTaskWizzardBase(WorkflowVM vm)
            : base(vm)
        {
            DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);
        }

        /// <summary>
        /// Runs when the dialog is shown and assumes DataContext is a ModelItem with a
        /// DWGeneralTask property.
        /// </summary>
        protected void GeneralTaskWizzard_Loaded(object sender, RoutedEventArgs e)
        {
            ModelItem generalTask = DataContext as ModelItem;
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;

            // Appends an output named Test11 through the tab control's ModelItemCollection. The
            // loop below adds one Assignment and one DWFormField to each output in
            // task.TaskOutput. Save removes the last output and then the last field and assignment
            // of every remaining output, so these additions and that stripping must stay paired.
            // AddOutput_Click and AddField_Click insert before the trailing entries.
            var tcDecisionsItemsSource = tcDecisions.ItemsSource as ModelItemCollection;
            tcDecisionsItemsSource.Add(new DWTaskOutput(){OutputName = "Test11"});

            //очень важно запомнить изначальное состояние
            //настроек в интерфейсе для того, чтобы потом проверить
            //были ли они изменены.
            originalReminderMailSettings = task.ReminderSettings.EmailSettings.Clone();
            originalTimeOutSettings = task.TimeOutSettings.EmailSettings.Clone();
            originalNotificationMailSettings = task.EmailSettings.Clone();


            List<string> outputNames = new List<string>();
            foreach (var item in task.TaskOutput)
            {
                outputNames.Add(item.OutputName);
                item.Assignments.Add(new Assignment());
                item.OutputFields.Add(new DWFormField()
                {
                    FieldName = "123",
                    VariableName = "123",
                    RalviVikType = DataTypeEnum.Text,
                    ValueType = typeof(string),

                });
            }

            // Extends the task name binding with a name-format rule and a uniqueness rule built
            // from ViewModel.ActivityTaskNames and the name present at load. If the box has no
            // binding, no validation is added.
            var bindingExpression = tbTaskNameGenTaskBase.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                Binding binding = bindingExpression.ParentBinding;
                binding.ValidationRules.Add(new ValidNameValidator());
                binding.ValidationRules.Add(new UniqueItemInCollectionValidator(ViewModel.ActivityTaskNames, tbTaskNameGenTaskBase.Text));
            }

            // Save starts disabled when CheckForSRFields finds substitution-rule fields while no
            // substitution lists are loaded.
            btnSaveGenTaskBase.IsEnabled = CheckForSRFields();
        }
        

        /// <summary>
        /// Depth-first search of the visual tree. Each child is checked in order: it is returned if
        /// it is a T with the given Name, otherwise its subtree is searched before the next
        /// sibling. Returns null when nothing matches or when parent has no children. A recursive
        /// result is kept only when it is non-null, so a T with another name never becomes the
        /// result.
        /// </summary>
        private T FindVisualChildByName<T>(DependencyObject parent, string name) where T : FrameworkElement
        {
            T child = default(T);
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject childDependencyObject = VisualTreeHelper.GetChild(parent, i);
                child = childDependencyObject as T;
                if (child != null && child.Name == name)
                {
                    break;
                }
                child = FindVisualChildByName<T>(childDependencyObject, name);
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Resets to NoneDataHandler the prefill source of the field whose row contains this check
        /// box. The row index is the Tag of the nearest ContentPresenter ancestor, parsed as an
        /// integer; if that Tag is null, nothing is reset.
        /// </summary>
        protected void chbMultiSelect_Click(object sender, RoutedEventArgs e)
        {
            ContentPresenter cp = (ContentPresenter)this.FindParentControl<ContentPresenter>(sender as CheckBox);
            if (cp.Tag != null)
            {
                int tag = Int32.Parse(cp.Tag.ToString());
                ((icFields.ItemsSource as ModelItemCollection)[tag]).Properties["PreFillSource"].SetValue(new NoneDataHandler());
            }
        }

        /// <summary>
        /// Walks up VisualTreeHelper parents from control until one is a T. Returns null if the
        /// root is reached, and the callers then cast and use that result.
        /// </summary>
        private DependencyObject FindParentControl<T>(DependencyObject control)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(control);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent;
        }

        /// <summary>
        /// Acts only on a real change, where one item was removed and one added, so the first
        /// selection made while the row is bound does not clear the prefill source. It then resets
        /// that field's PreFillSource to NoneDataHandler, as chbMultiSelect_Click does.
        /// </summary>
        protected void cbSelectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0)
            {
                ContentPresenter cp = (ContentPresenter)this.FindParentControl<ContentPresenter>(sender as ComboBox);
                if (cp.Tag != null)
                {
                    int tag = Int32.Parse(cp.Tag.ToString());
                    ((icFields.ItemsSource as ModelItemCollection)[tag]).Properties["PreFillSource"].SetValue(new NoneDataHandler());
                }
            }
        }

        /// <summary>
        /// Prepares a new context. An unnamed task gets the next free Task_ name derived from
        /// ViewModel.ActivityTaskNames, written through the model property so the designer records
        /// it. The method then resets the view-model collections, lets derived classes refresh
        /// selected users and loads the notification mail settings into the email control.
        /// </summary>
        protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                ModelItem mi = e.NewValue as ModelItem;
                var task = mi.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;
                if (String.IsNullOrEmpty(task.TaskName))
                {
                    mi.Properties["DWGeneralTask"].Value.Properties["TaskName"].SetValue(RalviVik.BPW.Infrastructure.Common.Hellper.GetNextActivityName(new List<string>(ViewModel.ActivityTaskNames), "Task_"));
                }
                ResetCollections(ViewModel);

                UpdateSelectedUsers(mi);
                var currentUser = Global.RalviVikUsers.FirstOrDefault(u => u.ID == Global.CurrentUserId);

                var mailTimeOutSettings = task.TimeOutSettings;
                // Adds the current user as the default timeout recipient only when the list exists
                // and is empty; a null list and a list with entries are left as they are.
                if (mailTimeOutSettings.AssignToEntries != null && mailTimeOutSettings.AssignToEntries.Count == 0)
                {
                    mailTimeOutSettings.AssignToEntries.Add(currentUser);
                }

                CtrlGeneralEmailSettings.LoadData(task.EmailSettings);
            }
        }
        /// <summary>
        /// Empty hook that OnDataContextChanged calls with the new model item.
        /// </summary>
        virtual protected void UpdateSelectedUsers(ModelItem mi)
        {
        }

        /// <summary>
        /// Handles selection changes of the decision details tab control. The name check filters
        /// out SelectionChanged events that bubble up from nested selectors, such as combo boxes
        /// inside the tabs.
        /// </summary>
        protected void TcDecisionDetails_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl tcDecisionDetails = sender as TabControl;
            if (tcDecisionDetails.Name == "tcDecisionDetails")
            {
                if (e.AddedItems.Count > 0)
                {
                    TabItem tabitem = e.AddedItems[0] as TabItem;
                    if (tabitem != null)
                    {
                        // When a tab is entered, the output name box and the field list re-read
                        // their bound sources and the next-user combo box is refreshed, so edits
                        // made elsewhere appear on the newly shown tab.
                        TextBox txtName = tabitem.FindName("txtName") as TextBox;

                        if (txtName != null)
                        {
                            BindingExpression bindingExpression = txtName.GetBindingExpression(TextBox.TextProperty);
                            if (bindingExpression != null)
                            {
                                bindingExpression.UpdateTarget();
                            }
                        }
                        if (icFields != null)
                        {
                            BindingExpression bindingExpression1 = icFields.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                            if (bindingExpression1 != null)
                            {
                                bindingExpression1.UpdateTarget();
                            }
                        }
                        UpdateNextUserVariable();
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns defaultName followed by the lowest missing positive number among outputs named
        /// defaultName plus digits. With defaultName Out, outputs Out1 and Out3 give 1 and 3, the
        /// loop finds 2 missing and the result is Out2. Outputs Out1 and Out2 leave no gap, so the
        /// result is Out3. With no numbered output the result is Out1. A bare Out matches the
        /// pattern but is skipped because it has no digits.
        /// </summary>
        private string GetNextOutputName(string defaultName, List<DWTaskOutput> outputList)
        {
            var numbers = new List<int>();
            foreach (var item in outputList)
            {
                var pattern = "^" + defaultName + @"[0-9]*$";
                if (Regex.IsMatch(item.OutputName, pattern))
                {
                    if (item.OutputName.Length > defaultName.Length)
                    {
                        numbers.Add(System.Convert.ToInt32(item.OutputName.Substring(defaultName.Length)));
                    }
                }
            }
            if (numbers.Count > 0)
            {
                for (int i = 1; i < numbers.Max(); i++)
                {
                    if (!numbers.Contains(i))
                        return defaultName + i.ToString();
                }
                return defaultName + (numbers.Max() + 1).ToString();
            }
            return defaultName + 1;
        }
       
        /// <summary>
        /// Uses the same numbering rule as GetNextOutputName but counts field names across every
        /// output's fields, so a new name is unique within the whole task and not just its output.
        /// For example, Field_2 in one output and Field_1 in another give Field_3.
        /// </summary>
        private string GetNextFieldName(string defaultName, List<DWTaskOutput> collection)
        {
            var numbers = new List<int>();
            foreach (var taskOutput in collection)
            {
                foreach (var item in taskOutput.OutputFields)
                {
                    var pattern = "^" + defaultName + @"[0-9]*$";
                    if (Regex.IsMatch(item.FieldName, pattern))
                    {
                        if (item.FieldName.Length > defaultName.Length)
                        {
                            numbers.Add(System.Convert.ToInt32(item.FieldName.Substring(defaultName.Length)));
                        }
                    }
                }
            }

            if (numbers.Count > 0)
            {
                for (int i = 1; i < numbers.Max(); i++)
                {
                    if (!numbers.Contains(i))
                        return defaultName + i.ToString();
                }
                return defaultName + (numbers.Max() + 1).ToString();
            }

            return defaultName + 1;
        }

        /// <summary>
        /// Focuses the task name box and selects all its text when the box loads, so typing
        /// replaces the whole name.
        /// </summary>
        protected void tbTaskName_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(tbTaskNameGenTaskBase);
            tbTaskNameGenTaskBase.SelectAll();
        }


        /// <summary>
        /// Only a non-empty name triggers ChangeDependencies. With no field name and oneChange
        /// false, every field's variable name is re-derived from the current task name, and
        /// expressions that used the old names are rewritten.
        /// </summary>
        protected void tbTaskName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(tbTaskNameGenTaskBase.Text))
            {
                tbTaskNameGenTaskBase.Text = "";
            }
            else
            {
                ChangeDependencies(null);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the main tab control on every left click inside it. A focused
        /// text box then raises LostFocus and runs its rename handler. A focused ComboBox or
        /// ComboBoxItem is left alone.
        /// </summary>
        public void tcGenTask_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Keyboard.FocusedElement is ComboBox ||
                Keyboard.FocusedElement is ComboBoxItem)
                return;

            tcGenTaskWizzardBase.Focus();
        }

        /// <summary>
        /// Builds a new output with a name from GetNextOutputName, black colour, one assignment and
        /// one form field.
        /// </summary>
        protected void AddOutput_Click(object sender, RoutedEventArgs e)
        {
            ModelItem generalTask = DataContext as ModelItem;
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;

            string outputName = GetNextOutputName(WfDesignerLanguages.DWBPW_SYS_NewOutput, task.TaskOutput);

            var output = new DWTaskOutput()
            {
                OutputName = outputName,
                Color = "Black",
                Assignments = new List<Assignment>(){
                    new Assignment()
                }
            };
            output.OutputFields.Add(new DWFormField() 
            {
                 FieldName = "test",
                VariableName = "1",
                RalviVikType = DataTypeEnum.Text,
                ValueType = typeof(string),
             }
           );

            // Inserts before the last item so the trailing entry stays last, then selects the new
            // tab at Count minus 2. For example, items A and trailing T (count 2) become A, New, T
            // (count 3) after an insert at 1, and index 1 selects New.
            var sn = tcDecisions.ItemsSource as ModelItemCollection;
            sn.Insert(tcDecisions.Items.Count - 1, output);

            tcDecisions.SelectedIndex = tcDecisions.Items.Count - 2;
        }

        /// <summary>
        /// The button Tag holds the output's index in the tab list. After removal, the tab that
        /// moved into that place is selected if it is still before the trailing entry; otherwise
        /// the previous tab is selected. If only the trailing entry remains, index 0 is selected.
        /// For example, removing B (index 1) from A, B, C, T leaves A, C, T and selects C. Removing
        /// C (index 2) from A, B, C, T leaves A, B, T and selects B. A Tag that does not parse
        /// leaves the list unchanged.
        /// </summary>
        protected void RemoveOutput_Click(object sender, RoutedEventArgs e)
        {
            int index = -1;
            var btn = sender as System.Windows.Controls.Primitives.ToggleButton;
            string tagStr = btn.Tag.ToString();
            if (int.TryParse(tagStr, out index))
            {
                var col = tcDecisions.ItemsSource as ModelItemCollection;
                col.RemoveAt(index);
                if (index < col.Count - 1)
                {
                    if (col.Count == 1)
                    {
                        tcDecisions.SelectedIndex = 0;
                    }
                    else
                    {
                        tcDecisions.SelectedItem = col[index];
                    }
                }
                else
                {
                    if (col.Count == 1)
                    {
                        tcDecisions.SelectedIndex = 0;
                    }
                    else
                    {
                        tcDecisions.SelectedItem = col[index - 1];
                    }
                }
            }
        }

        /// <summary>
        /// Clears each assignment of the given output whose source is a form field with
        /// PropertyName equal to fieldName, by writing a fresh FormFieldDataHandler through the
        /// model item. When isTaskNameChanged is true, every form-field source is cleared. The last
        /// assignment is excluded to match the trailing entry, and nothing happens when there is
        /// one assignment or none.
        /// </summary>
        private void CheckAssignmentsForRefresh(ModelItem output, string fieldName, bool isTaskNameChanged = false)
        {
            var list = (output.GetCurrentValue() as DWTaskOutput).Assignments;

            var arr = list.ToArray();
            if (arr.Length > 1)
            {
                for (int i = 0; i < arr.Length - 1; i++)
                {
                    if (arr[i].Source is FormFieldDataHandler)
                    {
                        if ((arr[i].Source as FormFieldDataHandler).PropertyName == fieldName || isTaskNameChanged)
                        {
                            (output.Properties["Assignments"].Value as ModelItemCollection)[i].Properties["Source"].SetValue(new FormFieldDataHandler());

                            // Rebuilds the assignment page's AssignmentData list from the model's
                            // current Assignments and makes its items control re-read its source,
                            // so cleared sources appear at once. This runs after each cleared
                            // assignment.
                            if (tcDecisionDetails != null)
                            {
                                AssignmentPage assignmentPage = tcDecisionDetails.FindName("assignmentPage") as AssignmentPage;
                                AssignmentToAssignmentDataConverter conv = new AssignmentToAssignmentDataConverter();
                                var assign = (assignmentPage.DataContext as ModelItem).Properties["Assignments"].Value.GetCurrentValue() as List<Assignment>;
                                assignmentPage.Assignments.Clear();
                                var data = conv.Convert(assign, typeof(AssignmentData), null, null) as ObservableCollection<AssignmentData>;
                                foreach (AssignmentData item in data)
                                {
                                    assignmentPage.Assignments.Add(item);
                                }

                                BindingExpression be = assignmentPage.itemsCtrl.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                                be.UpdateTarget();
                            }
                        }
                    }
                }
            }
        }
        protected void tbTaskName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Enables Save exactly when the text box's binding reports no validation error. It writes
        /// through the cached _btnSave, which is filled once btnSaveGenTaskBase has been read, as
        /// GeneralTaskWizzard_Loaded does.
        /// </summary>
        protected void TxtNameOnTextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = (TextBox)e.OriginalSource;
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                _btnSave.IsEnabled = !bindingExpression.HasError;
            }
        }

        /// <summary>
        /// Adds a non-empty rule and a unique-output-name rule, built with the output tab control,
        /// to the output name box's binding, then focuses the box and selects its text. The rule
        /// uses the cached _tcDecisionsGenTask, which is filled when tcDecisions is first read.
        /// </summary>
        protected void txtName_Loaded(object sender, RoutedEventArgs e)
        {
            var textBox = sender as TextBox;
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                Binding binding = bindingExpression.ParentBinding;
                binding.ValidationRules.Add(new EmptyFieldValidator());
                binding.ValidationRules.Add(new OutputUniqueNameValidator(_tcDecisionsGenTask));
            }
            Keyboard.Focus(textBox);
            textBox.SelectAll();
        }

        /// <summary>
        /// Adds a field to the output shown in icFields, with a name that is unique across the
        /// task.
        /// </summary>
        protected void AddField_Click(object sender, RoutedEventArgs e)
        {
            ModelItem generalTask = DataContext as ModelItem;
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;

            string fieldName = GetNextFieldName("Field_", task.TaskOutput);

            // Renumbers the existing rows before inserting: a single row gets 0, otherwise rows
            // get 1 to n in order. With two rows (one field plus the trailing row) they become 1
            // and 2, and the new field gets FieldNumber 2 and goes before the trailing row. With
            // only the trailing row, that row becomes 0 and the new field gets 1.
            int startCount = (icFields.ItemsSource as ModelItemCollection).Count;

            for (int i = 1; i <= startCount; i++)
            {
                var item = (icFields.ItemsSource as ModelItemCollection)[i - 1];
                if (startCount == 1)
                {
                    item.Properties["FieldNumber"].SetValue(i - 1);
                }
                else
                {
                    item.Properties["FieldNumber"].SetValue(i);
                }
            }
            int count = (icFields.ItemsSource as ModelItemCollection).Count;
            // A new field starts as MemoNoHistory text with length 255 and an enabled mandatory
            // box. VariableName comes from Global.CreateFormFieldVariableName with the task and
            // field names, the same derivation that ChangeFormFieldVariableNames later checks
            // against.
            var field = new DWFormField()
       {
           FieldName = fieldName,
           FieldNumber = count,
           VariableName = Global.CreateFormFieldVariableName(task.TaskName, fieldName),
           RalviVikType = FileCabinet.Settings.RalviVikType.MemoNoHistory,
           ValueType = typeof(string),
           AdditionalParameter = 255,
           IsEnableMandatory = true

       };

            (icFields.ItemsSource as ModelItemCollection).Insert(icFields.Items.Count - 1, field);
        }

        /// <summary>
        /// Refuses to delete a field that an assignment of the selected output still uses: it shows
        /// a message and returns without removing anything.
        /// </summary>
        protected void RemoveField_Click(object sender, RoutedEventArgs e)
        {
            int index = int.Parse((sender as System.Windows.Controls.Primitives.ToggleButton).Tag.ToString());

            List<Assignment> assignments = ((tcDecisions.SelectedItem as ModelItem).GetCurrentValue() as DWTaskOutput).Assignments;

            AssignmentToAssignmentDataConverter conv = new AssignmentToAssignmentDataConverter();
            ObservableCollection<AssignmentData> data = conv.Convert(assignments, typeof(AssignmentData), null, null) as ObservableCollection<AssignmentData>;
            // An expression assignment blocks deletion when the field's variable is a whole term
            // of a chain of words joined by plus signs. For variable V, the expressions V, A + V
            // and A + V + B match, while V inside another word or beside other operators does not.
            // Any other assignment blocks deletion when its source is FormFieldValue naming the
            // variable.
            foreach (AssignmentData item in data)
            {
                if (!String.IsNullOrEmpty(item.ExpressionT))
                {
                    string pattern = @"^(\w+\s*\+\s*)*(" + (icFields.ItemsSource as ModelItemCollection)[index].Properties["VariableName"].ComputedValue.ToString() + @"){1}((\s*\+\s*\w+)*)$";
                    if (Regex.Match(item.ExpressionT, pattern).Success)
                    {
                        MessageBox.Show(
                            String.Format(WfDesignerLanguages.DWBPW_ERR_MSG_CannotDeleteFormField,
                             (icFields.ItemsSource as ModelItemCollection)[index].Properties["FieldName"].ComputedValue.ToString()));
                        return;
                    }
                }
                else
                {
                    if (item.Source == DataHandlerType.FormFieldValue)
                    {
                        if (item.FormField == (icFields.ItemsSource as ModelItemCollection)[index].Properties["VariableName"].ComputedValue.ToString())
                        {
                            MessageBox.Show(
                            String.Format(WfDesignerLanguages.DWBPW_ERR_MSG_CannotDeleteFormField,
                            (icFields.ItemsSource as ModelItemCollection)[index].Properties["FieldName"].ComputedValue.ToString()));
                            return;
                        }
                    }
                }
            }

            // A field that is the output's next-user variable only triggers a warning and is still
            // removed.
            var assignBySystemVariableName = (tcDecisions.SelectedItem as ModelItem).Properties["AssignBySystemVariableName"].Value;
            if (assignBySystemVariableName != null)
            {
                if ((icFields.ItemsSource as ModelItemCollection)[index].Properties["VariableName"].ComputedValue.ToString() == assignBySystemVariableName.GetCurrentValue().ToString())
                {
                    MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_RemoveNextAssignedUser);
                }
            }


            (icFields.ItemsSource as ModelItemCollection).RemoveAt(int.Parse((sender as System.Windows.Controls.Primitives.ToggleButton).Tag.ToString()));

            // Renumbers all remaining rows 1 to n, refreshes the next-user combo box and
            // re-evaluates whether Save is allowed, since the removed field may have been a
            // substitution-rule field.
            int count = (icFields.ItemsSource as ModelItemCollection).Count;
            for (int i = 1; i <= count; i++)
            {
                var item = (icFields.ItemsSource as ModelItemCollection)[i - 1];
                item.Properties["FieldNumber"].SetValue(i);
            }
            UpdateNextUserVariable();

            btnSaveGenTaskBase.IsEnabled = CheckForSRFields();
        }

        /// <summary>
        /// Shows the detail grid of the row whose index is in the button Tag and swaps the expand
        /// button for the collapse button. ApplyTemplate makes sure the row's visual tree is built,
        /// so ContentTemplate.FindName can find the named parts.
        /// </summary>
        protected void btnExpandField_Click(object sender, RoutedEventArgs e)
        {
            int index = Int32.Parse((sender as System.Windows.Controls.Primitives.ToggleButton).Tag.ToString());

            ContentPresenter cp = (ContentPresenter)this.icFields.ItemContainerGenerator.ContainerFromItem(this.icFields.Items[index]);
            cp.ApplyTemplate();
            Grid gd = cp.ContentTemplate.FindName("gdFieldDetails", cp) as Grid;
            gd.Visibility = System.Windows.Visibility.Visible;

            System.Windows.Controls.Primitives.ToggleButton tb = cp.ContentTemplate.FindName("btnExpandField", cp) as System.Windows.Controls.Primitives.ToggleButton;
            tb.Visibility = System.Windows.Visibility.Collapsed;

            System.Windows.Controls.Primitives.ToggleButton cb = cp.ContentTemplate.FindName("btnCollapseField", cp) as System.Windows.Controls.Primitives.ToggleButton;
            cb.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Reverses btnExpandField_Click: hides the detail grid and shows the expand button again.
        /// </summary>
        protected void btnCollapseField_Click(object sender, RoutedEventArgs e)
        {
            int index = Int32.Parse((sender as System.Windows.Controls.Primitives.ToggleButton).Tag.ToString());

            ContentPresenter cp = (ContentPresenter)this.icFields.ItemContainerGenerator.ContainerFromItem(this.icFields.Items[index]);
            cp.ApplyTemplate();
            Grid gd = cp.ContentTemplate.FindName("gdFieldDetails", cp) as Grid;
            gd.Visibility = System.Windows.Visibility.Collapsed;

            System.Windows.Controls.Primitives.ToggleButton tb = cp.ContentTemplate.FindName("btnExpandField", cp) as System.Windows.Controls.Primitives.ToggleButton;
            tb.Visibility = System.Windows.Visibility.Visible;

            System.Windows.Controls.Primitives.ToggleButton cb = cp.ContentTemplate.FindName("btnCollapseField", cp) as System.Windows.Controls.Primitives.ToggleButton;
            cb.Visibility = System.Windows.Visibility.Collapsed;

        }
        /// <summary>
        /// Returns false only when no substitution lists are loaded globally and some output has a
        /// field of type DWSubstitutionRule or a list of them. Whenever any substitution list is
        /// loaded, it returns true without looking at the fields.
        /// </summary>
        private bool CheckForSRFields()
        {
            if (Global.RalviVikSubstitutionLists.Count == 0)
            {
                var generalTask = (DataContext as ModelItem).Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;
                foreach (var task in generalTask.TaskOutput)
                    if (task.OutputFields.Where(f => (f.ValueType == typeof(DWSubstitutionRule) || f.ValueType == typeof(List<DWSubstitutionRule>))).Count() > 0)
                        return false;
            }
            return true;
        }
        /// <summary>
        /// Renames only the field whose FieldName equals the box's text, because oneChange true
        /// makes ChangeFormFieldVariableNames skip every other field.
        /// </summary>
        protected void tbFormFieldName_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            ChangeDependencies(textBox.Text, true);
        }

        /// <summary>
        /// Adds a name-format rule and a FormFieldNameValidator, built with all task outputs and
        /// this box, to the field name binding. The row index comes from the Tag. Here the task is
        /// read from the activity object itself, not from the model property.
        /// </summary>
        protected void tbFormFieldName_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int tag = Int32.Parse(textBox.Tag.ToString());
            var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                Binding binding = bindingExpression.ParentBinding;

                binding.ValidationRules.Add(new ValidNameValidator());
                var generalTask = (DataContext as ModelItem).GetCurrentValue() as RalviVik.Activities.GeneralTaskActivity;
                var task = generalTask.DWGeneralTask;

                string field = (icFields.ItemsSource as ModelItemCollection)[tag].Properties["FieldName"].ComputedValue.ToString();
                binding.ValidationRules.Add(new FormFieldNameValidator(task.TaskOutput, (sender as TextBox)));
            }

        }

        /// <summary>
        /// Any selected mask turns off IsSelectListOnly for the row named in the Tag.
        /// </summary>
        protected void cbFieldMask_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox selbinding = sender as ComboBox;

            int index = Int32.Parse(selbinding.Tag.ToString());
            if (selbinding.SelectedItem != null)
            {
                var val = selbinding.SelectedItem;
                (icFields.ItemsSource as ModelItemCollection)[index].Properties["IsSelectListOnly"].SetValue(false);
            }
        }

        /// <summary>
        /// Reacts only to a real type change, where an item was both removed and added, so binding
        /// the initial type does nothing. It resets type-specific settings, clears the form-field
        /// assignment sources that used this field, resets the prefill source and refreshes the
        /// next-user combo box.
        /// </summary>
        protected void cbTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0)
            {
                ComboBox comboBoxType = sender as ComboBox;
                int index = Int32.Parse(comboBoxType.Tag.ToString());

                string type = string.Empty;
                if ((sender as ComboBox).SelectedValue != null)
                {
                    type = (sender as ComboBox).SelectedValue.ToString();
                }

                // List-like types clear the select-list flag and the list id. A pick list filters
                // by the first known group, and file cabinet data filters by the first
                // substitution list when any are loaded.
                if (type == DataTypeEnum.PickList.ToString() || type == DataTypeEnum.FileCabinetData.ToString() || type == DataTypeEnum.RightsList.ToString())
                {
                    (icFields.ItemsSource as ModelItemCollection)[index].Properties["IsSelectListOnly"].SetValue(false);
                    (icFields.ItemsSource as ModelItemCollection)[index].Properties["SelectListGuid"].SetValue(Guid.Empty);

                    if (type == DataTypeEnum.PickList.ToString())
                    {
                        (icFields.ItemsSource as ModelItemCollection)[index].Properties["FilterGuid"].SetValue(Global.RalviVikGroups.First().ID);
                    }
                    if(Global.RalviVikSubstitutionLists.Count>0 && type == DataTypeEnum.FileCabinetData.ToString())
                    {
                        (icFields.ItemsSource as ModelItemCollection)[index].Properties["FilterGuid"].SetValue(Global.RalviVikSubstitutionLists.First().ID);
                    }
                }
                // Plain types drop any filter. A date gets AdditionalParameter 0 and text a length
                // of 255, the same as a new field, while currency keeps its current value.
                if (type == DataTypeEnum.Text.ToString() || type == DataTypeEnum.Date.ToString() || type == DataTypeEnum.Currency.ToString())
                {
                    (icFields.ItemsSource as ModelItemCollection)[index].Properties["FilterGuid"].SetValue(Guid.Empty);
                    if (type == DataTypeEnum.Date.ToString())
                    {
                        // 0 = Date
                        (icFields.ItemsSource as ModelItemCollection)[index].Properties["AdditionalParameter"].SetValue(0);
                    }
                    else if (type == DataTypeEnum.Text.ToString())
                    {
                        (icFields.ItemsSource as ModelItemCollection)[index].Properties["AdditionalParameter"].SetValue(255);
                    }
                }
                CheckAssignmentsForRefresh(tcDecisions.SelectedItem as ModelItem, (icFields.ItemsSource as ModelItemCollection)[index].Properties["VariableName"].Value.ToString());

                (icFields.ItemsSource as ModelItemCollection)[index].Properties["PreFillSource"].SetValue(new NoneDataHandler());
                // Changing the next-user field to text, date or currency only shows a warning; the
                // reference is not cleared here.
                var assignBySystemVariableName = (tcDecisions.SelectedItem as ModelItem).Properties["AssignBySystemVariableName"].Value;
                if (assignBySystemVariableName != null)
                {
                    if ((icFields.ItemsSource as ModelItemCollection)[index].Properties["VariableName"].ComputedValue.ToString() == assignBySystemVariableName.GetCurrentValue().ToString())
                    {
                        if (type == DataTypeEnum.Text.ToString() || type == DataTypeEnum.Date.ToString() || type == DataTypeEnum.Currency.ToString())
                        {
                            MessageBox.Show(WfDesignerLanguages.DWBPW_MSG_RemoveNextAssignedUser);
                        }
                    }
                }

                UpdateNextUserVariable();
            }
        }

        private void ValidateNameChanging(string fieldName = null, bool oneChange = false)
        {
            if (CheckVariableDependencies(fieldName, oneChange))
            {
                var typeOfChanged = oneChange ? WfDesignerLanguages.DWBPW_FormField : WfDesignerLanguages.DWBPW_Task;
                var message = string.Format(WfDesignerLanguages.DWBPW_ERR_MSG_NameHasDependencies, typeOfChanged);
                MessageBox.Show(message, WfDesignerLanguages.DWBPW_Attention, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool CheckVariableDependencies(string fieldName = null, bool oneChange = false)
        {
            var hasDependencies = false;
            var generalTask = (DataContext as ModelItem);
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;

            foreach (var decision in task.TaskOutput)
            {
                var decisionMi = generalTask.Properties["DWGeneralTask"].Value.Properties["TaskOutput"].Collection.FirstOrDefault(t => decision.TaskOutputId == (Guid)t.Properties["TaskOutputId"].ComputedValue);
                if (decisionMi != null)
                {
                    foreach (var formField in decision.OutputFields)
                    {
                        if (oneChange && (string.IsNullOrEmpty(fieldName) || formField.FieldName != fieldName))
                            continue;

                        var formFieldMi = decisionMi.Properties["OutputFields"].Collection.FirstOrDefault(f => formField.FieldName == (string)f.Properties["FieldName"].ComputedValue);
                        if (formFieldMi != null)
                        {
                            var formFieldValue = Global.CreateFormFieldVariableName(task.TaskName, formField.FieldName);
                            if (formFieldMi.Properties["VariableName"].ComputedValue.ToString() != formFieldValue)
                            {

                                //если уже был обнаружен хоть один вариант использования переменных - делаем Break
                                //собвственно колличество переменных нас не интересует.
                                foreach (ModelItem assignment in decisionMi.Properties["Assignments"].Collection)
                                {
                                    if (assignment.Properties["Source"].ComputedValue is ExpressionDataHandler)
                                    {
                                        var expression = assignment.Properties["Source"].ComputedValue as ExpressionDataHandler;
                                        if (string.IsNullOrEmpty(expression.Expression))
                                        {
                                            continue;
                                        }
                                        if (expression.Expression.Contains(formFieldMi.Properties["VariableName"].ComputedValue.ToString()))
                                        {
                                            hasDependencies = true;
                                            break;
                                        }
                                    }
                                    if (hasDependencies)
                                        break;
                                }
                            }
                        }
                        if (hasDependencies)
                            break;
                    }
                }
                if (hasDependencies)
                    break;
            }

            return hasDependencies;
        }

        /// <summary>
        /// Renames first so the map of old to new variable names exists, then rewrites the
        /// expressions and references that used the old names.
        /// </summary>
        private void ChangeDependencies(string fieldName = null, bool oneChange = false)
        {
            var changedVariables = ChangeFormFieldVariableNames(fieldName, oneChange);
            ChangeExpressionVariableNames(changedVariables);
        }
        /// <summary>
        /// Re-derives each field's variable name from the current task name and field name. Returns
        /// a map of old name to new name for every field that changed. The last output and the last
        /// field of each output are excluded to match the trailing entries. After a task rename
        /// every derived name differs, so all fields are updated. With oneChange true only the
        /// field whose name equals fieldName is checked, and a null or empty fieldName checks none.
        /// </summary>
        private Dictionary<string, string> ChangeFormFieldVariableNames(string fieldName = null, bool oneChange = false)
        {
            var changedVariables = new Dictionary<string, string>();

            var generalTask = (DataContext as ModelItem);
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;

            int count = 0;
            int countSrAssigns = 0;

            var collection = task.TaskOutput.Except(new List<DWTaskOutput>() { task.TaskOutput.Last() });
            foreach (var decision in collection)
            {
                var decisionMi = generalTask.Properties["DWGeneralTask"].Value.Properties["TaskOutput"].Collection.FirstOrDefault(t => decision.TaskOutputId == (Guid)t.Properties["TaskOutputId"].ComputedValue);
                if (decisionMi != null)
                {
                    foreach (var formField in decision.OutputFields.Except(new List<DWFormField>() { decision.OutputFields.Last() }))
                    {
                        if (oneChange && (string.IsNullOrEmpty(fieldName) || formField.FieldName != fieldName))
                            continue;

                        var formFieldMi = decisionMi.Properties["OutputFields"].Collection.FirstOrDefault(f => formField.FieldName == (string)f.Properties["FieldName"].ComputedValue);
                        if (formFieldMi != null)
                        {
                            var formFieldValue = Global.CreateFormFieldVariableName(task.TaskName, formField.FieldName);
                            if (formFieldMi.Properties["VariableName"].ComputedValue.ToString() != formFieldValue)
                            {
                                changedVariables.Add(formFieldMi.Properties["VariableName"].ComputedValue.ToString(), formFieldValue);
                                formFieldMi.Properties["VariableName"].SetValue(formFieldValue);
                                var ralviVikType = formFieldMi.Properties["RalviVikType"].ComputedValue.ToString();

                                count++;
                            }
                        }
                    }
                }
                // count and countSrAssigns accumulate over the outputs. Once some name has changed
                // and some output has a next-user variable, the combo box refresh runs for this
                // output and every later one.
                if (decision.AssignBySystemVariableName != null)
                {
                    countSrAssigns++;
                }
                if (count > 0 && countSrAssigns > 0)
                {
                    UpdateNextUserVariable();
                }
            }

            return changedVariables;
        }
        /// <summary>
        /// Applies the old-to-new map to every output, including the trailing one: expression text,
        /// form-field sources and the next-user variable. An empty map returns at once.
        /// </summary>
        private void ChangeExpressionVariableNames(Dictionary<string, string> changedVariables)
        {
            if (changedVariables.Count == 0)
                return;

            var generalTask = (DataContext as ModelItem);
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;

            foreach (var decision in task.TaskOutput)
            {
                ModelItem decisionMi = generalTask.Properties["DWGeneralTask"].Value.Properties["TaskOutput"].Collection.FirstOrDefault(t => decision.TaskOutputId == (Guid)t.Properties["TaskOutputId"].ComputedValue);
                if (decisionMi != null)
                {
                    foreach (ModelItem assignment in decisionMi.Properties["Assignments"].Collection)
                    {
                        if (assignment.Properties["Source"].ComputedValue is ExpressionDataHandler)
                        {
                            var expression = assignment.Properties["Source"].ComputedValue as ExpressionDataHandler;
                            if (string.IsNullOrEmpty(expression.Expression))
                            {
                                continue;
                            }
                            foreach (var variable in changedVariables)
                            {
                                // Only whole names are replaced, so a variable name that is part
                                // of a longer name, such as field 1 in field 10, is left alone.
                                if (expression.Expression.Contains(variable.Key))
                                {
                                    // Contains is a quick pre-check before the regex. The
                                    // MatchEvaluator inserts the new name literally, so a dollar
                                    // sign in it is not read as a group reference. The new text is
                                    // also written to the local handler, so later entries of the
                                    // map work on the updated expression and do not overwrite it
                                    // with the stale one.
                                    var newExpression = Regex.Replace(expression.Expression, @"(?<!\w)" + Regex.Escape(variable.Key) + @"(?!\w)", m => variable.Value);
                                    assignment.Properties["Source"].Value.Properties["Expression"].SetValue(newExpression);
                                    expression.Expression = newExpression;
                                }
                            }
                        }
                        // A form-field source whose PropertyName is an old name is replaced,
                        // through the model, by a new handler naming the new variable.
                        if (assignment.Properties["Source"].ComputedValue is FormFieldDataHandler)
                        {
                            string assignmentFF = (assignment.Properties["Source"].ComputedValue as FormFieldDataHandler).PropertyName;
                            if (changedVariables.Where(v => v.Key == assignmentFF).Count() > 0)
                            {
                                assignment.Properties["Source"].SetValue(new FormFieldDataHandler { PropertyName = changedVariables[assignmentFF] });
                            }
                        }
                    }
                    // The output's next-user variable is remapped the same way when it names a
                    // renamed field.
                    if (decisionMi.Properties["AssignBySystemVariableName"].ComputedValue != null)
                    {
                        string assignBySystemVariableName = decisionMi.Properties["AssignBySystemVariableName"].ComputedValue.ToString();
                        if (assignBySystemVariableName != null)
                        {
                            if (changedVariables.Where(v => v.Key == assignBySystemVariableName).Count() > 0)
                            {
                                decisionMi.Properties["AssignBySystemVariableName"].SetValue(changedVariables[assignBySystemVariableName]);
                            }
                        }
                    }
                }
                // Rebuilds the assignment page from the model and refreshes its items control.
                // This sits inside the output loop, so it runs once per output.
                if (tcDecisionDetails != null)
                {
                    AssignmentPage assignmentPage = tcDecisionDetails.FindName("assignmentPage") as AssignmentPage;
                    if (assignmentPage != null)
                    {
                        AssignmentToAssignmentDataConverter conv = new AssignmentToAssignmentDataConverter();
                        var assign = (assignmentPage.DataContext as ModelItem).Properties["Assignments"].Value.GetCurrentValue() as List<Assignment>;
                        assignmentPage.Assignments.Clear();
                        var data = conv.Convert(assign, typeof(AssignmentData), null, null) as ObservableCollection<AssignmentData>;
                        foreach (AssignmentData item in data)
                        {
                            assignmentPage.Assignments.Add(item);
                        }

                        BindingExpression be = assignmentPage.itemsCtrl.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                        be.UpdateTarget();
                    }
                }
            }

        }

        /// <summary>
        /// Handles the prefill source choice of a field row whose index is in the combo box Tag,
        /// then shows the editor page for that source.
        /// </summary>
        protected void cbPreFillSources_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                int itemIndex = Int32.Parse((sender as ComboBox).Tag.ToString());
                ModelItem mi = (icFields.ItemsSource as ModelItemCollection).ElementAt(itemIndex);

                DWFormField field = mi.GetCurrentValue() as DWFormField;

                // Writes the new source only on a real change, so on the first selection the field
                // keeps its stored source. The page below is chosen from field.PreFillSource, the
                // object behind the row's model item.
                if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0)
                {
                    (icFields.ItemsSource as ModelItemCollection)[itemIndex].Properties["PreFillSource"].SetValue(e.AddedItems[0] as DataHandler);
                }

                UserControl uc = null;
                if (field.PreFillSource is NoneDataHandler)
                {
                    uc = new NoSourcePage();
                }
                else if (field.PreFillSource is DocumentDataHandler)
                {
                    // A document field passes when its type matches the field's type, except for
                    // decimals. A decimal field accepts decimal document fields whose
                    // AdditionalParameter is no larger than its own. A string field accepts any
                    // field of another .NET type, or a Memo. Otherwise only a Keyword passes. For
                    // example, a decimal field with parameter 2 accepts a decimal field with 2,
                    // but not one with 4 unless that one is a Keyword.
                    var dwVariables = new List<DWVariable>((System.Collections.Generic.IEnumerable<DWVariable>)DocumentFields.Where(l =>
                     {
                         if (l.RalviVikType.ToString() != Activities.Globals.NetTypeToRalviVikType(field.ValueType).ToString() || field.ValueType == typeof(decimal))
                         {
                             if (field.ValueType == typeof(decimal) && l.ValueType == typeof(decimal) &&
                                 int.Parse(l.AdditionalParameter.ToString()) <= int.Parse(field.AdditionalParameter.ToString()))
                             {
                                 return true;
                             }
                             if (field.ValueType == typeof(string) && (field.ValueType != l.ValueType || l.RalviVikType.ToString() == "Memo"))
                             {
                                 return true;
                             }
                             return l.RalviVikType.ToString() == "Keyword";
                         }
                         return true;
                     }));
                    uc = new WorkflowDocumentSourcePage(dwVariables);
                }
                else if (field.PreFillSource is SystemVariableDataHandler)
                {
                    // A system variable with the same .NET type always passes, and a string field
                    // accepts all of them. A field that is not string, DateTime or decimal also
                    // accepts string variables other than WF_ACTIVITY. Everything else is dropped.
                    var dwVariables = new List<DWVariable>(SystemVariables.Where(l =>
                                     {
                                         if (l.ValueType != field.ValueType)
                                         {
                                             if (field.ValueType == typeof(string) && (field.ValueType != l.ValueType))
                                             {
                                                 return true;
                                             }
                                             if (field.ValueType != typeof(string) && field.ValueType != typeof(DateTime) &&
                                                 field.ValueType != typeof(decimal) && l.ValueType == typeof(string) && l.Name != "WF_ACTIVITY")
                                             {
                                                 return true;
                                             }
                                             return false;
                                         }
                                         return true;
                                     }));

                    uc = new WorkflowSystemVariableSourcePage(dwVariables);
                }
                else if (field.PreFillSource is GlobalVariableDataHandler)
                {
                    // Global variables follow the document rule without the Memo and Keyword
                    // cases. A type mismatch passes only for a decimal field facing a decimal with
                    // a smaller or equal parameter, or for a string field facing another .NET
                    // type.
                    var dwVariables = new List<DWVariable>(GlobalVariables.Where(l =>
                                     {
                                         if (l.RalviVikType.ToString() != Activities.Globals.NetTypeToRalviVikType(field.ValueType).ToString() || field.ValueType == typeof(decimal))
                                         {
                                             if (field.ValueType == typeof(decimal) && l.ValueType == typeof(decimal) &&
                                                 int.Parse(l.AdditionalParameter.ToString()) <= int.Parse(field.AdditionalParameter.ToString()))
                                             {
                                                 return true;
                                             }
                                             if (field.ValueType == typeof(string) && field.ValueType != l.ValueType)
                                             {
                                                 return true;
                                             }
                                             return false;
                                         }
                                         return true;
                                     }));
                    uc = new WorkflowGlobalVariableSourcePage(dwVariables);
                }
                else if (field.PreFillSource is FileCabinetDataHandler)
                {
                    uc = new ExpressionPrefill() { Type = DataHandlerType.FileCabinetData };
                }
                else if (field.PreFillSource is ExternalDataHandler)
                {
                    uc = new ExpressionPrefill() { Type = DataHandlerType.ExternalData };
                }
                else if (field.PreFillSource is FixedValueDataHandler)
                {
                    // Fixed values get a page matched to the field type. Decimals pass their
                    // parameter, and user, role and substitution-rule fields get a list of names
                    // fetched from the settings service.
                    List<String> names = new List<String>();
                    if (field.ValueType == typeof(decimal))
                    {
                        uc = new FixedValueSourcePage(field.ValueType, int.Parse(field.AdditionalParameter.ToString()));
                    }
                    else if (field.ValueType == typeof(DWUser) || field.ValueType == typeof(List<DWUser>))
                    {
                        // Users come from the role-to-user relations of the role stored in
                        // FilterGuid, with one GetUserHeaders call per related user to get its
                        // name.
                        var users = Global.CurrentSession.SettingServiceClient.GetResourceRelations(Global.CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.Relations.ResourceRelationQuery()
                        {
                            TargetType = RalviVik.WAFServices.DataContracts.Relations.RelationSettingsType.UserManagement,
                            SourceType = RalviVik.WAFServices.DataContracts.Relations.RelationSettingsType.RoleManagement,
                            SourceID = field.FilterGuid
                        });

                        foreach (var userGuid in users)
                        {
                            names.Add(Global.CurrentSession.SettingServiceClient.GetUserHeaders(Global.CurrentSession.ClientServiceSession, new UserQuery() { Guid = userGuid.TargetID }).FirstOrDefault().Name);
                        }
                        uc = new FixedValueSourcePage(field.ValueType, names);
                    }
                    else if (field.ValueType == typeof(DWRole) || field.ValueType == typeof(List<DWRole>))
                    {
                        // Roles are offered as the names of all role headers, with no filter
                        // applied.
                        names = Global.CurrentSession.SettingServiceClient.GetRoleHeaders(Global.CurrentSession.ClientServiceSession, new RoleQuery()).Select(roles => roles.Name).ToList();
                        uc = new FixedValueSourcePage(field.ValueType, names);
                    }
                    else if (field.ValueType == typeof(DWSubstitutionRule) || field.ValueType == typeof(List<DWSubstitutionRule>))
                    {
                        // Rule names come from the substitution list whose id is FilterGuid, with
                        // one header call per rule id in that list.
                        var substitutionList = Global.CurrentSession.SettingServiceClient.GetSubstitutionLists(Global.CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.Organization.SubstitutionListQuery() { Guid = field.FilterGuid }).FirstOrDefault();
                        names = new List<String>(substitutionList.Rules.Select(rule => Global.CurrentSession.SettingServiceClient.GetSubstitutionRuleHeaders(Global.CurrentSession.ClientServiceSession, new RalviVik.WAFServices.DataContracts.Organization.SubstitutionRuleQuery() { Guid = rule }).FirstOrDefault().Name));
                        uc = new FixedValueSourcePage(field.ValueType, names);
                    }
                    else
                    {
                        uc = new FixedValueSourcePage(field.ValueType);
                    }
                }
                // If no branch matched, uc stays null and the row's content area is emptied below.
                if (uc != null)
                {
                    uc.DataContext = field.PreFillSource;
                }
                
                // The page goes into the ContentControl named ccp inside the row's template. A row
                // whose container has not been generated yet is skipped.
                ContentPresenter cp = (ContentPresenter)this.icFields.ItemContainerGenerator.ContainerFromItem(this.icFields.Items[itemIndex]);
                if (cp != null)
                {
                    var ccp = cp.ContentTemplate.FindName("ccp", cp);
                    if (ccp != null)
                    {
                        (ccp as ContentControl).Content = uc;
                    }
                }
            }
        }

        protected int firstTimeOpen;

        protected void tbFormFieldName_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        protected void tbFormFieldName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        /// <summary>
        /// Opens a Windows Forms font dialog set to the item's StampFont, with the item taken from
        /// the hyperlink's Tag. On OK it writes a new StampFont inside an editing scope, so the
        /// change is committed as one edit.
        /// </summary>
        protected void btnChooseFont_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog fd = new System.Windows.Forms.FontDialog();
            var mi = (sender as Hyperlink).Tag as ModelItem;
            fd.Font = (mi.Properties["StampFont"].ComputedValue as StampFont).ToFont();

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ModelEditingScope mv;
                mv = mi.BeginEdit();
                mi.Properties["StampFont"].SetValue(new StampFont(fd.Font));
                mv.Complete();
            }
        }

        /// <summary>
        /// Works like btnChooseFont_Click, but for the InfoFont property.
        /// </summary>
        protected void btnChooseInfoFont_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FontDialog fd = new System.Windows.Forms.FontDialog();
            var mi = (sender as Hyperlink).Tag as ModelItem;
            fd.Font = (mi.Properties["InfoFont"].ComputedValue as StampFont).ToFont();

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ModelEditingScope mv;
                mv = mi.BeginEdit();
                mi.Properties["InfoFont"].SetValue(new StampFont(fd.Font));
                mv.Complete();
            }
        }

        /// <summary>
        /// The sender is a RadioButton whose Tag holds the item; a click turns off SetStampAuto
        /// inside an editing scope.
        /// </summary>
        protected void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var mi = (sender as RadioButton).Tag as ModelItem;
            if (mi != null)
            {
                ModelEditingScope mv;
                mv = mi.BeginEdit();
                mi.Properties["SetStampAuto"].SetValue(false);
                mv.Complete();
            }
        }
        
        /// <summary>
        /// Marks the dialog as cancelled and closes it.
        /// </summary>
        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        protected void btnSave_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Returns true when the reminder, timeout or notification mail settings no longer compare
        /// equal to the copies taken at load.
        /// </summary>
        private bool CheckIsChanged()
        {
            ModelItem generalTask = DataContext as ModelItem;
            var task = generalTask.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;
            //проверим, были ли изменены настройки окна
            if (!(
                    (originalReminderMailSettings.CompareTo(task.ReminderSettings.EmailSettings) == 0) &&
                    (originalTimeOutSettings.CompareTo(task.TimeOutSettings.EmailSettings) == 0) &&
                    (originalNotificationMailSettings.CompareTo(task.EmailSettings) == 0)
                ))
            {
                return true;
            }

            //если же не были изменены, то просто вернём false
            return false;
        }

        /// <summary>
        /// Order matters here. The change flag is updated first. Then the trailing output is
        /// removed before the loop, so its own field and assignment are not touched, and the last
        /// field and assignment of each remaining output are removed. Only when something changed
        /// are Exits recomputed from the flow node's paths and OnSave called, both within one
        /// editing scope. The next-user handler is detached after closing.
        /// </summary>
        private void Save()
        {
            ViewModel.IsChanged |= CheckIsChanged();
            DialogResult = true;

            ModelItem mi = DataContext as ModelItem;

            var flowNode = mi.GetCurrentValue() as IFlowNode;
            var task = mi.Properties["DWGeneralTask"].ComputedValue as RalviVik.BPW.Infrastructure.DWGeneralTask;
            // For example, outputs A, B and the trailing one become A and B, and each then loses
            // its last field and last assignment.
            task.TaskOutput.RemoveAt(task.TaskOutput.Count - 1);
            for (int i = 0; i < task.TaskOutput.Count(); i++)
            {
                task.TaskOutput[i].OutputFields.RemoveAt(task.TaskOutput[i].OutputFields.Count - 1);
                task.TaskOutput[i].Assignments.RemoveAt(task.TaskOutput[i].Assignments.Count - 1);
            }
            if (ViewModel.IsChanged)
            {
                List<RalviVik.BPW.Infrastructure.OutputPath> exits = flowNode.GetPaths();
                ModelEditingScope mscope;
                mscope = mi.BeginEdit();
                mi.Properties["Exits"].SetValue(exits);

                OnSave(mi);

                mscope.Complete();
            }
            Close();

            if (cbUserTypeVariablesGenTask != null)
            {
                cbUserTypeVariablesGenTask.SelectionChanged -= new SelectionChangedEventHandler(cbUserTypeVariables_SelectionChanged);
            }
        }

        /// <summary>
        /// Empty hook that Save calls inside its editing scope after Exits is set, and only when
        /// the task changed.
        /// </summary>
        protected virtual void OnSave(ModelItem data)
        {
        }

        /// <summary>
        /// When select-list-only is checked and the row's list combo box has no real selection, the
        /// second entry of its list is selected. The first entry is skipped, so First needs at
        /// least two entries in the list.
        /// </summary>
        protected void chkSelectListOnly_Checked(object sender, RoutedEventArgs e)
        {
            int index = Int32.Parse((sender as CheckBox).Tag.ToString());
            ContentPresenter cp = (ContentPresenter)this.icFields.ItemContainerGenerator.ContainerFromItem(this.icFields.Items[index]);
            ComboBox cb = cp.ContentTemplate.FindName("cmbSelectList", cp) as ComboBox;
            if (cb.SelectedValue == null || (Guid)cb.SelectedValue == Guid.Empty)
            {
                cb.SelectedValue = ((List<ExternalEntity>)cb.ItemsSource).Skip(1).First().Guid;
            }
        }

        /// <summary>
        /// Moves the mandatory lock from the old next-user field to the new one. The removed field
        /// gets its mandatory box enabled again, and the added field is made mandatory with its box
        /// disabled.
        /// </summary>
        protected void cbUserTypeVariables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                var myVar = (DWFormField)e.RemovedItems[0];
                RemoveIsEnableMandatory(myVar.VariableName);
            }
            if (e.AddedItems.Count > 0)
            {
                var myVar = (DWFormField)e.AddedItems[0];
                MakeFieldMandatory(myVar.VariableName);
            }
        }

        /// <summary>
        /// Searches the rows of icFields, which show the selected output's fields, and re-enables
        /// the mandatory box of the first row with that variable name.
        /// </summary>
        private void RemoveIsEnableMandatory(string fieldName)
        {
            if (icFields != null)
            {
                foreach (var field in icFields.Items)
                {
                    if ((field as ModelItem).Properties["VariableName"].ComputedValue.ToString() == fieldName)
                    {
                        (field as ModelItem).Properties["IsEnableMandatory"].SetValue(true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Searches the selected output's fields for the first one with this variable name. If it
        /// was optional, a message says it becomes mandatory. In both cases its mandatory box is
        /// locked.
        /// </summary>
        private void MakeFieldMandatory(string fieldName)
        {
            var decision = (tcDecisions.SelectedItem as ModelItem);
            foreach (var universalRule in decision.Properties["OutputFields"].Collection)
            {
                if (universalRule.Properties["VariableName"].ComputedValue.ToString() == fieldName)
                {
                    bool ismandatory = (bool)universalRule.Properties["IsMandatory"].ComputedValue;
                    if (ismandatory == false)
                    {
                        MessageBox.Show(string.Format(WfDesignerLanguages.DWBPW_MSG_MadatoryField, fieldName));
                        universalRule.Properties["IsMandatory"].SetValue(true);
                        universalRule.Properties["IsEnableMandatory"].SetValue(false);
                    }
                    else
                    {
                        universalRule.Properties["IsEnableMandatory"].SetValue(false);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Clearing the next-user combo box raises its SelectionChanged with the old field removed,
        /// which re-enables that field's mandatory box.
        /// </summary>
        protected void rbAssignDirectlyTo_Click(object sender, RoutedEventArgs e)
        {
            (tcDecisionDetails.FindName("cbUserTypeVariables") as ComboBox).SelectedItem = null;
        }

        /// <summary>
        /// Ignores SelectionChanged events bubbling from nested selectors by checking that the
        /// source is tcDecisions1 itself. If the Test11 tab is selected and another tab was
        /// selected before, the previous selection is restored, so that tab never stays selected
        /// after a switch. The field list then re-reads its source, and on a real switch the
        /// next-user combo box is refreshed.
        /// </summary>
        protected void tcDecisions1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is TabControl && (e.OriginalSource as TabControl).Name == "tcDecisions1")
            {
                if ((sender as TabControl).SelectedItem != null)
                {
                    if (((((sender as TabControl).SelectedItem as ModelItem).GetCurrentValue() as DWTaskOutput).OutputName == "Test11") && e.RemovedItems.Count > 0)
                    {
                        (sender as TabControl).SelectedItem = e.RemovedItems[0];
                    }
                    if (icFields != null)
                    {
                        BindingExpression be = icFields.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                        if (be != null)
                        {
                            be.UpdateTarget();
                        }
                    }
                    if (tcDecisionDetails != null)
                    {
                        if (e.AddedItems.Count > 0 && e.RemovedItems.Count > 0)
                        {
                            UpdateNextUserVariable();
                        }
                    }
                }
            }
        }

    /// <summary>
    /// Makes the next-user combo box re-read both its item list and its selected value from their
    /// bindings, so renamed, retyped or removed fields appear at once. It does nothing before the
    /// combo box has been found.
    /// </summary>
    private void UpdateNextUserVariable()
        {
            if (cbUserTypeVariablesGenTask != null)
            {
                BindingExpression itemsSourceBexp = cbUserTypeVariablesGenTask.GetBindingExpression(ItemsControl.ItemsSourceProperty);
                if (itemsSourceBexp != null)
                {
                    itemsSourceBexp.UpdateTarget();
                }
                BindingExpression selectedItemBexp = cbUserTypeVariablesGenTask.GetBindingExpression(System.Windows.Controls.Primitives.Selector.SelectedValueProperty);
                if (selectedItemBexp != null)
                {
                    selectedItemBexp.UpdateTarget();
                }
            }
        }

        /// <summary>
        /// Caches for the lookup properties; each stays null until its property first finds the
        /// element.
        /// </summary>
        private AssignmentPage _assignmentPage;
        private DWTabControl _tcGenTask;
        private DWTabItem _tcDecisions;
        private TextBox _tbTaskName;
        private ItemsControl _icFields;
        private TabControl _tcDecisionDetails;
        private SelectUserList _dwctrSelectUserList;
        private Button _btnSave;
        private EmailControl _ctrlGeneralEmailSettings;
        private ComboBox _cbUserTypeVariablesGenTask;
        private TabControl _tcDecisionsGenTask;  
    }
}
