/*
 * Wraps a ListBox in a Grid. The constructor builds a VM from the given collection and field,
 * makes it the Grid's DataContext, and adds a ListBox that lists the VM's UserModel wrappers.
 */
using RalviVik.BusinessProcessWorkflow.Designer.Model.TaskList;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class MultiUsersControl
    {
        public Grid gridControl;

        public VM viewModel;

        public ListBox control;

        public MultiUsersControl(ObservableCollection<object> collection, DecisionField field)
        {
            gridControl = new Grid();
            viewModel = new VM(collection, field);
            gridControl.DataContext = viewModel;
            gridControl.Children.Add(createControl());
        }

        public UIElement createControl()
        {
            Binding selectedItemsTextBinding = new Binding();
            selectedItemsTextBinding.Path = new PropertyPath("DataContext.SelectedItemsText");
            selectedItemsTextBinding.ElementName = "LayoutRoot";
            selectedItemsTextBinding.Mode = BindingMode.TwoWay;

            // The ListBox's own DataContext overrides the VM it would inherit from the Grid, so
            // bindings inside it resolve against the DecisionField, while ItemsSource is set
            // directly to the wrappers.
            control = new ListBox() { DataContext = viewModel.Field, ItemsSource = viewModel.MultiselectionColl };

            return control;
        }
    }
}
