/*
 * Dialog for creating a global variable through an embedded dwCreateVar control. It feeds the
 * known global variable names into that control's name filter and into a validator on its name
 * binding, and it adjusts type parameters when the chosen type changes. OK stays disabled while
 * validation errors are outstanding, and pressing it makes the control create the variable before
 * the dialog reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using RalviVik.Presentation.Controls;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for EditGlobalVariableDialog.xaml
    /// </summary>
    public partial class EditGlobalVariableDialog : Window
    {
        Int32 errorsCount = 0;
        private readonly String[] globalVariableNames;
        private readonly String currentVariableName;

        public EditGlobalVariableDialog()
        {
            this.InitializeComponent();
            this.Loaded += OnLoaded;
            dwCreateVar.cbTypes.SelectionChanged += OnTypesSelectionChanged;
        }

        /// <summary>
        /// These fields are read only in OnLoaded, after construction; the parameterless
        /// constructor leaves both null.
        /// </summary>
        public EditGlobalVariableDialog(String[] globalVariableNames, string currentVariableNAme)
        {
            this.globalVariableNames = globalVariableNames;
            currentVariableName = currentVariableNAme;
            this.InitializeComponent();
            this.Loaded += OnLoaded;
            dwCreateVar.cbTypes.SelectionChanged += OnTypesSelectionChanged;
        }
        private void OnTypesSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;

            // String sets the additional parameter to 255 and Long sets it to 0. Date and the
            // fallback leave it unchanged, so switching from String to Date keeps 255. Any
            // unlisted key falls back to String.
            var value = (KeyValuePair<DataTypeEnum, String>)cb.SelectedItem;
            switch (value.Key)
            {
                case DataTypeEnum.String:
                    this.dwCreateVar.DWType = DataTypeEnum.String;
                    this.dwCreateVar.AdditionalParameter = 255;
                    break;
                case DataTypeEnum.Long:
                    this.dwCreateVar.DWType = DataTypeEnum.Long;
                    this.dwCreateVar.AdditionalParameter = 0;
                    break;
                case DataTypeEnum.Date:
                    this.dwCreateVar.DWType = DataTypeEnum.Date;
                    break;
                default:
                    this.dwCreateVar.DWType = DataTypeEnum.String;
                    break;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.dwCreateVar.NamesFilter = this.globalVariableNames;
            // The validator is added to the name box's existing Text binding; if that box has no
            // binding, no name check is attached.
            var bindingExp = this.dwCreateVar.tbVariableName.GetBindingExpression(TextBox.TextProperty);
            if (bindingExp != null)
            {
                var binding = bindingExp.ParentBinding;
                ValidationRule validation = new GlobalVariableNameValidator(globalVariableNames, currentVariableName);
                binding.ValidationRules.Add(validation);
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.dwCreateVar.CreateTheVariable();
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false and no variable is
            // created.
            this.Close();
        }

        /// <summary>
        /// Counts outstanding validation errors: Added disables OK and increments the count, and
        /// any other action decrements it, enabling OK only at zero. For example, two errors give a
        /// count of 2, and removing one leaves 1 with OK still disabled.
        /// </summary>
        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            switch (e.Action)
            {
                case ValidationErrorEventAction.Added:
                    this.btnOk.IsEnabled = false;
                    errorsCount++;
                    break;
                default:
                    errorsCount--;
                    if (errorsCount == 0)
                    {
                        this.btnOk.IsEnabled = true;
                    }
                    break;
            }
        }
    }
}
