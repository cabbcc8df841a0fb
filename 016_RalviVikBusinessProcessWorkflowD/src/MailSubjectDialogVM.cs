/*
 * View model that starts from the EmailBody's string form and wraps each inserted value in square
 * brackets, so Name becomes [Name].
 */
using RalviVik.BPW.Infrastructure;
using RalviVik.Presentation.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	public class MailSubjectDialogVM : ArithmeticExpressionWizzardVM
	{
		public MailSubjectDialogVM(EmailBody expression) : base(expression.ToString())
		{
		}

		public override string ChangeExpression(string addValue)
		{
			string value = "[" + addValue + "]";
            return base.ChangeExpression(value);
		}
	}
}
