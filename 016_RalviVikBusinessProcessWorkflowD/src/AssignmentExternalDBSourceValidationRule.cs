/*
 * Checks an assignment expression by replacing known variable and table field names with sample
 * literals of their types, then evaluating the result through SyncVisualBasicVariable<T> closed
 * over the configured expression type. Validate is the binding entry point and reaches
 * ValidateExpression by reflection. ExpressionError is shared state: ValidateExpression sets it,
 * and Validate returns it as the error content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using RalviVik.BPW.Infrastructure;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	/// <summary>
	/// Class that is used in Binding for validation on Assignment Expression Activity
	/// </summary>
	public class AssignmentExternalDBSourceValidationRule : ValidationRule
	{
		#region Member Variables

		/// <summary>
		/// A list of <see cref="DWVariable"/> objects.
		/// </summary>
		private readonly IList<DWVariable> variables;
		/// <summary>
		/// May be null, in which case field names are left unreplaced.
		/// </summary>
		private readonly IList<DataField> tableFields;

		/// <summary>
		/// Expression Error String
		/// </summary>
		public string ExpressionError;
		/// <summary>
		/// The expression type.
		/// </summary>
		private readonly Type expressionType;

		#endregion


		#region Constructors And Destructor
		public AssignmentExternalDBSourceValidationRule(Type expressionType, IList<DWVariable> variables, IList<DataField> tableFields)
		{
			this.expressionType = expressionType;
			this.variables = variables;
			this.tableFields = tableFields;
		}
		#endregion

		#region Validate Methods

		/// <summary>
		/// Validates the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="cultureInfo">The culture info.</param>
		/// <returns>A validation result.</returns>
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			var isValid = true;

			if (value != null)
			{
				var t = this.GetType();

				// The generic argument is only known at runtime, so the method is closed by
				// reflection. GetMethod by name without binding flags finds public members only,
				// so ValidateExpression must stay public.
				var methodInfo = t.GetMethod("ValidateExpression").MakeGenericMethod(new Type[] {expressionType, });
				var methodReturnValue = methodInfo.Invoke(this, new object[] { value.ToString() });

				isValid = (bool)methodReturnValue;
			}

			// A null value counts as valid.
			return new ValidationResult(isValid, this.ExpressionError);
		}

		/// <summary>
		/// Validates the expression.
		/// </summary>
		/// <typeparam name="T">Generic for expression type</typeparam>
		/// <param name="vbaExpression">The VBA expression.</param>
		/// <returns>A boolean indicating whether the expression is valid or not.</returns>
		public bool ValidateExpression<T>(string vbaExpression)
		{
			var isValid = true;
			var exception = string.Empty;

			// Spaces are stripped first, so "a + -b" is checked as "a+-b".
			if (AnyConcatenatedOperators(vbaExpression))
			{
				ExpressionError = "No value between operators";
				return false;
			}

			var expression = GetModifiedExpression(vbaExpression);
			
			// If GetValue throws, its message becomes the error; a successful evaluation means the
			// expression compiles for type T.
			var tempVariable = new SyncVisualBasicVariable<T>
			{
				Expression = expression,
			};

			try
			{
				tempVariable.GetValue();
			}
			catch (Exception ex)
			{
				isValid = false;
				exception = ex.Message;
			}

			// Cleared on success so Validate reports no error text.
			this.ExpressionError = isValid ? string.Empty : exception;

			return isValid;
		}

		private string GetModifiedExpression(string expression)
		{
			// Longest names go first so that a name that is a prefix of another, such as "Amount"
			// within "AmountTotal", cannot overwrite part of the longer one.
			foreach (var v in variables.OrderByDescending(x => x.Name.Length))
			{
				if (expression.IndexOf(v.Name) >= 0)
				{
					// Padding with spaces keeps the literal apart from neighbouring tokens.
					var varVal = $" {GetVariableValue(v.ValueType)} ";
					expression = expression.Replace(v.Name, varVal);
				}
			}

			if (tableFields != null)
			{
				foreach (var v in tableFields)
				{
					if (expression.IndexOf(v.RalviVikDBName) >= 0)
					{

						Type t = Type.GetType(v.TypeValueAssembly);

						var varVal = GetVariableValue(t);
						expression = expression.Replace(v.RalviVikDBName, varVal);
					}
				}
			}

			return expression;
		}

		private bool AnyConcatenatedOperators(string expr)
		{
			var source = new[] { "+", "-", "*", "/" };
			var permutations = Combinations.CartesianProduct(Enumerable.Repeat(source, 2));
			foreach (var perm in permutations)
			{
				var op = string.Join("", perm);
				if (expr.Replace(" ", "").Contains(op))
				{
					return true;
				}
			}

			return false;
		}

		private string GetVariableValue(Type varType)
		{
			var varVal = string.Empty;
			// Unmatched types give an empty string. For example, decimal yields "1", and string
			// yields "test" in double quotes.
			switch (varType.Name.ToLower())
			{
				case "decimal":
					varVal = Convert.ToDecimal(1).ToString();
					break;
				case "datetime":
					varVal = "#1/1/2001#";
					break;
				case "string":
					varVal = "\"test\"";
					break;
			}

			return varVal;
		}

		#endregion
	}
}
