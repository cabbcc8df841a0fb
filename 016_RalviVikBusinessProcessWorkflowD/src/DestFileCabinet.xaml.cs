/*
 * A destination page for choosing a file cabinet. Selecting a cabinet in cbFileCabinet fills both
 * field combos with that cabinet's fields. Selecting a field in cbFCColumn2 writes that field's
 * value into textBoxWhereClouse at the caret position, which is kept in cursorPossInTextBox.
 */
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using System.ComponentModel;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for DestFileCabinet.xaml
    /// </summary>
    public partial class DestFileCabinet : BaseDestinationPage
    {
        /// <summary>
        /// Caret index in textBoxWhereClouse, read again each time cbFCColumn2 changes selection.
        /// </summary>
        private int cursorPossInTextBox;

        public DestFileCabinet()
        {
            InitializeComponent();
        }

        void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DWFileCabinet selectedFC = (DWFileCabinet)cbFileCabinet.SelectedItem;

            // Both combos are given the same collection, looked up by the selected cabinet's Name.
            cbFCColumn.ItemsSource = Global.AllFileCabinetFields[selectedFC.Name];
            cbFCColumn2.ItemsSource = Global.AllFileCabinetFields[selectedFC.Name];
        }

        private void cbFCColumn2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cursorPossInTextBox = textBoxWhereClouse.SelectionStart;

            // Example: with text "Price" and the caret at 5, choosing Qty gives "Price Qty ". With
            // the caret at 0, the whole text is replaced by the bare value, with no padding.
            if (cursorPossInTextBox > 0)
            {
                // A null selection with the caret past 0 still inserts one space.
                string temp = cbFCColumn2.SelectedValue != null ? " " + cbFCColumn2.SelectedValue.ToString() + " " : " ";
                string oldString = this.textBoxWhereClouse.Text;
                string newString = oldString.Insert(cursorPossInTextBox, temp);
                this.textBoxWhereClouse.Text = newString;
            }
            else if (cbFCColumn2.SelectedValue != null)
            {
                this.textBoxWhereClouse.Text = cbFCColumn2.SelectedValue.ToString();
            }
        }

        private void cbFCColumn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AssignmentPage ap = Global.GetParent<AssignmentPage>(cbFCColumn);
        }      

    }
}
