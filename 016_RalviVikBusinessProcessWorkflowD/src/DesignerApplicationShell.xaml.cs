/*
 * Moves keyboard focus to the selected tab of the window's tab control. After XAML loading, the
 * constructor hooks the tab control's container generator; when containers finish generating, the
 * handler reads SelectedIndex from the view model in DataContext and focuses that tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for DesignerApplicationShell.xaml
    /// </summary>
    public partial class DesignerApplicationShell : Window
    {
        public DesignerApplicationShell()
        {
            // load xaml
            InitializeComponent();

            // ApplicationTab exists only after InitializeComponent, so this subscription must
            // follow it.
            ApplicationTab.ItemContainerGenerator.StatusChanged += OnItemStatusChanged;
        }

        private void OnItemStatusChanged(object sender, EventArgs e)
        {
            // set focus to current selected tab
            ItemContainerGenerator generator = sender as ItemContainerGenerator;
            if (generator.Status == GeneratorStatus.ContainersGenerated)
            {
                int index = (DataContext as DesignerApplicationShellViewModel).SelectedIndex;
                TabItem item = generator.ContainerFromIndex(index) as TabItem;
                // ContainerFromIndex yields null for an index without a generated container, and
                // 'as' yields null for a non-TabItem.
                if (item != null)
                {
                    item.Focus();
                }
            }

        }
    }
}
