using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.BPW.Infrastructure;
using RalviVik.BusinessProcessWorkflow.Designer;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Helpers;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using Xunit;

namespace RalviVik.BusinessProcessWorkflow.Designer.Tests
{
	/// <summary>The rules behind the designer's lists and input checks.</summary>
	public class DesignerRulesTests
	{
		[Fact]
		public void TheOverviewListsWorkflowsWithTheirNumbersInOrder()
		{
			var names = new[] { "Flow 10", "Approval", "Flow 2", "Flow 2b", "flow 1" };
			var workflows = names.Select(n => new WorkflowDefinition { Name = n }).ToList();

			// Digit runs compare by value and case is ignored: "flow 1" < "Flow 2" < "Flow 2b" <
			// "Flow 10".
			workflows.Sort(new AlphanumericSort().Compare);

			Assert.Equal(new[] { "Approval", "flow 1", "Flow 2", "Flow 2b", "Flow 10" }, workflows.Select(w => w.Name));
		}

		[Fact]
		public void WorkflowsNamedWithTimestampsSortByTheirNumbers()
		{
			// Fourteen-digit runs exceed Int32.MaxValue (2147483647), so they must compare without
			// overflow: 20231231235959 < 20240101120000.
			var workflows = new[] { "Backup 20240101120000", "Backup 20231231235959" }.Select(n => new WorkflowDefinition { Name = n }).ToList();

			workflows.Sort(new AlphanumericSort().Compare);

			Assert.Equal(new[] { "Backup 20231231235959", "Backup 20240101120000" }, workflows.Select(w => w.Name));
		}

		[Fact]
		public void OperatorPairsAreEveryOrderedPairOfTheOperators()
		{
			// Two copies of the four operators give 4 × 4 = 16 ordered pairs; the first position
			// varies slowest, so the first four all start with "+".
			var pairs = Combinations.CartesianProduct(Enumerable.Repeat(new[] { "+", "-", "*", "/" }, 2)).Select(p => string.Join("", p)).ToList();

			Assert.Equal(16, pairs.Count);
			Assert.Equal(new[] { "++", "+-", "+*", "+/" }, pairs.Take(4));
			Assert.Contains("/*", pairs);
		}

		/// <summary>
		/// With 0 places no point is accepted; with 2, a trailing point without digits passes,
		/// while a minus sign or a second point fails.
		/// </summary>
		[Theory]
		[InlineData(0, "120", true)]
		[InlineData(0, "12.5", false)]
		[InlineData(2, "12.", true)]
		[InlineData(2, "12.34", true)]
		[InlineData(2, "12.345", false)]
		[InlineData(2, "1.2.3", false)]
		[InlineData(2, "-1", false)]
		public void AFixedDecimalTakesOnlyDigitsWithTheFieldsDecimalPlaces(int places, string text, bool valid)
		{
			Assert.Equal(valid, Global.MatchStringPattern(places, text));
		}

		[Fact]
		public void AFormFieldsVariableNamesTaskAndFieldWithUnderscores()
		{
			// An underscore in the task name doubles and a space becomes one underscore, so
			// "Check_in" and "Check in" give different names; a single "_" joins task and field.
			Assert.Equal("Check__in_task_Due_date", Global.CreateFormFieldVariableName("Check_in task", "Due date"));
		}

		/// <summary>
		/// The places string demands exactly that many digits after a point: with "2", "5" and
		/// "5.255" fail; with "0", any point fails; null places fails.
		/// </summary>
		[Theory]
		[InlineData("5", "0", true)]
		[InlineData("5.0", "0", false)]
		[InlineData("5.25", "2", true)]
		[InlineData("5", "2", false)]
		[InlineData("5.255", "2", false)]
		[InlineData("five", "2", false)]
		[InlineData("5", null, false)]
		public void AValueForADecimalFieldFitsItsDecimalPlaces(string text, string places, bool valid)
		{
			Assert.Equal(valid, ValidationHelper.IsValidNumeric(typeof(decimal), text, places));
		}

		/// <summary>
		/// Compatibility isn't symmetric: string with DateTime passes one way only, int with
		/// 0-place decimal both ways, and a 2-place decimal matches neither.
		/// </summary>
		[Fact]
		public void AVariableFitsADestinationOfACompatibleType()
		{
			var text = new DWVariable { ValueType = typeof(string) };
			var whole = new DWVariable { ValueType = typeof(int) };
			var decimals0 = new DWVariable { ValueType = typeof(decimal), AdditionalParameter = "0" };
			var decimals2 = new DWVariable { ValueType = typeof(decimal), AdditionalParameter = "2" };
			var date = new DWVariable { ValueType = typeof(DateTime) };

			Assert.True(ValidationHelper.AreTypesCompatible(text, date));
			Assert.True(ValidationHelper.AreTypesCompatible(whole, decimals0));
			Assert.False(ValidationHelper.AreTypesCompatible(whole, decimals2));
			Assert.False(ValidationHelper.AreTypesCompatible(decimals2, decimals0));
			Assert.True(ValidationHelper.AreTypesCompatible(decimals0, whole));
			Assert.False(ValidationHelper.AreTypesCompatible(date, text));
		}
	}
}
