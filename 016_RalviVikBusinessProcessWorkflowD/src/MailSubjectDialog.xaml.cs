/*
 * Modal dialog for editing an email subject expression. The constructor wraps the given EmailBody
 * in a MailSubjectDialogVM, which becomes the data context. Edits in the text box are pushed into
 * the view model, and Save or Cancel close the dialog with DialogResult set to true or false.
 * Every type counts as valid, and no validation rules are attached.
 */
using RalviVik.BPW.Infrastructure;
using RalviVik.Help;
using RalviVik.Presentation.Controls;
using RalviVik.Wpf.Controls;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation;
using System.Activities.XamlIntegration;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
	/// <summary>
	/// Interaction logic for MailSubjectDialog.xaml
	/// </summary>
	public partial class MailSubjectDialog : BaseExpressionDialog
	{
		MailSubjectDialogVM vm;

		public MailSubjectDialog(EmailBody expression)
		{
			this.InitializeComponent();

			this.vm = new MailSubjectDialogVM(expression);
			this.DataContext = this.vm;
		}

		public override bool IsValidType(Type variable)
		{
			return true;
		}

		public override void AddValidationRule(TextBox txtBox)
		{
		}

		public override void ClearValidationRule(TextBox txtBox)
		{
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

		private void btnSave_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		private void Button_helpClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// A missing help topic raises HelpNotFoundException, which is caught and shown as
				// a localized message box.
				DWHelp.Open(RalviVik.WorkflowManager.Help.Topics.WFDes_Email_activity_Subject);
			}
			catch (HelpNotFoundException)
			{
				MessageBox.Show(BPW.DesignerResources.Resources.WfDesignerLanguages.NoHelpText);
			}
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{

		}

		private void ExpressionControl_TextChanged(Object sender, TextChangedEventArgs e)
		{
			// Comparing first avoids writing back a value the view model already holds.
			if (vm.Expression != this.ExpressionControl.Text)
			{
				vm.Expression = ExpressionControl.Text;
			}
			ExpressionControl.Focus();
		}

		private void ExpressionControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Places the caret after the existing expression: a 10-character expression gives 10,
			// and a null one gives 0.
			vm.SelectionStart = vm.Expression != null ? vm.Expression.Length : 0;
			ExpressionControl.Focus();
		}
    }
}
