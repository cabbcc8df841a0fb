// Stand-in for the dialog bases of the maker's WPF presentation controls (RalviVik.Presentation.Controls),
// which can't be had: DWDialog, the window every designer dialog derives from, BaseExpressionDialog, the
// dialog that edits one expression text (the mail subject and body), its view model
// ArithmeticExpressionWizzardVM, and the SelectionBindingTextBox it shows the expression in.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RalviVik.Presentation.Controls
{
	/// <summary>A modal dialog window of the designer: centred on its owner, not in the task bar.</summary>
	public class DWDialog : Window
	{
		public DWDialog()
		{
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			ShowInTaskbar = false;
		}
	}

	/// <summary>
	/// A dialog editing one expression. The variables a derived dialog accepts and the validation of its
	/// text box are its own: by default every type is accepted and no rule is attached.
	/// </summary>
	public class BaseExpressionDialog : DWDialog
	{
		public virtual bool IsValidType(Type variable)
		{
			return true;
		}

		public virtual void AddValidationRule(TextBox txtBox)
		{
		}

		public virtual void ClearValidationRule(TextBox txtBox)
		{
		}
	}

	/// <summary>
	/// The text box an expression dialog shows its expression in. Its caret is kept in step with the
	/// SelectionStart of the expression view model it is shown with, both ways, so that a value the dialog
	/// inserts lands at the caret.
	/// </summary>
	public class SelectionBindingTextBox : TextBox
	{
		ArithmeticExpressionWizzardVM viewModel;

		public SelectionBindingTextBox()
		{
			DataContextChanged += (s, e) => Follow(e.NewValue as ArithmeticExpressionWizzardVM);
			SelectionChanged += (s, e) =>
			{
				if (viewModel != null && viewModel.SelectionStart != SelectionStart)
					viewModel.SelectionStart = SelectionStart;
			};
		}

		void Follow(ArithmeticExpressionWizzardVM vm)
		{
			if (viewModel != null)
				viewModel.PropertyChanged -= OnViewModelChanged;
			viewModel = vm;
			if (viewModel != null)
				viewModel.PropertyChanged += OnViewModelChanged;
		}

		void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectionStart" && viewModel.SelectionStart != SelectionStart)
				Dispatcher.BeginInvoke(new Action(() =>
				{
					if (viewModel != null)
						CaretIndex = Math.Min(viewModel.SelectionStart, Text.Length);
				}));
		}
	}

	/// <summary>
	/// View model of an expression dialog: the expression text and the caret position in it, where
	/// ChangeExpression inserts a value.
	/// </summary>
	public class ArithmeticExpressionWizzardVM : INotifyPropertyChanged
	{
		string expression;
		int selectionStart;

		public ArithmeticExpressionWizzardVM(string expression)
		{
			this.expression = expression;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string Expression
		{
			get { return expression; }
			set
			{
				expression = value;
				NotifyPropertyChanged("Expression");
			}
		}

		/// <summary>The caret position in the expression.</summary>
		public int SelectionStart
		{
			get { return selectionStart; }
			set
			{
				selectionStart = value;
				NotifyPropertyChanged("SelectionStart");
			}
		}

		/// <summary>Inserts the value at the caret, puts the caret after it and returns the new expression.</summary>
		public virtual string ChangeExpression(string addValue)
		{
			string text = expression ?? string.Empty;
			int at = Math.Max(0, Math.Min(selectionStart, text.Length));
			Expression = text.Insert(at, addValue ?? string.Empty);
			SelectionStart = at + (addValue ?? string.Empty).Length;
			return Expression;
		}

		protected void NotifyPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

// The event-argument namespace of the presentation controls, which the designer imports and takes nothing from.
namespace RalviVik.Presentation.Controls.EventArgs
{
	internal static class NamespaceMarker { }
}
