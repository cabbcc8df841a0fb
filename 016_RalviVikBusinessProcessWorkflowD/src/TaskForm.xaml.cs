/*
 * Builds and runs the task form, where a user picks one decision action and fills in that action's
 * fields before confirming. Checking an action's radio button clears the previous field grid and
 * copies the action's fields into the view model. CreateControl then builds a two-column grid of
 * labels and input controls, choosing each control from the field's data type, select-list
 * settings and multiselect flag. Change, focus and selection events of mandatory or masked
 * controls set the view model's IsButtonStartEnable to true and then call
 * IsButtonConfirmAvailable, which may turn it off again when a mandatory control is empty or
 * unparseable or a field reports a validation error. The confirm button walks the visual tree back
 * to the right-hand panel and writes control values into the current action's Fields. The shared
 * state is the Vm field, the right-hand panel and the previously highlighted action border, all
 * replaced on each selection.
 */
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BusinessProcessWorkflow.Designer.Controls;
using RalviVik.Bpw.DataContracts.TaskList;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using DesignService = RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Logique d'interaction pour TaskForm.xaml
    /// </summary>
    public partial class TaskForm
    {
        /// <summary>
        /// Border of the action last highlighted. It starts as a detached Border so the first
        /// selection has something to restore, and afterwards holds the real border chosen by
        /// CheckBox_Checked.
        /// </summary>
        private Border previousCheckActionBorder;
        /// <summary>
        /// Right-hand column of controls from the most recent CreateControl call. ClearFields sets
        /// it to null; CreateFieldsControl, DefaulConfirmButtontAvailable and the teardown loop
        /// depend on it.
        /// </summary>
        private StackPanel rightStackPanel;
        /// <summary>
        /// Position of the selected Decision in ActionsItemsControl.Items, set on each selection.
        /// IndexOf gives -1 when the Decision is not in the list.
        /// </summary>
        private int indexCheckBox;
        /// <summary>
        /// View model read from LayoutRoot.DataContext on each action selection and null before the
        /// first one. The handlers hooked in CreateControl read it without a null check, which
        /// holds because those controls only exist after a selection.
        /// </summary>
        public TaskFormViewModel Vm;

        public TaskForm()
        {
            InitializeComponent();
            // Placeholder so the first CheckBox_Checked can reset a border without a null check.
            previousCheckActionBorder = new Border();
            // Starts in the empty state: no fields grid and FieldStackPanel centred.
            CleanForm(null, null);
            // The caption comes from the localised designer resources.
            ConfirmButton.Content = WfDesignerLanguages.DWBPW_TaskList_Confirm;
        }

        /// <summary>
        /// Closes open tooltips on the right-hand controls and removes the fields grid from
        /// FieldStackPanel, so a newly selected action's grid is not added beside the old one.
        /// </summary>
        public void ClearFields()
        {
            var grid = new Grid();
            var exists = false;
            // A fields grid from CreateControl holds the label panel at index 0 and the control
            // panel at index 1, so only Children[1] is searched. Tooltips are closed on text and
            // numeric controls there and one nested Grid level deeper.
            foreach (var child in FieldStackPanel.Children)
            {
                // grid is reassigned for every child, so the Remove below works on its value after
                // the last child.
                grid = child as Grid;
                if (grid != null)
                {
                    // exists records that at least one child was a Grid; only then is a removal
                    // attempted.
                    exists = true;
                    if (grid.Children.Count > 1)
                    {
                        // The cast assumes the grid's second child is a StackPanel, which is how
                        // CreateControl lays it out.
                        var stack = grid.Children[1] as StackPanel;
                        foreach (var child1 in stack.Children)
                        {
                            if (child1 is TextFieldControl)
                            {
                                (child1 as TextFieldControl).closeToolTip(true);
                            }
                            else if (child1 is NumericFieldTextBox)
                            {
                                (child1 as NumericFieldTextBox).closeToolTip(true);
                            }
                            else if (child1 is Grid)
                            {
                                var grid2 = child1 as Grid;
                                foreach (var child2 in grid2.Children)
                                {
                                    if (child2 is TextFieldControl)
                                    {
                                        (child2 as TextFieldControl).closeToolTip(true);
                                    }
                                    else if (child2 is NumericFieldTextBox)
                                    {
                                        (child2 as NumericFieldTextBox).closeToolTip(true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (exists)
            {
                FieldStackPanel.Children.Remove(grid);
            }
            // Stretch lets a new fields grid fill the area; CleanForm overrides it with Center for
            // the empty state.
            FieldStackPanel.VerticalAlignment = VerticalAlignment.Stretch;
            FieldStackPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Cleared so later checks cannot walk controls that are no longer shown; CreateControl
            // assigns it again.
            rightStackPanel = null;
        }

        /// <summary>
        /// Runs when an action's radio button is checked. It resets the field area, moves the
        /// highlight from the previous action border to this one, loads the action's fields into
        /// the view model and rebuilds the input grid.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The old grid and its tooltips are removed before any new control is added.
            ClearFields();
            // Vm is refreshed from the layout root's DataContext on every selection; the other
            // methods use this cached reference.
            Vm = (TaskFormViewModel)LayoutRoot.DataContext;
            // On masque le message d'action non sélectionnée.
            Vm.IsSelectAction = Visibility.Collapsed;
            // Start stays off while the grid is rebuilt; CreateFieldsControl turns it on and
            // re-runs the mandatory checks.
            Vm.IsButtonStartEnable = false;
            var currentCheckBox = (RadioButton)sender;
            // Relies on the item template placing the radio button inside a Grid inside a Border;
            // with another template this cast throws.
            var currentCheckActionBorder = (Border)((Grid)currentCheckBox.Parent).Parent;
            var actionCollection = ActionsItemsControl.Items;
            // On remet en l'état le border précèdent
            previousCheckActionBorder.BorderThickness = new Thickness(1);
            // Reads the current border's background before it is replaced below, so the previous
            // border receives the plain background. Swapping these steps would copy the highlight
            // colour instead.
            previousCheckActionBorder.Background = currentCheckActionBorder.Background;
            // On met en valeur le nouveau border
            currentCheckActionBorder.BorderThickness = new Thickness(1, 1, 0, 1);
            currentCheckActionBorder.Background = BorderFields.Background;

            // Matches the radio button's Decision to ActionsToDisplay by ID; FirstOrDefault yields
            // null when no action has that ID.
            var currentAction = Vm.ActionsToDisplay.Where(d => ((Decision)currentCheckBox.DataContext).ID == d.ID).FirstOrDefault();

            if (currentAction != null)
            {
                Vm.SelectedActionId = currentAction.ID;
                // A new ObservableCollection over the same DecisionField objects. CreateControl
                // changes some of those objects, for example their FilterGuid.
                Vm.CurrentFieldsCollection =
                    new ObservableCollection<DecisionField>(currentAction.Fields.ToList());
            }

            // When no action matches, an empty Decision stands in, and SelectedActionId and
            // CurrentFieldsCollection keep their previous values.
            Vm.CurrentAction = currentAction != null ? currentAction : new Decision();

            indexCheckBox = actionCollection.IndexOf((Decision)currentCheckBox.DataContext);
            // Remembered so the next selection can restore this border.
            previousCheckActionBorder = currentCheckActionBorder;

            // Must run after CurrentFieldsCollection is set, because the grid is built from it.
            CreateFieldsControl();
        }

        //Description : this function allows the distribution of the fields on the right and the left
        private void CreateFieldsControl()
        {
            // Adds the built grid, turns Start on, then lets IsButtonConfirmAvailable turn it off
            // again. The check must follow CreateControl because rightStackPanel is only assigned
            // inside it. The true must come first because the check can only clear the flag. For
            // example, an action with one empty mandatory text field ends with Start off, and one
            // with only optional fields ends with it on unless a field reports a validation error.
            FieldStackPanel.Children.Add(CreateControl(Vm.CurrentFieldsCollection));
            Vm.IsButtonStartEnable = true;
            IsButtonConfirmAvailable(rightStackPanel);
        }

        /// <summary>
        /// Two rows and two columns. Labels get an Auto-width column and controls a 2-star column
        /// that takes all remaining width. Both panels go into the second, star-height row;
        /// CreateControl places nothing in the Auto first row.
        /// </summary>
        private Grid CreateFieldsGrid()
        {
            var fieldsGrid = new Grid
            {
                Name = "FieldsGrid",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0, 10, 0, 0)
            };
            fieldsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            fieldsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            fieldsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            fieldsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            return fieldsGrid;
        }

        private StackPanel CreateLeftStackPanel()
        {
            // Holds the labels; the 10-unit side margins keep them off the grid edge and away from
            // the control column.
            var leftStackPanel = new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(10, 0, 10, 0)
            };
            return leftStackPanel;
        }

        private void CreateRightStackPanel()
        {
            // The panel is stored in rightStackPanel rather than returned, because ClearFields and
            // the mandatory checks need it later.
            rightStackPanel = new StackPanel
            {
                Name = "RightStackPanel",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0, 0, 10, 0)
            };
            // KeyDown bubbles, so Return pressed inside any control in this panel reaches
            // OnFieldPressEnter.
            rightStackPanel.KeyDown += OnFieldPressEnter;
        }

        private TextBlock CreateLeftTextBlock(DecisionField field)
        {
            // Builds the label for one field. The 23-unit height and 13-unit top margin set its
            // position beside the control in the other column.
            var leftTextBlock = new TextBlock
            {
                Height = 23,
                Text = field.Label
            };

            leftTextBlock.Margin = new Thickness(5, 13, 5, 0);

            // A tooltip with the description is attached only when Description is neither null nor
            // empty.
            if (field.Description != null && field.Description != string.Empty)
            {
                var tooltip = new ToolTip()
                {
                    Content = field.Description,
                    Foreground = new SolidColorBrush(Colors.White),
                };
                ToolTipService.SetToolTip(leftTextBlock, tooltip);
            }
            return leftTextBlock;
        }
        //Description : this is the main function and allow the distribution of the fiels on the stackpanel
        private Grid CreateControl(ObservableCollection<DecisionField> currentFieldsCollection)
        {
            // Builds the fields grid for one action. For each field, in order, it adds a label to
            // the left panel and one input control to the right panel. The control type depends on
            // DataType, FilterGuid, SelectListGuid, IsSelectListOnly and IsMultiselect. Validation
            // handlers are hooked only where the field is mandatory or, for text, has a field
            // mask. The loop index i becomes each control's tab index, so Tab follows the
            // collection order. Each mandatory field sets IsButtonStartEnable to false, and
            // CreateFieldsControl recomputes it afterwards.
            var fieldsGrid = CreateFieldsGrid();
            var leftStackPanel = CreateLeftStackPanel();
            CreateRightStackPanel();

            for (var i = 0; i < currentFieldsCollection.Count; i++)
            {
                var currentDecisionField = currentFieldsCollection[i];
                if (currentDecisionField.DataType == DesignService.DataTypeEnum.String || currentDecisionField.DataType == DesignService.DataTypeEnum.Date || currentDecisionField.DataType == DesignService.DataTypeEnum.Int)
                {
                    // Clearing FilterGuid writes into the shared DecisionField. After this,
                    // String, Date and Int fields are sorted by SelectListGuid alone in the test
                    // below, while other types keep their filter.
                    currentDecisionField.FilterGuid = (Guid.Empty);
                }
                var leftTextBlock = CreateLeftTextBlock(currentDecisionField);

                // Plain input branch: no filter, no select list, and not a Dimension. For example,
                // a String field with an empty SelectListGuid lands here. A Dimension field always
                // goes to the select-list branch, even with both GUIDs empty.
                if (currentDecisionField.FilterGuid == Guid.Empty &&
                    currentDecisionField.SelectListGuid == Guid.Empty &&
                    currentDecisionField.DataType != DesignService.DataTypeEnum.Dimension)
                {
                    UIElement rightControl = null;

                    // Int fields get a numeric box. Its LostFocus handler is attached for every
                    // Int field, mandatory or not; the value-change handler only for mandatory
                    // ones.
                    if (currentDecisionField.DataType == DesignService.DataTypeEnum.Int)
                    {
                        var numericBox = new NumericFieldTextBox(currentDecisionField)
                        {
                            TabIndex = i
                        };

                        if (currentDecisionField.IsMandatory)
                        {
                            numericBox.ValueStingChangeEvent += NftbValueStingChangeEvent;
                        }
                        numericBox.LostFocus += TbLostFocus;
                        rightControl = numericBox;
                    }
                    else if (currentDecisionField.DataType == DesignService.DataTypeEnum.String)
                    {
                        // String fields re-check the mandatory rule on each text change when
                        // mandatory. Only fields whose FieldMask has a non-empty FieldMaskGuid
                        // also re-check when focus leaves.
                        var fieldControl = new TextFieldControl(currentDecisionField, i,true);
                        if (currentDecisionField.IsMandatory)
                        {
                            fieldControl.TextChanged += CompBoxTextChanged;
                        }
                        if (currentDecisionField.FieldMask != null && currentDecisionField.FieldMask.FieldMaskGuid != Guid.Empty)
                        {
                            fieldControl.LostFocus += TbLostFocus;
                        }
                        rightControl = fieldControl;
                    }
                    else if (currentDecisionField.DataType == DesignService.DataTypeEnum.Date)
                    {
                        // Date fields listen to the picker's inner textbox for the mandatory
                        // check. The element placed in the panel is whatever createControl
                        // returns, not the DatePickerControl itself.
                        var dateControl = new DatePickerControl(currentDecisionField, i);
                        if (currentDecisionField.IsMandatory)
                        {
                            dateControl.textbox.TextChanged += CompBoxTextChanged;
                        }
                        rightControl = dateControl.createControl();
                    }
                    else
                    {
                        // Any other data type reaching this branch is handled as a text field with
                        // the same handlers as String.
                        var fieldControl = new TextFieldControl(currentDecisionField, i,true);
                        if (currentDecisionField.IsMandatory)
                        {
                            fieldControl.TextChanged += CompBoxTextChanged;
                        }
                        if (currentDecisionField.FieldMask != null && currentDecisionField.FieldMask.FieldMaskGuid != Guid.Empty)
                        {
                            fieldControl.LostFocus += TbLostFocus;
                        }
                        rightControl = fieldControl;
                    }

                    // Mandatory fields get a horizontal label row with a red asterisk after the
                    // label. The same block appears in both select-list paths below.
                    if (currentDecisionField.IsMandatory)
                    {
                        Vm.IsButtonStartEnable = false;
                        var newStackPanel = new StackPanel
                        {
                            HorizontalAlignment = HorizontalAlignment.Left,
                            Orientation = Orientation.Horizontal
                        };
                        newStackPanel.Children.Add(leftTextBlock);
                        newStackPanel.Children.Add(new TextBlock
                        {
                            Text = "*",
                            Height = 23,
                            Foreground = new SolidColorBrush(Colors.Red)
                        });
                        leftStackPanel.Children.Add(newStackPanel);
                    }
                    else
                    {
                        leftStackPanel.Children.Add(leftTextBlock);
                    }

                    // Label and control are added in the same pass, so the n-th entries of the two
                    // panels belong to the same field.
                    rightStackPanel.Children.Add(rightControl);
                }
                else //SelectlistControl
                {
                    // Select-list branch: the field has a filter or a select list, or is a
                    // Dimension.
                    UIElement rightControl = null;

                    // Select-list-only fields get a MultiControlCombo when multiselect and a
                    // ComboControl otherwise.
                    if (currentDecisionField.IsSelectListOnly)
                    {
                        if (currentDecisionField.IsMultiselect)
                        {
                            var items = new ObservableCollection<object>();
                            foreach(var a in currentDecisionField.SelectListValues)
                            {
                                items.Add(a);
                            }

                            // The combo receives the whole DecisionField; a mandatory one
                            // re-checks on each SelectElementEvent.
                            var multiControlCombo = new MultiControlCombo(currentDecisionField)
                            {
                                TabIndex = i,
                            };
                            if (currentDecisionField.IsMandatory)
                            {
                                multiControlCombo.SelectElementEvent += MucSelectElementEvent;
                            }

                            rightControl = multiControlCombo;
                        }
                        else if (!currentDecisionField.IsMultiselect)
                        {
                            // Single-select list; a mandatory field re-checks on SelectionChanged.
                            var comboControl = new ComboControl(currentDecisionField,i);
                            if (currentDecisionField.IsMandatory)
                            {
                                comboControl.SelectionChanged += UserListSelectionChanged;
                            }
                            rightControl = comboControl;
                        }
                        else
                        {
                            var fieldControl = new TextFieldControl(currentDecisionField, i,true);
                            if (currentDecisionField.IsMandatory)
                            {
                                fieldControl.TextChanged += CompBoxTextChanged;
                            }
                            if (currentDecisionField.FieldMask != null && currentDecisionField.FieldMask.FieldMaskGuid != Guid.Empty)
                            {
                                fieldControl.LostFocus += TbLostFocus;
                            }
                            rightControl = fieldControl;
                        }

                        if (currentDecisionField.IsMandatory)
                        {
                            Vm.IsButtonStartEnable = false;
                            var newStackPanel = new StackPanel
                            {
                                HorizontalAlignment = HorizontalAlignment.Left,
                                Orientation = Orientation.Horizontal
                            };
                            newStackPanel.Children.Add(leftTextBlock);
                            newStackPanel.Children.Add(new TextBlock
                            {
                                Text = "*",
                                Height = 23,
                                Foreground = new SolidColorBrush(Colors.Red)
                            });
                            leftStackPanel.Children.Add(newStackPanel);
                        }
                        else
                        {
                            leftStackPanel.Children.Add(leftTextBlock);
                        }

                        rightStackPanel.Children.Add(rightControl);
                    }
                    else
                    {
                        // Fields that are not select-list-only get a SelectListControl when
                        // single-select or a MultiControlCombo when multiselect, depending on data
                        // type.
                        if (!currentDecisionField.IsMultiselect)
                        {
                            if (currentDecisionField.DataType == DesignService.DataTypeEnum.String || currentDecisionField.DataType == DesignService.DataTypeEnum.Date || currentDecisionField.DataType == DesignService.DataTypeEnum.Int)
                            {
                                // The grid returned by SelectListControl.CreateControl is
                                // inspected, and its first child decides which handler is
                                // attached.
                                var autoCompleteBox = new SelectListControl(currentDecisionField, i);
                                var autoCompleteRightControl = autoCompleteBox.CreateControl();
                                if (currentDecisionField.IsMandatory)
                                {
                                    // Tests run in this order and the first match wins: numeric
                                    // box, text box, nested grid. A numeric box re-checks on focus
                                    // loss and on value change, the latter through
                                    // TaskForm_ValueStingChangeEvent. A text box re-checks on text
                                    // change, plus focus loss when masked, and a nested grid's
                                    // first child is treated as the text box. A non-mandatory
                                    // masked field only gets the focus-loss check.
                                    if (((((autoCompleteRightControl as Grid).Children)[0]) as NumericFieldTextBox) != null)
                                    {
                                        (((autoCompleteRightControl as Grid).Children)[0] as NumericFieldTextBox).LostFocus += TbLostFocus;
                                        (((autoCompleteRightControl as Grid).Children)[0] as NumericFieldTextBox).ValueStingChangeEvent += TaskForm_ValueStingChangeEvent;
                                    }
                                    else if (((((autoCompleteRightControl as Grid).Children)[0]) as TextBox) != null)
                                    {
                                        (((autoCompleteRightControl as Grid).Children)[0] as TextBox).TextChanged += CompBoxTextChanged;
                                        if (currentDecisionField.FieldMask != null && currentDecisionField.FieldMask.FieldMaskGuid != Guid.Empty)
                                        {
                                            (((autoCompleteRightControl as Grid).Children)[0] as TextBox).LostFocus += TbLostFocus;
                                        }
                                    }
                                    else if (((((autoCompleteRightControl as Grid).Children)[0]) as Grid) != null)
                                    {
                                        ((((((autoCompleteRightControl as Grid).Children)[0]) as Grid).Children)[0] as TextBox).TextChanged += CompBoxTextChanged;
                                    }
                                }
                                else if (currentDecisionField.FieldMask != null && currentDecisionField.FieldMask.FieldMaskGuid != Guid.Empty)
                                {
                                    (((autoCompleteRightControl as Grid).Children)[0] as TextBox).LostFocus += TbLostFocus;
                                }

                                rightControl = autoCompleteRightControl;
                            }
                            else if (currentDecisionField.DataType == DesignService.DataTypeEnum.External || currentDecisionField.DataType == DesignService.DataTypeEnum.Dimension || currentDecisionField.DataType == DesignService.DataTypeEnum.Payment)
                            {
                                // External, Dimension and Payment select lists get the same
                                // control with no handlers, so they never start a re-check
                                // themselves.
                                var autoCompleteBox = new SelectListControl(currentDecisionField, i);
                                var autoCompleteRightControl = autoCompleteBox.CreateControl();

                                rightControl = autoCompleteRightControl;
                            }
                            else
                            {
                                // Other data types fall back to a text field.
                                var fieldControl = new TextFieldControl(currentDecisionField, i,true);
                                if (currentDecisionField.IsMandatory)
                                {
                                    fieldControl.TextChanged += CompBoxTextChanged;
                                }
                                rightControl = fieldControl;
                            }
                        }
                        else if (currentDecisionField.IsMultiselect)
                        {
                            if (currentDecisionField.DataType == DesignService.DataTypeEnum.External || currentDecisionField.DataType == DesignService.DataTypeEnum.Dimension || currentDecisionField.DataType == DesignService.DataTypeEnum.Payment || currentDecisionField.DataType == DesignService.DataTypeEnum.String || currentDecisionField.DataType == DesignService.DataTypeEnum.Date || currentDecisionField.DataType == DesignService.DataTypeEnum.Int)
                            {
                                // Multiselect covers these six data types with a MultiControlCombo
                                // bound to the field.
                                var items = new ObservableCollection<object>();
                                foreach (var a in currentDecisionField.SelectListValues)
                                {
                                    items.Add(a);
                                }

                                var multiControlCombo = new MultiControlCombo(currentDecisionField)
                                {
                                    TabIndex = i,
                                };
                                if (currentDecisionField.IsMandatory)
                                {
                                    multiControlCombo.SelectElementEvent += MucSelectElementEvent;
                                }
                                rightControl = multiControlCombo;
                            }
                        }

                        // The same mandatory label row as in the other branches.
                        if (currentDecisionField.IsMandatory)
                        {
                            Vm.IsButtonStartEnable = false;
                            var newStackPanel = new StackPanel
                            {
                                HorizontalAlignment = HorizontalAlignment.Left,
                                Orientation = Orientation.Horizontal
                            };
                            newStackPanel.Children.Add(leftTextBlock);
                            newStackPanel.Children.Add(new TextBlock
                            {
                                Text = "*",
                                Height = 23,
                                Foreground = new SolidColorBrush(Colors.Red)
                            });
                            leftStackPanel.Children.Add(newStackPanel);
                        }
                        else
                        {
                            leftStackPanel.Children.Add(leftTextBlock);
                        }

                        // The right-hand entry is added in the same pass as the label above.
                        rightStackPanel.Children.Add(rightControl);
                    }
                }
            }

            // Both panels go into row 1: the controls into star column 1, the labels into Auto
            // column 0.
            rightStackPanel.SetValue(Grid.ColumnProperty, 1);
            rightStackPanel.SetValue(Grid.RowProperty, 1);
            leftStackPanel.SetValue(Grid.RowProperty, 1);
            leftStackPanel.SetValue(Grid.ColumnProperty, 0);

            // Left is added before right, so the right panel is Children[1] of the grid.
            // ClearFields and the confirm button's tree walk both depend on that index.
            fieldsGrid.Children.Add(leftStackPanel);
            fieldsGrid.Children.Add(rightStackPanel);

            return fieldsGrid;
        }
        /// <summary>
        /// Re-checks mandatory fields when a numeric or masked control loses focus. It sets Start
        /// on, finds the StackPanel holding the control (the parent chain depends on the control's
        /// shape), and passes it to IsButtonConfirmAvailable, which checks every control in that
        /// panel. If no shape below matches, no check runs and Start stays on.
        /// </summary>
        private void TbLostFocus(object sender, RoutedEventArgs e)
        {
            Vm.IsButtonStartEnable = true;
            var field = new StackPanel();
            if (sender is TextBox)
            {
                // The DataContext is taken to be a DecisionField. A select-list field that is not
                // select-list-only sits in a Grid inside the panel for String and Int, and one
                // Grid deeper for Date. Otherwise the parent type decides.
                if (!((sender as TextBox).DataContext as DecisionField).IsSelectListOnly)
                {
                    if (((sender as TextBox).DataContext as DecisionField).SelectListGuid != default(Guid))
                    {
                        if (((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.String || ((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Int)
                        {
                            field = (((sender as TextBox).Parent as Grid).Parent as StackPanel);
                            IsButtonConfirmAvailable(field);
                        }
                        else if (((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Date)
                        {
                            field = ((((sender as TextBox).Parent as Grid).Parent as Grid).Parent as StackPanel);
                            IsButtonConfirmAvailable(field);
                        }
                    }
                    else if ((sender as TextBox).Parent is Grid)
                    {
                        // The control is wrapped in a Grid that sits in the panel.
                        field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                        IsButtonConfirmAvailable(field);
                    }
                    else if ((sender as TextBox).Parent is StackPanel)
                    {
                        // The control sits directly in the panel.
                        field = ((sender as TextBox).Parent as StackPanel);
                        IsButtonConfirmAvailable(field);
                    }
                }
                else if ((sender as TextBox).Parent is Grid)
                {
                    field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                    IsButtonConfirmAvailable(field);
                }
                else if ((sender as TextBox).Parent is StackPanel)
                {
                    field = ((sender as TextBox).Parent as StackPanel);
                    IsButtonConfirmAvailable(field);
                }
            }
            else if (sender is AutoCompleteBox)
            {
                // An AutoCompleteBox sits in a Grid inside the panel.
                field = ((sender as AutoCompleteBox).Parent as Grid).Parent as StackPanel;
                IsButtonConfirmAvailable(field);
            }
        }
        /// <summary>
        /// On Return, closes the dropdown of the combo where the key was pressed. OriginalSource is
        /// the element inside the right panel that raised the key event. MultiControlCombo is
        /// tested before ComboBox, and each branch sets IsDropDownOpen to false only when it is
        /// open.
        /// </summary>
        private void OnFieldPressEnter(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (e.OriginalSource is MultiControlCombo)
                {
                    if ((e.OriginalSource as MultiControlCombo).IsDropDownOpen)
                    {
                        (e.OriginalSource as ComboBox).IsDropDownOpen = false;
                    }
                }
                else if (e.OriginalSource is ComboBox)
                {
                    if ((e.OriginalSource as ComboBox).IsDropDownOpen)
                    {
                        (e.OriginalSource as ComboBox).IsDropDownOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Passes value changes from a numeric box inside a SelectListControl to TaskForm_KeyDown.
        /// A Grid sender is treated as popup content: the code climbs to the Popup, then to its
        /// parent Grid, and uses that grid's first child as the box. The event args are passed as
        /// null.
        /// </summary>
        private void TaskForm_ValueStingChangeEvent(object sender)
        {
            if (sender is Grid)
            {
                TaskForm_KeyDown(((((sender as Grid).Parent as Popup).Parent as Grid).Children)[0],null);
            }
            else
            {
                TaskForm_KeyDown(sender,null);
            }
        }
        /// <summary>
        /// The same parent walk and re-check as TbLostFocus, run when a mandatory plain numeric box
        /// changes value, so Start is updated while the value changes as well as on focus loss.
        /// </summary>
        private void NftbValueStingChangeEvent(object sender)
        {
            Vm.IsButtonStartEnable = true;
            var field = new StackPanel();
            if (sender is TextBox)
            {
                if (!((sender as TextBox).DataContext as DecisionField).IsSelectListOnly)
                {
                    if (((sender as TextBox).DataContext as DecisionField).SelectListGuid != default(Guid))
                    {
                        if (((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.String || ((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Int)
                        {
                            field = (((sender as TextBox).Parent as Grid).Parent as StackPanel);
                            IsButtonConfirmAvailable(field);
                        }
                        else if (((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Date)
                        {
                            field = ((((sender as TextBox).Parent as Grid).Parent as Grid).Parent as StackPanel);
                            IsButtonConfirmAvailable(field);
                        }
                    }
                    else if ((sender as TextBox).Parent is Grid)
                    {
                        field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                        IsButtonConfirmAvailable(field);
                    }
                    else if ((sender as TextBox).Parent is StackPanel)
                    {
                        field = ((sender as TextBox).Parent as StackPanel);
                        IsButtonConfirmAvailable(field);
                    }
                }
                else if ((sender as TextBox).Parent is Grid)
                {
                    field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                    IsButtonConfirmAvailable(field);
                }
                else if ((sender as TextBox).Parent is StackPanel)
                {
                    field = ((sender as TextBox).Parent as StackPanel);
                    IsButtonConfirmAvailable(field);
                }
            }
            else if (sender is AutoCompleteBox)
            {
                field = ((sender as AutoCompleteBox).Parent as Grid).Parent as StackPanel;
                IsButtonConfirmAvailable(field);
            }
        }
        /// <summary>
        /// Sets Start on, then re-checks only for an Int select-list field that is not
        /// select-list-only, whose box sits in a Grid inside the panel. For any other sender Start
        /// just stays on. e is never read, so callers may pass null.
        /// </summary>
        private void TaskForm_KeyDown(object sender, KeyEventArgs e)
        {
            Vm.IsButtonStartEnable = true;
            var field = new StackPanel();
            if (sender is TextBox && !((sender as TextBox).DataContext as DecisionField).IsSelectListOnly)
            {
                if(((sender as TextBox).DataContext as DecisionField).SelectListGuid != default(Guid) && ((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Int)
                {
                    field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                    IsButtonConfirmAvailable(field);
                }
            }
        }
        /// <summary>
        /// A MultiControlCombo sits directly in the right panel, so its parent is the panel to
        /// re-check.
        /// </summary>
        private void MucSelectElementEvent(object sender)
        {
            Vm.IsButtonStartEnable = true;
            var field = (sender as MultiControlCombo).Parent as StackPanel;
            IsButtonConfirmAvailable(field);
        }
        /// <summary>
        /// Selection changes on a mandatory combo re-check the panel that holds it.
        /// </summary>
        private void UserListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Vm.IsButtonStartEnable = true;
            var field = (sender as ComboBox).Parent as StackPanel;
            IsButtonConfirmAvailable(field);
        }

        /// <summary>
        /// Public way to recompute Start from outside the form. It acts only when a view model with
        /// a field collection exists and some action in ActionsToDisplay has IsSelected true; then
        /// it sets Start on and re-checks rightStackPanel. With no selected action the flag is left
        /// unchanged.
        /// </summary>
        public void DefaulConfirmButtontAvailable()
        {
            if (Vm != null && Vm.CurrentFieldsCollection != null)
            {
                var selectedAction =
                    Vm.ActionsToDisplay.Select(x => x)
                    .Where(x => x.IsSelected == true).FirstOrDefault();

                if (selectedAction != null)
                {
                    Vm.IsButtonStartEnable = true;
                    IsButtonConfirmAvailable(rightStackPanel);
                }
            }
        }

        //Description : verification of mandatory fields
        private void IsButtonConfirmAvailable(StackPanel container)
        {
            // Turns Start off when a mandatory control in container lacks a usable value. It never
            // turns the flag on, so every caller sets IsButtonStartEnable to true first. Children
            // are tested in order; the first failing mandatory control clears the flag and stops
            // the loop. Non-mandatory controls and unrecognised element types are skipped.
            // CheckValidationFields runs afterwards in every case.
            foreach (UIElement field in container.Children)
            {
                if (field is NumericFieldTextBox)
                {
                    // Numeric boxes need non-empty text, and StringValue must parse as int when
                    // DecimalPlace is 0 or as decimal otherwise, in the current culture. For
                    // example, with DecimalPlace 0 a StringValue of 12 passes and 12.5 fails.
                    var tb = field as NumericFieldTextBox;
                    var df = tb.DataContext as DecisionField;
                    if (df != null && df.IsMandatory)
                    {
                        if (!string.IsNullOrEmpty(tb.Text))
                        {
                            if (tb.DecimalPlace == 0)
                            {
                                int valueVerif;
                                if (int.TryParse(tb.StringValue, out valueVerif)) { continue; }
                                Vm.IsButtonStartEnable = false;
                                break;
                            }
                            else
                            {
                                decimal valueVerif;
                                if (decimal.TryParse(tb.StringValue, out valueVerif)) { continue; }
                                Vm.IsButtonStartEnable = false;
                                break;
                            }
                        }
                        else
                            Vm.IsButtonStartEnable = false;
                        // Reached only with empty text, after Start has been set off.
                        break;
                    }
                }
                else if (field is TextFieldControl)
                {
                    // Text fields pass with any non-empty text; no format is checked here.
                    var tb = field as TextFieldControl;
                    if (tb.DataContext is DecisionField && ((DecisionField)tb.DataContext).IsMandatory)
                    {
                        if (!string.IsNullOrEmpty(tb.Text)) { continue; }
                        Vm.IsButtonStartEnable = false;
                        break;
                    }
                }
                else if (field is MultiControlCombo)
                {
                    // Multiselect combos pass with at least one selected item. This test comes
                    // before the ComboBox test, so those combos are handled here.
                    var tb = field as MultiControlCombo;
                    if (tb.DataContext is DecisionField && ((DecisionField)tb.DataContext).IsMandatory)
                    {
                        if (tb.SelectedCollection.Count > 0) { continue; }
                        Vm.IsButtonStartEnable = false;
                        break;
                    }
                }
                else if (field is ComboBox)
                {
                    // Single combos are judged by the bound DecisionField.Value being non-null,
                    // not by the combo's own selection.
                    if ((field as ComboBox).DataContext is DecisionField && ((DecisionField)(field as ComboBox).DataContext).IsMandatory)
                    {
                        if (((DecisionField)(field as ComboBox).DataContext).Value != null) { continue; }
                        Vm.IsButtonStartEnable = false;
                        break;
                    }
                }
                else if (field is Grid)
                {
                    // Composite controls are judged only by their first child: a text, numeric or
                    // date box, or a nested Grid whose first child is a date box.
                    var actualgrid = field as Grid;
                    if ((actualgrid.Children)[0] is TextFieldControl)
                    {
                        var tb = actualgrid.Children[0] as TextFieldControl;
                        if (tb.DataContext is DecisionField && ((DecisionField)tb.DataContext).IsMandatory)
                        {
                            if (!string.IsNullOrEmpty(tb.Text)) { continue; }
                            Vm.IsButtonStartEnable = false;
                            break;
                        }
                    }
                    else if ((actualgrid.Children)[0] is NumericFieldTextBox)
                    {
                        var tb = (actualgrid.Children)[0] as NumericFieldTextBox;
                        var df = tb.DataContext as DecisionField;
                        if (df != null && df.IsMandatory)
                        {
                            if (!string.IsNullOrEmpty(tb.Text))
                            {
                                if (tb.DecimalPlace == 0)
                                {
                                    int valueVerif;
                                    if (int.TryParse(tb.StringValue, out valueVerif)) { continue; }
                                    Vm.IsButtonStartEnable = false;
                                    break;
                                }
                                else
                                {
                                    decimal valueVerif;
                                    if (decimal.TryParse(tb.StringValue, out valueVerif)) { continue; }
                                    Vm.IsButtonStartEnable = false;
                                    break;
                                }
                            }
                            else
                                Vm.IsButtonStartEnable = false;
                            break;
                        }
                    }
                    else if ((actualgrid.Children)[0] is DateTextBox)
                    {
                        var tb = (actualgrid.Children)[0] as DateTextBox;
                        if (tb.DataContext is DecisionField && ((DecisionField)tb.DataContext).IsMandatory)
                        {
                            if (!string.IsNullOrEmpty(tb.Text))
                            {
                                // Mask placeholder underscores are removed before parsing, so only
                                // typed characters and separators reach DateTime.TryParse, which
                                // uses the current culture.
                                var valueVerif = tb.Text.Replace("_", string.Empty);
                                DateTime valueVerifDate;
                                if (DateTime.TryParse(valueVerif, out valueVerifDate)) { continue; }
                                Vm.IsButtonStartEnable = false;
                                break;
                            }
                            else
                                Vm.IsButtonStartEnable = false;
                            break;
                        }
                    }
                    else if ((actualgrid.Children)[0] is Grid)
                    {
                        // Two Grid levels down, as in the select-list Date layout; only a
                        // DateTextBox is checked here.
                        var actualgrid2 = (actualgrid.Children)[0] as Grid;
                        if ((actualgrid2.Children)[0] is DateTextBox)
                        {
                            var tb = (actualgrid2.Children)[0] as DateTextBox;
                            if (tb.DataContext is DecisionField && ((DecisionField)tb.DataContext).IsMandatory)
                            {
                                if (!string.IsNullOrEmpty(tb.Text))
                                {
                                    var valueVerif = tb.Text.Replace("_", string.Empty);
                                    DateTime valueVerifDate;
                                    if (DateTime.TryParse(valueVerif, out valueVerifDate)) { continue; }
                                    Vm.IsButtonStartEnable = false;
                                    break;
                                }
                                else
                                    Vm.IsButtonStartEnable = false;
                                break;
                            }
                        }
                    }

                }
            }
            // Runs even after an early break, so a validation error on any field keeps Start off
            // even when every mandatory control is filled.
            CheckValidationFields();
        }
        /// <summary>
        /// Clears Start when any field in CurrentFieldsCollection has HasValidationError set. Like
        /// IsButtonConfirmAvailable it only turns the flag off, and it reads Vm without a null
        /// check.
        /// </summary>
        private void CheckValidationFields()
        {
            foreach (var processField in Vm.CurrentFieldsCollection)
            {
                if (processField.HasValidationError)
                {
                    Vm.IsButtonStartEnable = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Public text-change handler for mandatory text, date and select-list text boxes. It uses
        /// the same parent walk and re-check as TbLostFocus, so Start is updated on every text
        /// change.
        /// </summary>
        public void CompBoxTextChanged(object sender, RoutedEventArgs e)
        {
            Vm.IsButtonStartEnable = true;
            var field = new StackPanel();
            if (sender is TextBox)
            {
                if (!((sender as TextBox).DataContext as DecisionField).IsSelectListOnly)
                {
                    if (((sender as TextBox).DataContext as DecisionField).SelectListGuid != default(Guid))
                    {
                        if (((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.String || ((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Int)
                        {
                            field = (((sender as TextBox).Parent as Grid).Parent as StackPanel);
                            IsButtonConfirmAvailable(field);
                        }
                        else if (((sender as TextBox).DataContext as DecisionField).DataType == DesignService.DataTypeEnum.Date)
                        {
                            field = ((((sender as TextBox).Parent as Grid).Parent as Grid).Parent as StackPanel);
                            IsButtonConfirmAvailable(field);
                        }
                    }
                    else if ((sender as TextBox).Parent is Grid)
                    {
                        field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                        IsButtonConfirmAvailable(field);
                    }
                    else if ((sender as TextBox).Parent is StackPanel)
                    {
                        field = ((sender as TextBox).Parent as StackPanel);
                        IsButtonConfirmAvailable(field);
                    }
                }
                else if ((sender as TextBox).Parent is Grid)
                {
                    field = ((sender as TextBox).Parent as Grid).Parent as StackPanel;
                    IsButtonConfirmAvailable(field);
                }
                else if ((sender as TextBox).Parent is StackPanel)
                {
                    field = ((sender as TextBox).Parent as StackPanel);
                    IsButtonConfirmAvailable(field);
                }
            }
            else if (sender is AutoCompleteBox)
            {
                field = ((sender as AutoCompleteBox).Parent as Grid).Parent as StackPanel;
                IsButtonConfirmAvailable(field);
            }

        }

        /// <summary>
        /// Public reset that can also serve as a click handler. ClearFields runs, then Center
        /// replaces the Stretch alignment that ClearFields set, giving the empty state its centred
        /// layout.
        /// </summary>
        public void CleanForm(object sender, RoutedEventArgs e)
        {
            ClearFields();
            FieldStackPanel.VerticalAlignment = VerticalAlignment.Center;
            FieldStackPanel.HorizontalAlignment = HorizontalAlignment.Center;
        }

        /// <summary>
        /// Confirm rebuilds CurrentAction.Fields from the controls now in the right-hand panel, in
        /// panel order. Text boxes, autocomplete boxes and list boxes copy their text or selection
        /// into Value; multiselect combos fill MultiValue. Other controls add their DecisionField
        /// unchanged.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Any exception ends collection at the point where it happens and its message is shown.
            // The fields gathered up to then stay in CurrentAction.Fields, and the button is still
            // disabled below.
            try
            {
                //Gets the StackPanel containing the fields.
                var actualStackPanel = (((((((FormGrid.Children[1] as Border)).Child as ScrollViewer)).
                                        Content as StackPanel).Children[1] as Grid).Children[1] as StackPanel);

                //Requests initialize
                Vm.CurrentAction.Fields = new ObservableCollection<DecisionField>();

                // The path above depends on the XAML layout, with the fields grid as the second
                // child of that StackPanel and the right panel as the grid's second child. Type
                // tests run in order, so MultiControlCombo is caught before ComboBox and
                // NumericFieldTextBox before TextBox.
                foreach (var item in actualStackPanel.Children)
                {
                    if (item is MultiControlCombo)
                    {
                        var control = (item as MultiControlCombo).DataContext as DecisionField;
                        var lexternalEntity = new List<DesignService.ExternalEntity>();

                        // The foreach casts each selected item to string, and each becomes an
                        // ExternalEntity of the field's ValueExternalEntityType. For example, two
                        // selected names give a MultiValue list of two entities of that type.
                        foreach (string i in (item as MultiControlCombo).SelectedCollection)
                        {
                            lexternalEntity.Add(new DesignService.ExternalEntity() { Name = i, EntityType = control.ValueExternalEntityType});
                        }
                        control.MultiValue = lexternalEntity;

                        Vm.CurrentAction.Fields.Add(control);
                    }
                    else if (item is NumericFieldTextBox)
                    {
                        // Numeric boxes add their field without writing Value here.
                        Vm.CurrentAction.Fields.Add((item as NumericFieldTextBox).DataContext as DecisionField);
                    }
                    else if (item is TextBox)
                    {
                        // Plain text boxes copy their Text into Value before the field is added.
                        var df = (item as TextBox).DataContext as DecisionField;
                        df.Value = (item as TextBox).Text;
                        Vm.CurrentAction.Fields.Add((item as TextBox).DataContext as DecisionField);
                    }
                    else if (item is Grid)
                    {
                        // Composite controls: a child Grid contributes its first child's
                        // DecisionField when that child is a TextBox, and a direct TextBox child
                        // contributes its own. Neither copies text into Value here.
                        var actualgrid = item as Grid;
                        foreach (var test3 in actualgrid.Children)
                        {
                            if (test3 is Grid)
                            {
                                if (((test3 as Grid).Children)[0] is TextBox)
                                {
                                    var testBox2 = ((test3 as Grid).Children)[0] as TextBox;
                                    var testfield2 = testBox2.DataContext as DecisionField;

                                    Vm.CurrentAction.Fields.Add(testfield2);
                                }
                            }
                            else if (test3 is TextBox)
                            {
                                var testBox2 = (test3 as TextBox);
                                var testfield2 = testBox2.DataContext as DecisionField;

                                Vm.CurrentAction.Fields.Add(testfield2);
                            }
                        }
                    }
                    else if (item is StackPanel) //case of field with guid != empty
                    {
                        // Nested panels: only AutoCompleteBox controls in Grids of the first inner
                        // StackPanel are collected, each with its Text copied into Value.
                        var actualitem = item as StackPanel;
                        foreach (var actualgrid in (actualitem.Children[0] as StackPanel).Children)
                        {
                            if (actualgrid is Grid)
                            {
                                foreach (var fieldUnique in (actualgrid as Grid).Children)
                                {
                                    if (fieldUnique is AutoCompleteBox)
                                    {
                                        var changeValue = (fieldUnique as AutoCompleteBox).DataContext as DecisionField;
                                        changeValue.Value = (fieldUnique as AutoCompleteBox).Text;
                                        Vm.CurrentAction.Fields.Add((fieldUnique as AutoCompleteBox).DataContext as DecisionField);
                                    }
                                }
                            }
                        }
                    }
                    else if (item is ListBox)
                    {
                        // Each item is cast to UserModel; only checked users go into the new
                        // collection stored as Value.
                        var lb = item as ListBox;
                        var df = lb.DataContext as DecisionField;
                        ObservableCollection<object> ls = new ObservableCollection<object>();
                        foreach (var user in lb.ItemsSource)
                        {
                            if ((user as UserModel).IsChecked)
                            {
                                ls.Add(user);
                            }
                        }
                        df.Value = ls;
                        Vm.CurrentAction.Fields.Add(df);
                    }
                    else if (item is ComboBox)
                    {
                        // Adds the field without reading the combo's selection.
                        var cb = item as ComboBox;
                        var df = cb.DataContext as DecisionField;
                        Vm.CurrentAction.Fields.Add(df);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // A later re-check, such as a field edit or DefaulConfirmButtontAvailable, is the only
            // way to turn Start back on.
            if (Vm != null)
                Vm.IsButtonStartEnable = false;
        }

        /// <summary>
        /// Hides an action's info tooltip when its button loses focus. Both IsOpen and Visibility
        /// are reset; InfoClick sets Visibility back.
        /// </summary>
        private void InfoLostFocus(object sender, RoutedEventArgs e)
        {
            var bt = (sender as Button);
            var actualToolTipInfo = (bt.GetValue(ToolTipService.ToolTipProperty) as ToolTip);

            if (actualToolTipInfo != null)
            {
                actualToolTipInfo.IsOpen = false;
                actualToolTipInfo.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Toggles the tooltip on each click, but only for a Decision with a non-null Description.
        /// Visible is restored because InfoLostFocus collapses it.
        /// </summary>
        private void InfoClick(object sender, RoutedEventArgs e)
        {
            var bt = (sender as Button);
            var field = (bt.DataContext as Decision);
            if (field != null)
            {
                if (field.Description != null)
                {
                    var actualToolTipInfo = (bt.GetValue(ToolTipService.ToolTipProperty) as ToolTip);

                    actualToolTipInfo.IsOpen = !actualToolTipInfo.IsOpen;
                    actualToolTipInfo.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// On every resize, binds ArrowText's MaxHeight and MaxWidth to BorderFields' actual size
        /// by element name, so the text cannot grow past the fields border. The bindings are
        /// recreated on each size change.
        /// </summary>
        private void TaskFormUserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var divWidth = new System.Windows.Data.Binding() { ElementName = "BorderFields", Path = new PropertyPath("ActualWidth") };
            var divHeight = new System.Windows.Data.Binding() { ElementName = "BorderFields", Path = new PropertyPath("ActualHeight") };

            ArrowText.SetBinding(MaxHeightProperty, divHeight);
            ArrowText.SetBinding(MaxWidthProperty, divWidth);
        }
    }
}
