using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using RalviVik.BPW.Infrastructure;
using RalviVik.Notification.Settings;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using Microsoft.Practices.Prism.Commands;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// One row of the publish dialog's trigger conditions: a document field, an operator and a
    /// value, with the plus/minus buttons that add a row after it or remove it.
    /// </summary>
    public class IndexModifications : INotifyPropertyChanged
    {
        private DWVariable selectedField;
        private LogicalOperation selectedOperator;
        private string textValue;
        private Visibility minusButtonVisibility = Visibility.Collapsed;

        public event Action AddConditionClicked;
        public event Action<int> RemConditionClicked;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A new row on the first field, with the first operator.
        /// </summary>
        public IndexModifications(int index, bool allowChanged, List<DWVariable> fields)
        {
            this.Index = index;
            this.Fields = fields;
            this.Operators = Enum.GetValues(typeof(OperationType)).Cast<OperationType>()
                .Where(o => o <= OperationType.Changed && (allowChanged || o != OperationType.Changed))
                .Select(o => new LogicalOperation(o, o.ToString())).ToList();
            this.TCBVM = new ConditionValueViewModel();
            this.AddCondition = new DelegateCommand<object>(o => this.AddConditionClicked?.Invoke());
            this.RemoveCondition = new DelegateCommand<object>(o => this.RemConditionClicked?.Invoke(this.Index));
            this.selectedField = fields.FirstOrDefault();
            this.selectedOperator = this.Operators.FirstOrDefault();
        }

        /// <summary>
        /// A row showing a saved condition: its field (by database name), operator (the
        /// condition's kind) and value.
        /// </summary>
        public IndexModifications(FieldCondition condition, int index, bool allowChanged, List<DWVariable> fields)
            : this(index, allowChanged, fields)
        {
            if (fields.Any(f => f.RalviVikDBName == condition.Name))
            {
                this.selectedField = fields.First(f => f.RalviVikDBName == condition.Name);
            }
            this.selectedOperator = this.Operators.FirstOrDefault(o => o.OperationType.ToString() == condition.GetType().Name) ?? this.selectedOperator;
            this.textValue = condition is FieldValueCondition ? ((FieldValueCondition)condition).Value : null;
            this.UpdateTextBox();
        }

        public int Index { get; private set; }

        public List<DWVariable> Fields { get; private set; }

        public List<LogicalOperation> Operators { get; private set; }

        /// <summary>The check of the row's value against the field's type.</summary>
        public ConditionValueViewModel TCBVM { get; private set; }

        public DelegateCommand<object> AddCondition { get; private set; }

        public DelegateCommand<object> RemoveCondition { get; private set; }

        public DWVariable SelectedField
        {
            get { return this.selectedField; }
            set { this.selectedField = value; this.OnPropertyChanged("SelectedField"); this.UpdateTextBox(); }
        }

        public LogicalOperation SelectedOperator
        {
            get { return this.selectedOperator; }
            set { this.selectedOperator = value; this.OnPropertyChanged("SelectedOperator"); this.UpdateTextBox(); }
        }

        public string TextValue
        {
            get { return this.textValue; }
            set { this.textValue = value; this.OnPropertyChanged("TextValue"); this.UpdateTextBox(); }
        }

        public Visibility MinusButtonVisibility
        {
            get { return this.minusButtonVisibility; }
            set { this.minusButtonVisibility = value; this.OnPropertyChanged("MinusButtonVisibility"); }
        }

        /// <summary>
        /// Checks the value against the selected field and operator: Empty, NotEmpty and Changed
        /// take none; a decimal or date field needs a value of its type.
        /// </summary>
        public void UpdateTextBox()
        {
            this.TCBVM.HasError = !ConditionValueViewModel.IsValid(this.selectedField, this.selectedOperator, this.textValue);
            this.OnPropertyChanged("TCBVM");
        }

        private void OnPropertyChanged(string name)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// Whether a trigger condition's value fits its field.
    /// </summary>
    public class ConditionValueViewModel
    {
        public bool HasError { get; set; }

        public static bool IsValid(DWVariable field, LogicalOperation operation, string value)
        {
            if (field.Name == null)
            {
                return false;
            }
            if (operation != null && (operation.OperationType == OperationType.Empty || operation.OperationType == OperationType.NotEmpty || operation.OperationType == OperationType.Changed))
            {
                return true;
            }
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (field.ValueType == typeof(decimal) || field.ValueType == typeof(int))
            {
                decimal number;
                return decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number);
            }
            if (field.ValueType == typeof(DateTime))
            {
                DateTime date;
                return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
            }
            return true;
        }
    }
}
