/*
 * Shows a DecisionField as a drop-down that is bound two-way to the field's Value. The constructor
 * may refresh the field's select list from the server and copies the list into the items. It then
 * sets the field's Value to the matching list item, or to null. On selection change, the chosen
 * item is rejected for date and numeric data types when its Name does not parse. OnKeyDown wraps
 * Up and Down navigation around the list and closes the drop-down on Enter. The public context
 * field carries the same field to the handlers after construction.
 */
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.Bpw.DataContracts;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    /// <summary>
    /// Drop-down control for a decision field
    /// </summary>
    public class ComboControl : ComboBox
    {
        /// <summary>
        /// Creates the drop-down and loads its selectable values
        /// </summary>
        /// <param name="field">Field shown by the control</param>
        /// <param name="tabIndex">Tab index of the control</param>
        public ComboControl(DecisionField field, int tabIndex)
        {
            this.HorizontalAlignment = HorizontalAlignment.Stretch;
            context = field;
            DataContext = context;
            ObservableCollection<SelectListItem> sChoiceValues = new ObservableCollection<SelectListItem>();
            Style = Application.Current.Resources["ComboBoxGroupingItems"] as Style;

            // The server is asked for items only when a filter or select list is set, or for
            // grouping data. In all other cases the field's existing SelectListValues are used as
            // they are.
            if (context.FilterGuid != Guid.Empty
                || context.SelectListGuid != Guid.Empty
                || field.DataType == DataTypeEnum.DWGroupingInfo)
            {

                // AdditionalParameter must have an integer string form, or int.Parse throws here.
                BpwSelectList dwSelectList = BpWfServer.GetBpwSelectList(Global.CurrentSession.LoginToken, field.DataType, context.FilterGuid, context.SelectListGuid, int.Parse(field.AdditionalParameter.ToString()), -1);
                // A null result or null Items keeps the previously held SelectListValues.
                if (dwSelectList != null && dwSelectList.Items != null)
                {
                    context.SelectListValues = dwSelectList.Items;
                }
            }
            Height = 28;
            // SelectListValues must be non-null here, whether fetched or preset.
            foreach (SelectListItem item in context.SelectListValues)
            {
                sChoiceValues.Add(item);
            }
            Margin = new System.Windows.Thickness(0, 3, 3, 4);
            ItemsSource = sChoiceValues;
            IsEnabled = true;
            TabIndex = tabIndex;

            //Set the value of Selected item
            SelectListItem item1 = null;
            if (field.Value != null)
            {
                if (field.Value is SelectListItem)
                {
                    // A SelectListItem value is matched by exact Name; a string value is matched
                    // case-insensitively below.
                    item1 = context.SelectListValues.FirstOrDefault(x => x.Name.ToString() == (field.Value as SelectListItem).Name.ToString());
                }
                else if (field.Value is string)
                {
                    item1 = context.SelectListValues.FirstOrDefault(x => x.Name.ToString().ToLower() == field.Value.ToString().ToLower());
                }
            }

            var binding = new Binding("Value") { Mode = BindingMode.TwoWay };
            DisplayMemberPath = "Name";
            SetBinding(SelectedValueProperty, binding);
            this.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);
            // Value is replaced with the matched list item, or with null when nothing matched or
            // Value had another type.
            field.Value = item1;
            MaxDropDownHeight = 70;
        }

        private void ComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedValue, including the one left by the resets below, needs no check.
            if ((sender as ComboBox).SelectedValue != null)
            {
                //Handle date type for custom table fields
                if (context.DataType == DataTypeEnum.DWDate)
                {
                    DateTime date;
                    // For date fields the item's Name must parse as a DateTime. Otherwise both the
                    // field value and the selection are cleared.
                    if (DateTime.TryParse(((sender as ComboBox).SelectedValue as SelectListItem).Name.ToString(), out date) == false)
                    {
                        (DataContext as DecisionField).Value = null;
                        this.SelectedIndex = -1;
                        return;
                    }
                }

                //Handle number types for custom table fields
                else if (context.DataType == DataTypeEnum.DWSelectListNumericFlex)
                {

                    // An AdditionalParameter of 0 requires an integer Name, and any other value
                    // accepts decimals. For example, "3.5" is rejected only in the first case.
                    if (int.Parse(context.AdditionalParameter.ToString()) == 0)
                    {
                        int number;
                        if (int.TryParse(((sender as ComboBox).SelectedValue as SelectListItem).Name.ToString(), out number) == false)
                        {
                            (DataContext as DecisionField).Value = null;
                            this.SelectedIndex = -1;
                            return;
                        }
                    }
                    else
                    {
                        decimal number;
                        if (decimal.TryParse(((sender as ComboBox).SelectedValue as SelectListItem).Name.ToString(), out number) == false)
                        {
                            (DataContext as DecisionField).Value = null;
                            this.SelectedIndex = -1;
                            return;
                        }
                    }
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {


            // On Enter, the item at SelectedIndex is re-assigned, the default handling runs, and
            // the drop-down closes.
            if (e.Key == Key.Return)
            {
                if (this.SelectedIndex != -1)
                {
                    this.SelectedItem = (ItemsSource as IList)[this.SelectedIndex];
                }

                // Close the DropDown when the enter key is pressed
                base.OnKeyDown(e);
                IsDropDownOpen = false;
                // Leaving Handled false lets the Enter key keep routing to other handlers.
                e.Handled = false; // to give the event also to the sender, not only the selected collection control
            }
            else
            {

                if ((e.Key == Key.Up))
                {
                    // Up wraps from no selection or the first item to the last item. For example,
                    // with 4 items, index 0 moves to index 3.
                    if (this.SelectedIndex == -1 || this.SelectedIndex == 0)
                    {
                        if ((ItemsSource as IList).Count != 0)
                        {
                            this.SetValue(SelectedItemProperty, (ItemsSource as IList)[this.Items.Count - 1]);
                        }
                    }
                    else
                    {
                        this.SetValue(SelectedItemProperty, (ItemsSource as IList)[this.SelectedIndex - 1]);
                    }
                    // Marking the event handled stops the base ComboBox from moving the selection
                    // a second time.
                    e.Handled = true;
                }
                else if ((e.Key == Key.Down))
                {
                    // Down moves from no selection, or from the last item, to index 0, and
                    // otherwise moves to the next index. For example, with 4 items, index 3 moves
                    // to index 0.
                    if (this.SelectedIndex == -1)
                    {
                        if ((ItemsSource as IList).Count != 0)
                        {
                            this.SetValue(SelectedItemProperty, (ItemsSource as IList)[0]);
                        }
                    }
                    else if (this.SelectedIndex == Items.Count - 1)
                    {
                        if ((ItemsSource as IList).Count != 0)
                        {
                            this.SetValue(SelectedItemProperty, (ItemsSource as IList)[0]);
                        }
                    }
                    else if ((ItemsSource as IList).Count != 0)
                    {
                        this.SetValue(SelectedItemProperty, (ItemsSource as IList)[this.SelectedIndex + 1]);
                    }
                    e.Handled = true;
                }
                else
                {
                    // Keys other than Enter, Up and Down keep the default ComboBox behavior.
                    base.OnKeyDown(e);
                }
            }
        }

        public DecisionField context;
    }
}
