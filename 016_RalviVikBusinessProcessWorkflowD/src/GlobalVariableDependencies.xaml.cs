/*
 * Dialog that displays a list of global variable dependencies given to it by the caller and closes
 * with a true result when OK is pressed. The list lives in a dependency property, which the
 * DependenciesList property reads and writes.
 */
using RalviVik.BusinessProcessWorkflow.Designer.Common.Models;
using RalviVik.Presentation.Controls;
using System.Collections.Generic;
using System.Windows;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public partial class GlobalVariableDependencies : DWDialog
    {
        public static readonly DependencyProperty DependenciesProperty =
            DependencyProperty.Register("DependenciesProperty", typeof(List<GlobalVariableDependency>), typeof(GlobalVariableDependencies), new UIPropertyMetadata());

        public List<GlobalVariableDependency> DependenciesList
        {
            get
            {
                return (List<GlobalVariableDependency>)GetValue(DependenciesProperty);
            }
            set
            {
                SetValue(DependenciesProperty, value);
            }
        }

        public GlobalVariableDependencies()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later changes to that list are
        /// visible through DependenciesList.
        /// </summary>
        public GlobalVariableDependencies(List<GlobalVariableDependency> dependenciesList)
        {
            InitializeComponent();
            DependenciesList = dependenciesList;
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // When the window was opened with ShowDialog, setting DialogResult also closes it and
            // returns true to the caller.
            this.DialogResult = true;
        }
    }
}
