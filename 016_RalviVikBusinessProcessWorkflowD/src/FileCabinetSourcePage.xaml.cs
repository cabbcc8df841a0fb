/*
 * A prefill-source page for a form field. It takes the field's value type and its decimal-point
 * count from the DWFormField it is built with, exposes them as dependency properties for binding,
 * and clears its prefill choice by selecting an empty DWVariable.
 */
using System;
using System.Windows;

using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for FileCabinetSourcePage.xaml
    /// </summary>
    public partial class FileCabinetSourcePage : BasePrefillSourcePage
    {
        public static readonly DependencyProperty SelectedTypeProperty = 
            DependencyProperty.Register("SelectedType", 
            typeof(Type), typeof(FileCabinetSourcePage), new UIPropertyMetadata());

        public Type SelectedType
        {
            get { return (Type)GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }

        public static readonly DependencyProperty DecimalPointProperty =
            DependencyProperty.Register("DecimalPoint",
            typeof(int), typeof(FileCabinetSourcePage), new UIPropertyMetadata());

        public int DecimalPoint
        {
            get { return (int)GetValue(DecimalPointProperty); }
            set { SetValue(DecimalPointProperty, value); }
        }
        
        /// <summary>
        /// AdditionalParameter must hold text that parses as an int; otherwise int.Parse throws,
        /// and a null parameter fails at ToString. Both values are set before InitializeComponent
        /// so the bindings see them.
        /// </summary>
        public FileCabinetSourcePage(DWFormField field)
        {
            DecimalPoint = int.Parse(field.AdditionalParameter.ToString());
            SelectedType = field.ValueType;
            InitializeComponent();
        }

        protected override void ClearPrefillValue()
        {
            cbFCColumn.SelectedItem = new DWVariable();
        }
    }
}
