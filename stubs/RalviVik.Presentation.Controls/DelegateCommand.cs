// Stand-in for DelegateCommand of the maker's WPF presentation controls (RalviVik.Presentation.Controls),
// which can't be had: a command that runs the action it is given with the command parameter.
using System;
using System.Windows.Input;

namespace RalviVik.Presentation.Controls
{
	public class DelegateCommand : ICommand
	{
		readonly Action<object> execute;

		public DelegateCommand(Action<object> execute)
		{
			this.execute = execute;
		}

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			execute(parameter);
		}
	}
}
