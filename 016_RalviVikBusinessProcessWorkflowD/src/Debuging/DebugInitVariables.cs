/*
 * Dialog that collects starting values for workflow variables before a debug run. SetInputs turns
 * each DWVariable into a DebugDWVariable whose Value is seeded with Globals.CreateInstanceObject
 * for its type. The results are kept in the Variables dependency property. When the button is
 * clicked, every MaskTextBox in the visual tree is validated. DialogResult becomes true only when
 * all of them are valid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Activities;
using System.Windows.Media;

namespace RalviVik.BusinessProcessWorkflow.Designer.Debuging
{
    using RalviVik.BusinessProcessWorkflow.Designer.Controls;
    using RalviVik.Presentation.Controls;
    using RalviVik.BPW.DesignerResources.Resources;
    using RalviVik.BPW.Infrastructure;
    using System.Windows;
    using RalviVik.Activities;

    public partial class DebugInitVariables : DWDialog
    {
        public ObservableCollection<DebugDWVariable> Variables
        {
            get { return (ObservableCollection<DebugDWVariable>)GetValue(VariablesProperty); }
            set { SetValue(VariablesProperty, value); }
        }

        // the DependencyProperty object
        public static readonly DependencyProperty VariablesProperty = DependencyProperty.Register
            (
            "Variables",
            typeof(ObservableCollection<DebugDWVariable>),
            typeof(DebugInitVariables),
            new UIPropertyMetadata()
            );

        /// <summary>
        /// SetInputs runs before InitializeComponent, so Variables already holds its entries when
        /// the markup is loaded.
        /// </summary>
        public DebugInitVariables(IEnumerable<DWVariable> dwVariables)
        {
            SetInputs(dwVariables);
            InitializeComponent();
            this.Title = WfDesignerLanguages.DWBPW_LBL_EnterInitialValues;
        }

        /// <summary>
        /// Creates a new collection on every call, so anyone still holding the previous collection
        /// does not see the new entries.
        /// </summary>
        public void SetInputs(IEnumerable<DWVariable> dwVariables)
        {
            Variables = new ObservableCollection<DebugDWVariable>();
            foreach (DWVariable var in dwVariables)
            {
                Variables.Add(new DebugDWVariable()
                {
                    Name = var.Name,
                    DisplayName = var.DisplayName,
                    ValueType = var.ValueType,
                    Value = Globals.CreateInstanceObject(var.ValueType)
                });
            }
        }

        /// <summary>
        /// Stops at the first invalid box. If the user chooses OK, the dialog stays open for
        /// corrections. If the user chooses Cancel, it closes without DialogResult being set, so
        /// ShowDialog returns false.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            foreach (var box in FindVisualChildren<MaskTextBox>(this))
            {
                if (!box.IsValid)
                {
                    if (System.Windows.MessageBox.Show(WfDesignerLanguages.DWBPW_ERR_MSG_IncorrectFieldsFormat, WfDesignerLanguages.DWBPW_ERR_ValidationErrors, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Hand) == System.Windows.MessageBoxResult.Cancel)
                    {
                        Close();
                    }
                    return;
                }
            }
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Walks the visual tree depth-first and lazily, yielding each match before its
        /// descendants. Children of a matching element are searched as well. A null root yields
        /// nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plain data holder with no change notification. After Value is assigned, DebugWorkflowService
    /// rebinds its display control so the new value appears.
    /// </summary>
    public class DebugDWVariable
    {
        ///<summary>
        ///The name of the variable
        ///</summary>
        public string Name { get; set; }


        /// <summary>
        /// The Display name of the variable
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The type of the variable
        /// </summary>
        public Type ValueType { get; set; }

        /// <summary>
        /// The value of the variable
        /// </summary>
        public object Value { get; set; }
    }
}
