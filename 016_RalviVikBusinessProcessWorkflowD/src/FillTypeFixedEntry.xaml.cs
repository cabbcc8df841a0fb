using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Fill page: a fixed value typed in; for a decimal destination only digits with at most the
    /// destination's decimal places are taken.
    /// </summary>
    public partial class FillTypeFixedEntry : BaseFillType
    {
        private readonly Type destinationType;
        private readonly int decimalPoint;

        public FillTypeFixedEntry(Type destinationType, int decimalPoint)
        {
            this.destinationType = destinationType;
            this.decimalPoint = decimalPoint;
            InitializeComponent();
            this.Validate();
        }

        private void tbFixedEntry_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (this.destinationType == typeof(decimal) && !Global.MatchStringPattern(this.decimalPoint, tbFixedEntry.Text.Insert(tbFixedEntry.SelectionStart, e.Text)))
            {
                e.Handled = true;
            }
        }

        /// <summary>Binds the text to the row's FreeText.</summary>
        protected override void Validate()
        {
            tbFixedEntry.SetBinding(TextBox.TextProperty, new Binding("FreeText") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, NotifyOnValidationError = true });
        }

        protected override void ClearValidationRules()
        {
            BindingOperations.ClearBinding(tbFixedEntry, TextBox.TextProperty);
        }
    }
}
