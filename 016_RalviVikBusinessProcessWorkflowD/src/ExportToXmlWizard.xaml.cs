/*
 * Runs a two-list dialog for choosing which variables to export to XML. The left list box starts
 * with the variables from the inherited AllVariables. The right list box shows the chosen ones,
 * which are mirrored in the Selected dependency property. Double-clicks or buttons move one item
 * at a time, and every move rebuilds both lists from fresh collections. When the export button is
 * clicked, the chosen items are written into the workflow ModelItem (the DataContext), and the XML
 * path picked in a save-file dialog is stored there too. Validation errors on the form are counted
 * so that Save stays disabled while any error remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using RalviVik.Activities;
using System.Activities.Presentation.Model;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for ExportToXmlWizard.xaml
    /// </summary>
    public partial class ExportToXmlWizard : DWDesignerDialog
    {

        /// <summary>
        /// Backs Selected; the move methods assign it a new ArrayList instead of editing the stored
        /// one, so the property gets a new reference.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register("Selected", typeof(System.Collections.ArrayList), typeof(ExportToXmlWizard), new UIPropertyMetadata());
        public static readonly DependencyProperty ItemsForSelectionProperty = DependencyProperty.Register("ItemsForSelection", typeof(System.Collections.ArrayList), typeof(ExportToXmlWizard), new UIPropertyMetadata());

        private CompositeCollection dataList;
        private CompositeCollection selectedDataList;
        /// <summary>
        /// Number of validation errors currently active; it goes up on Added and down on removal in
        /// OnValidationError.
        /// </summary>
        private int errorsCount;

        public ArrayList Selected
        {
            get { return ((ArrayList)(base.GetValue(SelectedProperty))); }
            set { base.SetValue(SelectedProperty, value); }
        }

        protected IEnumerable<object> ItemsForSelection
        {
            get { return ((IEnumerable<object>)(base.GetValue(ItemsForSelectionProperty))); }
            set { base.SetValue(ItemsForSelectionProperty, value); }
        }

        /// <summary>
        /// Keeps the variable collection in dataList and returns it so the constructor can bind it
        /// to the left list box.
        /// </summary>
        private CompositeCollection LoadData()
        {
            dataList = AllVariables;
            return dataList;
        }

        /// <summary>
        /// InitializeComponent must run first, because testLB, ctrSelected and btnSave only exist
        /// after it does.
        /// </summary>
        public ExportToXmlWizard(WorkflowVM wfvm)
            : base(wfvm)
        {

            InitializeComponent();
            testLB.ItemsSource = LoadData();

            testLB.DisplayMemberPath = "DisplayName";
            selectedDataList = new CompositeCollection();

            testLB.MouseDoubleClick += new MouseButtonEventHandler(testLB_MouseDoubleClick);
            ctrSelected.MouseDoubleClick += new MouseButtonEventHandler(ctrSelected_MouseDoubleClick);
            Loaded += new RoutedEventHandler(ExportToXmlWizard_Loaded);


            // Starts with nothing chosen, which matches the empty right list box.
            Selected = new System.Collections.ArrayList();
            Title = Globals.ExportToXmlName;

            // A read-only workflow opens with Save disabled.
            btnSave.IsEnabled = !wfvm.IsReadOnly;
        }

        void ExportToXmlWizard_Loaded(object sender, RoutedEventArgs e)
        {
        }

        void ctrSelected_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The guard matters because a double-click on empty space leaves SelectedIndex at -1,
            // and MoveFromRightToLeft would then call RemoveAt(-1) and throw.
            if (ctrSelected.SelectedIndex > -1)
            {
                MoveFromRightToLeft(false);
            }
        }

        void testLB_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (testLB.SelectedIndex > -1)
            {
                MoveFromLeftToRight(false);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Copies the right list box's current items into a new ArrayList and stores it under
        /// Globals.AssignToEntries on the model item, then asks for the target file.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            // The doubled backslashes in the literal make a UNC root for the local machine; on a
            // machine named PC1 the dialog starts at \\PC1.
            string indir = "\\\\"+Environment.MachineName;
            sfd.InitialDirectory = indir;

            ArrayList a = new ArrayList();
            
            for(int i = 0; i < ctrSelected.Items.Count; i++)
            {         
                a.Add(ctrSelected.Items[i]);
            }

            (DataContext as ModelItem).Properties[Globals.AssignToEntries].SetValue(a);

            sfd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";

            // The XmlFilePath property is updated only on OK; the entries above were already
            // stored even if the user cancels here.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                (DataContext as ModelItem).Properties[Globals.XmlFilePath].SetValue(sfd.FileName);
            }
           
        }

        /// <summary>
        /// Takes a snapshot of the left items, removes the selected one and appends it to the end
        /// of a copy of Selected. Then both list boxes are rebound to the new lists.
        /// </summary>
        private void MoveFromLeftToRight(bool AllOrNot)
        {
            List<object> newLeft = new List<object>();
            ArrayList newRight = new ArrayList(Selected);

            if (AllOrNot == false)
            {
                for (int i = 0; i < testLB.Items.Count; i++)
                {
                    newLeft.Add(testLB.Items[i]);
                }

                // With left items [A, B, C] and B selected (index 1), the left list becomes [A, C]
                // and B goes to the end of the right list.
                newLeft.RemoveAt(testLB.SelectedIndex);
                newRight.Add(testLB.SelectedItem);
                Selected = newRight;
            }

            else
            {
                for (int i = 0; i < ctrSelected.Items.Count; i++)
                {
                    newLeft.Add(ctrSelected.Items[i]);
                }
            }

            // Assigning a list source to the control
            // Forcing the control regenerate its items
            RefreshDataBinding(newLeft, testLB);

            // Assigning a list source to the control
            // Forcing the control regenerate its items
            RefreshDataBindingArr(newRight, ctrSelected);
        }

        /// <summary>
        /// Moves the item selected on the right back to the end of the left list. With true, it
        /// instead moves every left item to the end of the chosen list and empties the left list,
        /// which is what SelectAll_Click uses.
        /// </summary>
        private void MoveFromRightToLeft(bool AllOrNot)
        {
            ArrayList copyOfSelected = new ArrayList(Selected);
          
            List<object> newLeft = new List<object>();

            // Adding data to the existing collection
            for (int i = 0; i < testLB.Items.Count; i++)
            {
                newLeft.Add(testLB.Items[i]);
            }

            // Deselect one item
            if (!AllOrNot)
            {
                // Indexing Selected by ctrSelected.SelectedIndex relies on the right list box
                // always being bound to the same list that Selected holds, so their order matches.
                copyOfSelected.RemoveAt(ctrSelected.SelectedIndex);
                newLeft.Add(ctrSelected.SelectedItem);
                Selected = copyOfSelected;
            }

            // Select all
            else
            {
                for (int i = 0; i < testLB.Items.Count; i++)
                {
                    copyOfSelected.Add(testLB.Items[i]);
                }
                newLeft.Clear();
                Selected = copyOfSelected;
            }


            // Assigning a list source to the control
            // Forcing the control regenerate its items
            RefreshDataBinding(newLeft, testLB);

            // Assigning a list source to the control
            // Forcing the control regenerate its items
            RefreshDataBindingArr(copyOfSelected, ctrSelected);

        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            MoveFromRightToLeft(true);
        }

        private void DeSelectAll_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (testLB.SelectedIndex > -1)
            {
                MoveFromLeftToRight(false);
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (ctrSelected.SelectedIndex > -1)
            {
                MoveFromRightToLeft(false);
            } 
        }

        private void RefreshDataBinding(List<object> itemsSrc, ListBox target)
        {
            // ItemsSource must be set to null before Items.Clear, since WPF throws when Items is
            // changed while an ItemsSource is set. Binding a new list forces the items to be
            // regenerated, because a plain list does not send change notices.
            target.ItemsSource = null;
            target.Items.Clear();
            target.ItemsSource = itemsSrc;
            target.DisplayMemberPath = "DisplayName";
        }

        private void RefreshDataBindingArr(ArrayList itemsSrc, ListBox target)
        {
            target.ItemsSource = null;
            target.Items.Clear();
            target.ItemsSource = itemsSrc;
            target.DisplayMemberPath = "DisplayName";
        }

        /// <summary>
        /// Any Added error disables Save. Only when the count drops back to zero is Save enabled
        /// again; for example, two errors added and one removed leave the count at 1 and Save
        /// disabled.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                btnSave.IsEnabled = false;
                errorsCount++;
            }
            else
            {
                errorsCount--;
                if(errorsCount==0)
                    btnSave.IsEnabled = true;
                
            }
        }

    }
}
