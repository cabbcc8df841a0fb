/*
 * Provides WPF binding helpers for a workflow designer: one multi-value converter that decides
 * whether a watermark is shown, and several ValidationRule subclasses that check list contents,
 * blank input, name uniqueness and allowed characters. WPF's binding engine calls Validate with
 * the bound value, and each rule answers with a ValidationResult. Several rules get what they
 * compare against through their constructor, so they must be built with it before a binding uses
 * them. OutputUniqueNameValidator rereads its tab control on each call, while
 * FormFieldNameValidator keeps a remembered name that changes after each passing check. The
 * classes share no state with one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using System.Activities.Presentation.Model;
using System.Windows;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.DataContracts;
using RalviVik.BPW.DesignerResources.Resources;
using System.Windows.Data;
using RalviVik.Activities.Designers;
using System.Windows.Controls;
using RalviVik.BpwSection.Designer.Infrastructure;
namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// This class provides a custom visibility converter that show or hide the watermark text.
    /// </summary>
    public class WatermarkHelper : IMultiValueConverter
    {
        /// <summary>
        /// values must hold at least two elements. values[0] is read as an "is empty" flag and
        /// inverted into hasText, and values[1] is the focus flag. For example, {true,false} leaves
        /// both false and gives Visible, while {false,false} makes hasText true and gives
        /// Collapsed. If either entry is not a bool, such as an unset binding value, the result
        /// falls through to Visible.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            if (values[0] is bool && values[1] is bool)
            {
                bool hasText = !(bool)values[0];
                bool hasFocus = (bool)values[1];

                if (hasFocus || hasText)
                    return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// The converter works one way only, so writing back to the sources throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    #region [CollectionsValidator]

    #region EmptyListboxValidator

    public class EmptyListboxValidator : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// Passes only for an ArrayList with at least one element. Null, an empty ArrayList or any
        /// other collection type fails, with no error text.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value != null)
            {
                ArrayList collection = value as ArrayList;
                if (collection != null && collection.Count > 0)
                    return new System.Windows.Controls.ValidationResult(true, null);
            }
            return new System.Windows.Controls.ValidationResult(false, null);
        }
    }

    #endregion

    #region UniqueItemInCollectionValidator

    public class UniqueItemInCollectionValidator : System.Windows.Controls.ValidationRule
    {
        public IList<string> Collection { get; set; }
        /// <summary>
        /// Holds the name currently being edited, so that this value may match an entry in
        /// Collection without counting as a duplicate.
        /// </summary>
        private string _currentName;

        public UniqueItemInCollectionValidator(IList<string> collection)
        {
            Collection = collection;
        }

        public UniqueItemInCollectionValidator(IList<string> collection,string currentName)
        {
            Collection = collection;
            _currentName = currentName;
        }

        public UniqueItemInCollectionValidator()
        {
        }

        /// <summary>
        /// Comparison is exact and case-sensitive, with no trimming. With Collection {"A","B"} and
        /// _currentName "A", "A" passes, "B" gets NameNotUnique, and "" or "  " keeps the NameEmpty
        /// message. A null Collection lets any non-blank value pass.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            bool isValid = false;
            string errorMessage = WfDesignerLanguages.DWBPW_ERR_MSG_NameEmpty;
            if (value != null)
            {
                string valueStr = value.ToString();
                if (!string.IsNullOrWhiteSpace(valueStr) && valueStr != string.Empty)
                {
                    if (Collection != null && Collection.Contains(valueStr) && valueStr != _currentName)
                    {
                        isValid = false;
                        errorMessage = WfDesignerLanguages.DWBPW_ERR_MSG_NameNotUnique;
                    }
                    else
                    {
                        isValid = true;
                        errorMessage = null;
                    }
                }
            }
            return new System.Windows.Controls.ValidationResult(isValid, errorMessage);
        }
    }

    #endregion

    #endregion

    #region [Textbox Validators]

    #region EmptyFieldValidator

    public class EmptyFieldValidator : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// A non-null value passes only if its string form has at least one non-whitespace
        /// character. Failure carries no message.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value != null)
            {
                string valueStr = value.ToString();
                if (!string.IsNullOrWhiteSpace(value.ToString()) && valueStr != string.Empty)
                    return new System.Windows.Controls.ValidationResult(true, null);
            }
            return new System.Windows.Controls.ValidationResult(false, null);
        }
    }

    #endregion

    #region OutputUniqueNameValidator

    public class OutputUniqueNameValidator : ValidationRule
    {
        private readonly TabControl _tabControl;
        public OutputUniqueNameValidator(TabControl tabControl)
        {
            _tabControl = tabControl;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            bool isValid = false;
            string error = string.Empty;

            // The names are rebuilt on every call from the tab items that are ModelItems, leaving
            // out the selected tab, so the output being renamed is not compared with itself. An
            // OutputName that is not a string shows up here as null.
            List<string> namesOfOtherOutputs = (from mi in _tabControl.Items.OfType<ModelItem>()
                where mi != _tabControl.SelectedItem
                select mi.Properties["OutputName"].ComputedValue as string).ToList();


            if (value != null)
            {
                // The value is trimmed before comparing, so " X " collides with an existing "X". A
                // blank or all-space value fails with an empty error string.
                string enteredValue = value.ToString().Trim();
                if (!String.IsNullOrEmpty(enteredValue))
                {
                    if (namesOfOtherOutputs.Contains(enteredValue))
                    {
                        error = WfDesignerLanguages.DWBPW_ERR_MSG_NameNotUnique;
                    }
                    else
                    {
                        isValid = true;
                    }
                }
            }
            return new ValidationResult(isValid, error);
        }

        
    }

    #endregion

    #region OutputNameValidator

    public class OutputNameValidator : ValidationRule
    {
        ListBox _outputs;
        public OutputNameValidator()
        { 
        }

        public OutputNameValidator(ListBox outputs)
        {
            _outputs = outputs;
        }

        /// <summary>
        /// Counts every list item whose OutputName text equals the untrimmed value, and the value
        /// is valid only when that count is zero. With a non-blank value and no selected item,
        /// neither branch runs, so isValid stays true.
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string error = "";
            int duplicatingNameCount = 0;
            bool isValid = true;

            if (value != null && !string.IsNullOrWhiteSpace(value.ToString()) && _outputs.SelectedItem!=null)
            {
                string valueStr = value.ToString();
                    (_outputs.SelectedItem as ModelItem).GetCurrentValue();
                    
                        for (int i = 0; i < _outputs.Items.Count; i++)
                        {
                            // Every item in the list box is cast directly, so all of them must be
                            // ModelItems.
                            ModelItem output = (ModelItem)_outputs.Items[i];
                            if (value.ToString() == output.Properties["OutputName"].ComputedValue.ToString())
                                duplicatingNameCount += 1;
                        }
                        isValid = (duplicatingNameCount == 0);
                    
                    
                
            }
                else if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    isValid = false;
                }
            return new ValidationResult(isValid, error);
        }
    }

    #endregion

    #region FormFieldNameValidator

    public class FormFieldNameValidator : ValidationRule
    {
        List<DWTaskOutput> outputs;
        TextBox tb;
        string originalName;
        public FormFieldNameValidator()
        {
        }

        /// <summary>
        /// originalName is taken from the text box once, when the rule is built, and is replaced
        /// after each passing check below.
        /// </summary>
        public FormFieldNameValidator(List<DWTaskOutput> outputs, TextBox tb)
        {
            this.outputs = outputs;
            this.tb = tb;            
            this.originalName = tb != null ? tb.Text : null;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string error = "";
            int duplicatingNameCount = 0;
            // A null value skips both checks, so it passes, and originalName then becomes null.
            if (value != null)
            {
                if (value.ToString() == string.Empty || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    duplicatingNameCount++;
                }
                else
                {
                    // The fields of every output are searched, so a matching name in any output
                    // makes the value fail.
                    foreach (DWTaskOutput o in outputs)
                    {
                        List<DWFormField> fields = new List<DWFormField>(o.OutputFields);
                        // Fields whose name equals the text the box held when the rule was built are
                        // found here, and only the first of them is left out of the comparison, so the
                        // name being edited does not count as a duplicate of itself.
                        List<DWFormField> deletedField = o.OutputFields.FindAll(f => f.FieldName == originalName);
                        if (deletedField.Count > 0)
                        {
                            fields.Remove(deletedField[0]);
                        }
                        foreach (DWFormField f in fields)
                        {
                            if (value.ToString() == f.FieldName)
                                duplicatingNameCount++;
                        }
                    }
                }
            }
            // For example, with originalName "Name" and fields "Name" and "Age", typing "Age"
            // counts one match and fails. Typing "Name" drops the first "Name" field and passes.
            // Blank text is counted as a duplicate, so it fails too.
            bool isValid = (duplicatingNameCount == 0);
            // A name that passes is written to the field, so it is the one left out next time.
            if (isValid)
                originalName = value?.ToString();
            return new ValidationResult(isValid, error);
        }
    }

    #endregion

    #region ValidNameValidator

    public class ValidNameValidator : ValidationRule
    {

        public ValidNameValidator()
        { 
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            bool isValid = false;
            string error = WfDesignerLanguages.DWBPW_ERR_MSG_SymbolNotAllowed;
            // The negated class must match every character from start to end. An empty string
            // therefore matches and passes here, leaving emptiness to other rules. Inside the
            // class, ")-+" is a range from ')' to '+'.
            string regexPattern = @"^[^~@?#+%^&*()-+\[\]{};:'\""|,.?!]*$";
            
            if (System.Text.RegularExpressions.Regex.IsMatch(value.ToString(),regexPattern))
            {
                isValid = true;
                error = null;
            }
            
            return new ValidationResult(isValid, error);
        }
    }

    #endregion

    #region SelectedItemValidator

    // This class validates if there is a seected item in a list
    public class SelectedItemValidator : System.Windows.Controls.ValidationRule
    {
        private bool isValid;
        private object selItem;
        private string validationError = "No item is selected";

        /// <summary>
        /// The selected item is captured once, when the rule is built. Validate never reads the
        /// live selection again.
        /// </summary>
        public SelectedItemValidator(object selectedItem)
        {
            this.selItem = selectedItem;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {


            // Fails only when both the stored selection and the bound value are null.
            if (selItem == null && value == null)
                isValid = false;
            else
                isValid = true;
            return new ValidationResult(isValid, validationError);
        }

    }

    #endregion

    #endregion
}
