/*
 * Turns an expression string into a designer model item and back, for a multi-value binding.
 * Convert wraps the text in values[0] in a Visual Basic value expression and creates a model item
 * for it in the editing context of the ModelItem in values[1]. ConvertBack returns the computed
 * value as text for Double-typed items, and the expression text otherwise.
 */
using System;
using System.Activities.Presentation.Model;
using System.Activities.XamlIntegration;
using System.Globalization;
using System.Windows.Data;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	public class ArgumentExpressionToStringConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values[0] != null && values[1] != null)
			{
				Microsoft.VisualBasic.Activities.VisualBasicValue<object> expression = new Microsoft.VisualBasic.Activities.VisualBasicValue<object>(values[0] as String);
				ModelItem owner = values[1] as ModelItem;

				if (owner == null)
				{
					return null;
				}

				System.Activities.Presentation.EditingContext context = owner.GetEditingContext();

				ModelItem exprItem = ModelFactory.CreateItem(context, expression);
				return exprItem;
			}
			else
			{
				return null;
			}
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			if (value != null && value is ModelItem)
			{
				// Double-typed results are read from Value rather than ExpressionText; for
				// example, a ResultType of Double with a Value of 2.5 yields "2.5".
				if ((value as ModelItem).Properties["ResultType"].ComputedValue == typeof(Double)
					&& (value as ModelItem).Properties["Value"] != null)
				{
					if ((value as ModelItem).Properties["ResultType"] != null)
						return new object[] { (value as ModelItem).Properties["Value"].ComputedValue.ToString() };
					else return new object[] { string.Empty };
				}
				else
				{
					return new object[] { (value as ModelItem).Properties["ExpressionText"].ComputedValue };
				}
			}
			else
			{
				return new object[] { string.Empty };
			}
		}
	}
}
