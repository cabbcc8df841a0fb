// Stand-in for CreateVariableControl and GlobalVariableNameValidator of the maker's WPF presentation
// controls (RalviVik.Presentation.Controls), which can't be had: the panel that defines a new workflow
// variable (its name, its type and the type's additional parameter, e.g. a string's length) and the rule
// that a global variable's name is given and not taken by another variable.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.Presentation.Controls
{
	public class CreateVariableControl : UserControl
	{
		public static readonly DependencyProperty VariableNameProperty =
			DependencyProperty.Register("VariableName", typeof(string), typeof(CreateVariableControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty DWTypeProperty =
			DependencyProperty.Register("DWType", typeof(DataTypeEnum), typeof(CreateVariableControl), new PropertyMetadata(DataTypeEnum.String));
		public static readonly DependencyProperty AdditionalParameterProperty =
			DependencyProperty.Register("AdditionalParameter", typeof(int), typeof(CreateVariableControl), new PropertyMetadata(255));

		/// <summary>The name box; its Text is bound to VariableName.</summary>
		public readonly TextBox tbVariableName = new TextBox { Margin = new Thickness(4) };

		/// <summary>The type choice: pairs of type and label.</summary>
		public readonly ComboBox cbTypes = new ComboBox { Margin = new Thickness(4), DisplayMemberPath = "Value" };

		public CreateVariableControl()
		{
			tbVariableName.SetBinding(TextBox.TextProperty, new Binding("VariableName")
			{
				Source = this,
				Mode = BindingMode.TwoWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
				NotifyOnValidationError = true
			});
			cbTypes.ItemsSource = new List<KeyValuePair<DataTypeEnum, string>>
			{
				new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.String, "Text"),
				new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.Long, "Number"),
				new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.Date, "Date")
			};
			var panel = new StackPanel();
			panel.Children.Add(tbVariableName);
			panel.Children.Add(cbTypes);
			Content = panel;
		}

		public string VariableName
		{
			get { return (string)GetValue(VariableNameProperty); }
			set { SetValue(VariableNameProperty, value); }
		}

		public DataTypeEnum DWType
		{
			get { return (DataTypeEnum)GetValue(DWTypeProperty); }
			set { SetValue(DWTypeProperty, value); }
		}

		public int AdditionalParameter
		{
			get { return (int)GetValue(AdditionalParameterProperty); }
			set { SetValue(AdditionalParameterProperty, value); }
		}

		/// <summary>The names already taken.</summary>
		public string[] NamesFilter { get; set; }

		/// <summary>The variable CreateTheVariable made last.</summary>
		public DWVariable Variable { get; private set; }

		/// <summary>Makes the variable from the name, type and additional parameter entered.</summary>
		public void CreateTheVariable()
		{
			Type valueType = DWType == DataTypeEnum.Long ? typeof(long) : DWType == DataTypeEnum.Date ? typeof(DateTime) : typeof(string);
			Variable = new DWVariable
			{
				Name = VariableName,
				DisplayName = VariableName,
				ValueType = valueType,
				RalviVikType = DWType,
				AdditionalParameter = AdditionalParameter
			};
		}
	}

	/// <summary>A global variable's name must be given and must not be another variable's name.</summary>
	public class GlobalVariableNameValidator : ValidationRule
	{
		readonly string[] names;
		readonly string currentName;

		public GlobalVariableNameValidator(string[] names, string currentName)
		{
			this.names = names ?? new string[0];
			this.currentName = currentName;
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			string name = value as string;
			if (string.IsNullOrWhiteSpace(name))
				return new ValidationResult(false, "The name is empty.");
			if (name != currentName && names.Contains(name))
				return new ValidationResult(false, "A variable with this name exists.");
			return ValidationResult.ValidResult;
		}
	}
}
